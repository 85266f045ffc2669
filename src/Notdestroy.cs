using UnityEngine;

public class Notdestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Keeps this object and its children alive across scene loads.
		DontDestroyOnLoad(gameObject);

	}
	
	// Update is called once per frame
	void Update () {

	}
}
