using UnityEngine;

public class GetName : MonoBehaviour {
    /// <summary>
    /// The scene to load next, or the name of the lock icon tapped last.
    /// </summary>
    public static string _currentObj;
    /// <summary>
    /// The factory scene to open after the design introduction.
    /// </summary>
    public static string _currentObj2;

    void OnMouseDown()
    {
        _currentObj = gameObject.name;
    }

}
