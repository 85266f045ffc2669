using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Zooms and pans the Camera on this object while enabled: a drag with the first touch pans it so
/// the point under the finger stays there, and a two-finger pinch changes orthographicSize between
/// minSize and maxSize. UIManager.CheckScale then rescales InGameCanvas for the size's band.
/// </summary>
public class ZoomAndPaneManager : MonoBehaviour
{
    // The defaults reach each of CheckScale's bands: above 9 to 12, above 12 to below 14, above 14.
    public float minSize = 10f;
    public float maxSize = 16f;
    Vector3 dragOrigin;
    bool dragging;
    float pinchDistance;

    void Update()
    {
        Camera cam = GetComponent<Camera>();
        if (Input.touchCount == 2)
        {
            // Fingers moving apart zoom in, moving together zoom out.
            float distance = Vector3.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
            if (pinchDistance > 0)
            {
                cam.orthographicSize = System.Math.Clamp(cam.orthographicSize * pinchDistance / distance, minSize, maxSize);
            }
            pinchDistance = distance;
            dragging = false;
            return;
        }
        pinchDistance = 0;

        if (Input.GetMouseButton(0))
        {
            Vector3 point = cam.ScreenToWorldPoint(Input.mousePosition);
            if (!dragging)
            {
                dragOrigin = point;
                dragging = true;
            }
            transform.position += dragOrigin - point;
        }
        else
        {
            dragging = false;
        }
    }
}
