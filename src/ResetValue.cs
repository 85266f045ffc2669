/*
 * Holds four GameObject arrays set in the inspector. No code here reads or changes them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ResetValue : MonoBehaviour
{
    public GameObject[] TruckArray;
    public GameObject[] StartMachine;
    public GameObject[] FillingMachine;
    public GameObject[] PackingMachine;

}
