using UnityEngine;

/// <summary>
/// No behaviour; Start and Update are empty.
/// </summary>
public class PathController : MonoBehaviour
{
    private void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

  

}
