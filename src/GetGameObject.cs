using UnityEngine;

public class GetGameObject : MonoBehaviour {
    public static GameObject go;

	// Use this for initialization
	void Start () {

    }

    void OnMouseDown()
    {
        // Holds the most recently clicked object with a collider, shared by every instance.
        go = gameObject;
    }

}
