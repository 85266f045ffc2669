/*
 * Makes the object pulse: iTween scales it 0.1 larger in x and y over 0.5 s, with an elastic ease
 * and a ping-pong loop type.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", gameObject.transform.localScale.x + 0.1f, "y", gameObject.transform.localScale.y + 0.1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
    }

}
