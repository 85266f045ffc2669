/*
 * Stores the minute of the current hour, 0 to 59, in PlayerPrefs: under "current_time" on Start
 * and under "time" on destroy, logging both.
 */
using System;
using UnityEngine;

public class DateTimeFetcher : MonoBehaviour
{
    private void Start()
    {
        PlayerPrefs.SetInt("current_time", DateTime.Now.Minute);
        print(PlayerPrefs.GetInt("current_time") + " total_min  on enable");
        print(PlayerPrefs.GetInt("time") + " total_min  on disable");
    }
    void Update()
    {
        
    }
    void OnDestroy()
    {
        PlayerPrefs.SetInt("time", DateTime.Now.Minute);
        print(PlayerPrefs.GetInt("time") + " total_min  on disable");
    }
}
