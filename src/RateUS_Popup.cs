using UnityEngine;

/// <summary>
/// Asks for a rating through the shared MainMenuPopUp dialog until the player has said Yes once.
/// </summary>
public class RateUS_Popup : MonoBehaviour
{
    public static RateUS_Popup instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowRateUS()
    {
        MainMenuPopUp.instance.Rateus(() =>
        {
            PlayerPrefs.SetInt("RateUS", 1);
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        });
    }

    public void CheckRateUS()
    {
        if (PlayerPrefs.GetInt("RateUS", 0) == 0)
        {
            ShowRateUS();
        }
    }
}
