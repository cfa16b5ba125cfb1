/*
 * Scales the sprite once at start to span the main orthographic camera's view, on both axes or
 * only x, per Type; any other Type leaves the scale unchanged.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
    public ScaleType Type;

    void Start()
    {
        ResizeBackground();
    }

    void ResizeBackground()
    {
        var sprite = GetComponent<SpriteRenderer>();
        sprite.sprite.texture.filterMode = FilterMode.Point;

        var width = sprite.sprite.bounds.size.x;
        var heigth = sprite.sprite.bounds.size.y;

        var worldScreenHeight = Camera.main.orthographicSize * 2f;
        // Orthographic size 5 on a 1920x1080 screen gives a 10-unit height and a 10/1080*1920 ≈
        // 17.78-unit width.
        var worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

        if (Type == ScaleType.Both)
            transform.localScale = new Vector3(worldScreenWidth / width, worldScreenHeight / heigth, 1f);
        else if (Type == ScaleType.ScaleX)
            transform.localScale = new Vector3(worldScreenWidth / width, transform.localScale.y, 1f);
    }
}
