using DG.Tweening;
using UnityEngine;

public class Rotation : MonoBehaviour
{
    public float ze;
    public float time;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


        // A new iTween rotate is started every frame, each aiming ze degrees past the current
        // angle over the given time.
        iTween.RotateTo(gameObject, iTween.Hash(
    "z", gameObject.transform.eulerAngles.z + ze,
    "time", time,
      "easetype", iTween.EaseType.linear,
    "loopType", iTween.LoopType.pingPong
    ));

    }
}
