using UnityEngine;

public class CameraResize : MonoBehaviour
{
    // The object that we don't want to cut off
    public Renderer target;

    private void OnEnable()
    {
        ResizeCamera();
    }


    // Adjust the camera's height so the desired content
    // is entirely visible.
    private void ResizeCamera()
    {
        //Calculate ratio
        Vector3 targetSize = target.bounds.size;
        float x = target.bounds.size.x;
        float y = target.bounds.size.y;

        float ratioX = x;
        float ratioY = ratioX / Camera.main.aspect;

        Camera.main.orthographicSize = ratioY / 2;
    }
}
