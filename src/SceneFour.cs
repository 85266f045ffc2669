using UnityEngine;

public class SceneFour : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            // Fires on every frame Escape is held. It relies on the previous screen sitting one
            // build index earlier.
            Application.LoadLevel((Application.loadedLevel - 1));
        }
    }
}
