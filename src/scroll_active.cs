/*
 * While the left mouse button is held, calls UIManager.startCounting every frame.
 */
using UnityEngine;

public class scroll_active : MonoBehaviour
{

    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            FindObjectOfType<UIManager>().startCounting();
        }
    }
}
