using UnityEngine;
using DG.Tweening;

/// <summary>
/// Loops this object forever along the iTween path named "box1" at speed 4, starting after the
/// given delay.
/// </summary>
public class MovePathObject : MonoBehaviour
{
    public float delay;
    // Use this for initialization
    void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash(
            "path", iTweenPath.GetPath("box1"),
            "speed", 4,
            "easetype", iTween.EaseType.linear,
            "delay", delay,
            "looptype", iTween.LoopType.loop
            ));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
