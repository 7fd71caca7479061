/*
 * Holds the current game mode and wraps PlayerPrefs for the sound, music, cash, score and control
 * settings. Sound and music store 0 for on, so a key that was never saved reads as on. The cash
 * and score setters add to the stored total instead of replacing it.
 */
using UnityEngine;

public static class Constants
{
    public enum GameMode
    {
        Career = 0,
        Free = 1
    };

    public static bool ShowAddAfterSplash = true;
    public static GameMode gameMode; 
    public static bool isSoundOn()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            return true;
        }
        return false;
    }

    public static bool isMusicOn()
    {
        if (PlayerPrefs.GetInt("music", 0) == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Pass 0 to turn music on and any other value to turn it off, matching isMusicOn.
    /// </summary>
    public static void setMusic(int val)
    {
        PlayerPrefs.SetInt("music", val);
    }

    public static void setSound(int val)
    {
        PlayerPrefs.SetInt("sound", val);
    }

    /* Total Cash */
    public static int GetTotalCash()
    {
        return PlayerPrefs.GetInt("TotalCash", 0);
    }       
    /// <summary>
    /// Adds newVal to the stored cash: with 300 stored, SetTotalCash(100) stores 400.
    /// </summary>
    public static void SetTotalCash(int newVal)
    {
        int previousVal = GetTotalCash();
        int totalCash = previousVal + newVal;
        PlayerPrefs.SetInt("TotalCash", totalCash);
    }
    public static void ConsumeTotalCash(int consumeCash)
    {
        int previousVal = GetTotalCash();
        int totalCash = previousVal - consumeCash;
        // Clamped at zero: with 50 stored, consuming 80 stores 0, not -30.
        totalCash = (totalCash < 0) ? 0 : totalCash;
        PlayerPrefs.SetInt("TotalCash", totalCash);
    }

    /* Total Score */
    public static int GetTotalScore()
    {
        return PlayerPrefs.GetInt("TotalScore", 0);
    }
    public static void SetTotalScore(int newVal)
    {
        int previousVal = GetTotalScore();
        int totalScore = previousVal + newVal;
        PlayerPrefs.SetInt("TotalScore", totalScore);
    }      

    // Vehicle Control
    public static string GetVehicleControl()
    {
        // Falls back to "buttons" when no control scheme has been saved.
        return PlayerPrefs.GetString("VehicleControl", "buttons");
    }
    public static void SetVehicleControl(string newVal)
    {
        PlayerPrefs.SetString("VehicleControl", newVal);
    }    
}
