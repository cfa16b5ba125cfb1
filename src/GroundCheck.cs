/*
 * Copies the ground contact of a separate collider into the linked character's grounded flag,
 * which Character also sets.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    public Character character;

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Ground"))
        {
            character.grounded = true;
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Ground"))
        {
            character.grounded = false;
        }
    }
}
