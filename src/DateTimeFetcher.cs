using System;
using UnityEngine;

public class DateTimeFetcher : MonoBehaviour
{
    private void Start()
    {
        DateTime Year_ini = new DateTime(2015, 1, 1);
       DateTime CurDate = DateTime.Now;
        int min = DateTime.Now.Minute;
        // Only the minute of the hour (0 to 59) is stored, so comparing this with "time" cannot
        // show gaps of an hour or more.
        PlayerPrefs.SetInt("current_time", DateTime.Now.Minute);
        print(PlayerPrefs.GetInt("current_time") + " total_min  on enable");
        print(PlayerPrefs.GetInt("time") + " total_min  on disable");
    }
    void Update()
    {
        
    }
    void OnDestroy()
    {
        int min = DateTime.Now.Minute;
        // Saved when this object is destroyed, which includes scene changes, so "time" holds the
        // minute of the last exit.
        PlayerPrefs.SetInt("time", DateTime.Now.Minute);
        print(PlayerPrefs.GetInt("time") + " total_min  on disable");
    }
}
