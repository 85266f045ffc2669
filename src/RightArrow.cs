using UnityEngine;

/// <summary>
/// Mirrors the left arrow effect, bobbing toward the left instead.
/// </summary>
public class RightArrow : MonoBehaviour
{
  
    // Start is called before the first frame update
    void Start()
    {
        // Target is 0.1 units left of the start position; z is forced to 0.
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(gameObject.transform.position.x - 0.1f, gameObject.transform.position.y, 0), "easeType", iTween.EaseType.easeOutSine, "time", 0.5f,
            "loopType", iTween.LoopType.pingPong, "speed", 0.5f));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
