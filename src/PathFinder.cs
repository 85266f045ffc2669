/*
 * Drives five boxes along the same six waypoints, p1 to p6, with chains of timed DOTween moves,
 * and fades in each box's first child partway through. Start launches the boxes one at a time,
 * approxYield (3 s) apart. Each MoveN then restarts itself from oldPos when its last leg ends, so
 * every box loops on its own. All five share delay, movementSpeed and the waypoints, so changing
 * one timing value changes every box alike.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class PathFinder : MonoBehaviour
{
    /// <summary>
    /// Used as the length in seconds of one leg of the path, not as a speed. The legs' start times
    /// are multiples of it.
    /// </summary>
    [HideInInspector]
    private float movementSpeed = 2.5f;
    /// <summary>
    /// Seconds between launching one box and the next in Start.
    /// </summary>
    [HideInInspector]
    private float approxYield = 3f;
    /// <summary>
    /// Extra wait added before every leg and before the fade, in every cycle. It also lengthens
    /// each loop, which lasts delay + 15 s with movementSpeed 2.5.
    /// </summary>
    public float delay;
    public float time;
    int xFactor = 2;
    public GameObject p1, p2, p3, p4, p5, p6, box1, box2, box3, box4, box5;
    /// <summary>
    /// Each box is put back here at the start of every cycle, before its first leg.
    /// </summary>
    public Vector3 oldPos;
    /// <summary>
    /// Seconds taken off movementSpeed * 4 so the fade starts earlier: 10 - 2 = 8 s after delay.
    /// </summary>
    private float eproxValue = 2f;

    void CheckBooster()
    {
    }
    // Use this for initialization
    void Awake()
    {
    }
    IEnumerator Start()
    {
        // CheckBooster's body is empty, so this once-per-second call changes nothing.
        InvokeRepeating("CheckBooster", 1f, 1f);
        yield return new WaitForSeconds(approxYield);
        // With delay 0 a cycle lasts 15 s, so five boxes launched 3 s apart are spread evenly
        // around the loop: 5 × 3 = 15.
        Move1();
        yield return new WaitForSeconds(approxYield);
        Move2();

        yield return new WaitForSeconds(approxYield);
        Move3();
        yield return new WaitForSeconds(approxYield);
        Move4();

        yield return new WaitForSeconds(approxYield);
        Move5();
        yield return new WaitForSeconds(approxYield);
    }

    // Update is called once per frame
    void Update()
    {

    }





    /// <summary>
    /// Runs one cycle for box1. Every tween is created at once and is ordered only by SetDelay, and
    /// each DOLocalMove takes its start from where the box is when its delay ends. With delay 0 and
    /// movementSpeed 2.5 the legs run p1 0–2.5 s, p2 2.5–5 s, p3 5–7.5 s, then a pause, p4 8.5–9.75
    /// s, p5 10–12.5 s and p6 12.5–15 s. Waypoint positions are read now, so a moved waypoint is
    /// used from the next cycle on.
    /// </summary>
    public void Move1()
    {
        // The box jumps from p6 back to oldPos here. Without this, the p1 leg would start from p6.
        box1.transform.localPosition = oldPos;
        // The first child's sprite starts each cycle invisible, with alpha 0.
        box1.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

        // Fades in over 0.3 s at delay + 8 s, while the box waits at p3 between 7.5 s and 8.5 s.
        box1.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(1, 0.3f).
               SetDelay(delay + (movementSpeed * 4 - eproxValue)).SetEase(Ease.Linear);

        box1.transform.DOLocalMove(p1.transform.localPosition, movementSpeed)
                                    .SetDelay(delay).SetEase(Ease.Linear);

        box1.transform.DOLocalMove(p2.transform.localPosition, movementSpeed)
                                    .SetDelay(delay + movementSpeed * 1).SetEase(Ease.Linear);


        box1.transform.DOLocalMove(p3.transform.localPosition, movementSpeed)
                                    .SetDelay(delay + movementSpeed * 2).SetEase(Ease.Linear);


        // Starts 1 s after the p3 leg ends and lasts half as long: 8.5 s to 9.75 s with delay 0.
        box1.transform.DOLocalMove(p4.transform.localPosition, movementSpeed / 2)
                                    .SetDelay(delay + movementSpeed * 3 + 1).SetEase(Ease.Linear);

        // Starts at delay + 10 s, which leaves a 0.25 s stop at p4.
        box1.transform.DOLocalMove(p5.transform.localPosition, movementSpeed)
                                    .SetDelay(delay + (movementSpeed * 4 - 0)).SetEase(Ease.Linear);

        // Completing this final leg calls Move1 again, and that is what keeps box1 looping.
        // Nothing else schedules the next cycle.
        box1.transform.DOLocalMove(p6.transform.localPosition, movementSpeed)
                                    .SetDelay(delay + movementSpeed * 5)
                                    .OnComplete(() => { Move1(); }).SetEase(Ease.Linear);
    }
    /// <summary>
    /// Runs the same cycle as Move1 for box2, with the same timings, the same waypoints and the
    /// same self-restart.
    /// </summary>
    public void Move2()
    {
        box2.transform.localPosition = oldPos;
        box2.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

        box2.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(1, 0.3f).
             SetDelay(delay + (movementSpeed * 4 - eproxValue)).SetEase(Ease.Linear);


        box2.transform.DOLocalMove(p1.transform.localPosition, movementSpeed)
                                    .SetDelay(delay).SetEase(Ease.Linear);

        box2.transform.DOLocalMove(p2.transform.localPosition, movementSpeed)
                                   .SetDelay(delay + movementSpeed * 1).SetEase(Ease.Linear);


        box2.transform.DOLocalMove(p3.transform.localPosition, movementSpeed)
                                   .SetDelay(delay + movementSpeed * 2).SetEase(Ease.Linear);


        box2.transform.DOLocalMove(p4.transform.localPosition, movementSpeed / 2)
                                    .SetDelay(delay + movementSpeed * 3 + 1).SetEase(Ease.Linear);

        box2.transform.DOLocalMove(p5.transform.localPosition, movementSpeed)
                                    .SetDelay(delay + (movementSpeed * 4 - 0)).SetEase(Ease.Linear);

        box2.transform.DOLocalMove(p6.transform.localPosition, movementSpeed)
                                    .SetDelay(delay + movementSpeed * 5).SetEase(Ease.Linear)
                                    .OnComplete(() => { Move2(); });
    }
    /// <summary>
    /// Runs the same cycle as Move1, for box3.
    /// </summary>
    public void Move3()
    {
        box3.transform.localPosition = oldPos;
        box3.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

        box3.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(1, 0.3f).
              SetDelay(delay + (movementSpeed * 4 - eproxValue)).SetEase(Ease.Linear);


        box3.transform.DOLocalMove(p1.transform.localPosition, movementSpeed)
                                    .SetDelay(delay).SetEase(Ease.Linear);

        box3.transform.DOLocalMove(p2.transform.localPosition, movementSpeed)
                                   .SetDelay(delay + movementSpeed * 1).SetEase(Ease.Linear);


        box3.transform.DOLocalMove(p3.transform.localPosition, movementSpeed)
                                   .SetDelay(delay + movementSpeed * 2).SetEase(Ease.Linear);


        box3.transform.DOLocalMove(p4.transform.localPosition, movementSpeed / 2)
                                    .SetDelay(delay + movementSpeed * 3 + 1).SetEase(Ease.Linear);

        box3.transform.DOLocalMove(p5.transform.localPosition, movementSpeed)
                                    .SetDelay(delay + (movementSpeed * 4 - 0)).SetEase(Ease.Linear);

        box3.transform.DOLocalMove(p6.transform.localPosition, movementSpeed)
                                    .SetDelay(delay + movementSpeed * 5).SetEase(Ease.Linear)
                                    .OnComplete(() => { Move3(); });
    }
    /// <summary>
    /// Runs the same cycle as Move1, for box4.
    /// </summary>
    public void Move4()
    {
        box4.transform.localPosition = oldPos;
        box4.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

        box4.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(1, 0.3f).
              SetDelay(delay + (movementSpeed * 4 - eproxValue)).SetEase(Ease.Linear);


        box4.transform.DOLocalMove(p1.transform.localPosition, movementSpeed)
                                    .SetDelay(delay).SetEase(Ease.Linear);

        box4.transform.DOLocalMove(p2.transform.localPosition, movementSpeed)
                                   .SetDelay(delay + movementSpeed * 1).SetEase(Ease.Linear);


        box4.transform.DOLocalMove(p3.transform.localPosition, movementSpeed)
                                   .SetDelay(delay + movementSpeed * 2).SetEase(Ease.Linear);


        box4.transform.DOLocalMove(p4.transform.localPosition, movementSpeed / 2)
                                    .SetDelay(delay + movementSpeed * 3 + 1).SetEase(Ease.Linear);

        box4.transform.DOLocalMove(p5.transform.localPosition, movementSpeed)
                                    .SetDelay(delay + (movementSpeed * 4 - 0)).SetEase(Ease.Linear);

        box4.transform.DOLocalMove(p6.transform.localPosition, movementSpeed)
                                    .SetDelay(delay + movementSpeed * 5).SetEase(Ease.Linear)
                                    .OnComplete(() => { Move4(); });
    }
    /// <summary>
    /// Runs the same cycle as Move1, for box5.
    /// </summary>
    public void Move5()
    {
        box5.transform.localPosition = oldPos;
        box5.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

        box5.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(1, 0.3f).
              SetDelay(delay + (movementSpeed * 4 - eproxValue)).SetEase(Ease.Linear);


        box5.transform.DOLocalMove(p1.transform.localPosition, movementSpeed)
                                    .SetDelay(delay).SetEase(Ease.Linear);

        box5.transform.DOLocalMove(p2.transform.localPosition, movementSpeed)
                                   .SetDelay(delay + movementSpeed * 1).SetEase(Ease.Linear);


        box5.transform.DOLocalMove(p3.transform.localPosition, movementSpeed)
                                   .SetDelay(delay + movementSpeed * 2).SetEase(Ease.Linear);


        box5.transform.DOLocalMove(p4.transform.localPosition, movementSpeed / 2)
                                    .SetDelay(delay + movementSpeed * 3 + 1).SetEase(Ease.Linear);

        box5.transform.DOLocalMove(p5.transform.localPosition, movementSpeed)
                                    .SetDelay(delay + (movementSpeed * 4 - 0)).SetEase(Ease.Linear);

        box5.transform.DOLocalMove(p6.transform.localPosition, movementSpeed)
                                    .SetDelay(delay + movementSpeed * 5).SetEase(Ease.Linear)
                                    .OnComplete(() => { Move5(); });
    }

    /// <summary>
    /// The handler is empty, so 2D trigger contacts on this object have no effect.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {

    }
}
