using UnityEngine;

public class SceneFive : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Fires once a press, so a held key steps back one screen. It relies on the previous
            // screen sitting one build index earlier.
            Application.LoadLevel((Application.loadedLevel - 1));
        }
    }
}
