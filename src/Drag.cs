using UnityEngine;

/// <summary>
/// Lets the player drag this object; the first release counts one more placed item for the
/// scene's DragController.
/// </summary>
public class Drag : MonoBehaviour
{
    bool counted;

    void OnMouseDrag()
    {
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(point.x, point.y, transform.position.z);
    }

    void OnMouseUp()
    {
        if (!counted)
        {
            counted = true;
            FindObjectOfType<DragController>().counter++;
        }
    }
}
