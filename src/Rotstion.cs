using UnityEngine;

/// <summary>
/// Swings the object around z between minus and plus rotationvalue.
/// </summary>
public class Rotstion : MonoBehaviour
{
    public float time = 0.5f;
    public float rotationvalue;

    // Start is called before the first frame update
    void Start()
    {

        // Tilts to the negative side first so the tween covers the full swing, e.g. 15 gives -15
        // to 15 from an upright start.
        var rotvalue = rotationvalue * -1f;
        this.gameObject.transform.Rotate(new Vector3(0f, 0f, rotvalue));

        iTween.RotateTo(this.gameObject, iTween.Hash("z", rotationvalue, "time",time,"looptype","pingpong", "easetype",iTween.EaseType.linear));

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
