/*
 * Measures the time elapsed since a stored daily-bonus timestamp. StartTimer saves the current
 * local time as a string, and the three getters parse it back and return the gap in hours, minutes
 * or seconds.
 */
using System;
using UnityEngine;

public class TimeCal : MonoBehaviour
{
    void Start()
    {
      
    }
    void Update()
    {
      
    }
    public static void StartTimer()
    {
        DateTime Now = System.DateTime.Now;
        PlayerPrefs.SetString("DailyBonusTime", Now.ToString());
    }
    public static double GetTimer()
    {
        // With no stored stamp this falls back to now, so the result is close to zero. The stamp
        // is written and parsed using the current culture's date format.
        DateTime NotNow = DateTime.Parse(PlayerPrefs.GetString("DailyBonusTime", System.DateTime.Now.ToString()));

        TimeSpan diffResult = (System.DateTime.Now.Subtract(NotNow));

        return diffResult.TotalHours;
    }

    public static double GetMin()
    {
        DateTime NotNow = DateTime.Parse(PlayerPrefs.GetString("DailyBonusTime", System.DateTime.Now.ToString()));

        TimeSpan diffResult = (System.DateTime.Now.Subtract(NotNow));

        return diffResult.TotalMinutes;
    }    public static double GetSec()
    {
        DateTime NotNow = DateTime.Parse(PlayerPrefs.GetString("DailyBonusTime", System.DateTime.Now.ToString()));

        TimeSpan diffResult = (System.DateTime.Now.Subtract(NotNow));

        return diffResult.TotalSeconds;
    }
}
