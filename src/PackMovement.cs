/*
 * Slides three packs on looping linear DOTween moves toward the final object's local position
 * after a 15 s wait. From then on it raises packCounter every 5 s, the same length as one move.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class PackMovement : MonoBehaviour
{
    private float pm_delay = 15f;
    private float pm_time = 5f;
    private float delayYield = 5f;
    private float packAprrox = 1.5f;
    public int packCounter;

    public GameObject final;
    public GameObject pack1;
    public GameObject pack2;
    public GameObject pack3;

    // Use this for initialization
    void Awake()
    {
        CheckBooster();
    }

    public void CheckBooster()
    {
    }
    IEnumerator Start()
    {
        packCounter = 0;
        yield return new WaitForSeconds(pm_delay);
        MovePacks();
        // The first tick comes packAprrox + 1 = 2.5 s after the moves are set up, which is 17.5 s
        // after Start, and then one comes every pm_time = 5 s.
        InvokeRepeating("PackCounterInTruck", packAprrox + 1f, pm_time);
    }

    void MovePacks()
    {
        print("call _ news ");
        pack1.transform.DOLocalMove(final.transform.localPosition, pm_time).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart).SetDelay(1f);
        pack2.transform.DOLocalMove(final.transform.localPosition, pm_time).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart).SetDelay(2.5f + packAprrox);
        pack3.transform.DOLocalMove(final.transform.localPosition, pm_time).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart).SetDelay(2.5f + packAprrox);
    }

    void PackCounterInTruck()
    {
        packCounter++;
    }
}
