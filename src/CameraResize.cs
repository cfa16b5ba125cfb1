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
        float ratioX = target.bounds.size.x;
        float ratioY = ratioX / Camera.main.aspect;

        Camera.main.orthographicSize = ratioY / 2;
    }
}
