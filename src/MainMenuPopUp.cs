/*
 * Runs one reusable yes/no dialog for main-menu prompts. Start hides the dialog, keeps the first
 * component as the static instance and destroys later duplicates. Each wrapper passes fixed texts
 * to SetPopUpDetails. That method clears the old listeners, fills in the texts, wires the
 * callbacks and shows the dialog. A positive callback runs and then closes the dialog. A given
 * negative callback replaces closing, while a missing one just closes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuPopUp : MonoBehaviour
{
    [SerializeField]
    private Text headingText;
    [SerializeField]
    private Text instructionText;
    [SerializeField]
    private Button positiveButton;
    [SerializeField]
    private Button negativeButton;
    [SerializeField]
    private GameObject Dialog;

    public static MainMenuPopUp instance;

    void Start ()
    {
        if (Dialog.activeSelf) Dialog.SetActive(false);

        if (instance)
        {
            // Destroy(this) removes only this component and takes effect later, so the rest of
            // Start still runs for the duplicate.
            Destroy(this);
        }
        else
        {
            instance = this;
        }

        // These default listeners only close the dialog and stay until the first SetPopUpDetails
        // call clears them.
        positiveButton.onClick.AddListener(() =>
        {
            PositiveButtonCallBack();
        });

        negativeButton.onClick.AddListener(() =>
        {
            NegativeButtonCallBack();
        });
    }
	
    public void SetPopUpDetails(string popUpName, string heading, string positiveButtonText, string negativeButtonText , string instruction, Action positiveCall, Action negativeCall)
    {
        // Clears both buttons' listeners, including those added in Start, so earlier callbacks
        // never run again.
        ResetPopup();
        gameObject.name = popUpName;
        headingText.text = heading;
        instructionText.text = instruction;

        positiveButton.GetComponentInChildren<Text>().text = positiveButtonText;
        negativeButton.GetComponentInChildren<Text>().text = negativeButtonText;

        if (positiveCall != null)
        {
            // The caller's action runs first, then the dialog closes.
            positiveButton.onClick.AddListener(() =>
            {
                positiveCall();
                PositiveButtonCallBack();
            });
        }
        else
        {
            positiveButton.onClick.AddListener(() =>
            {
                PositiveButtonCallBack();
            });
        }

        if(negativeCall != null)
        {
            // A given negative callback replaces closing, so the dialog stays open unless that
            // callback hides it; every wrapper below passes null, so "No" just closes.
            negativeButton.onClick.AddListener(() =>
            {
                negativeCall();
            });
        }
        else
        {
            negativeButton.onClick.AddListener(() =>
            {
                NegativeButtonCallBack();
            });
        }

        Dialog.SetActive(true);
    }

    void PositiveButtonCallBack()
    {
        Dialog.SetActive(false);
    }

    void NegativeButtonCallBack()
    {
        Dialog.SetActive(false);
    }

    public void ResetPopup()
    {
        positiveButton.onClick.RemoveAllListeners();
        negativeButton.onClick.RemoveAllListeners();
    }

    public void RemoveAds(Action positiveCall)
    {
        SetPopUpDetails("Remove Ads", "Remove Ads", "Yes", "No", "Do you want to purchase Ads free version ?", positiveCall, null);
    }

    public void UnlockAll(Action positiveCall)
    {
        SetPopUpDetails("Unlock All", "Unlock All", "Yes", "No", "Do you want to Unlock all levels and trucks ?", positiveCall, null);
    }
    public void PrivcyPolicy(Action positiveCall )
    {
        SetPopUpDetails("Privacy Policy", "Privacy Policy", "Yes", "No", "Do you want to review our Privcy Policy ?", positiveCall, null);
    }

    /// <summary>
    /// The parameterless overloads supply their own action that opens a web page instead of taking
    /// one from the caller.
    /// </summary>
    public void PrivcyPolicy()
    {
        SetPopUpDetails("Privacy Policy", "Privacy Policy", "Yes", "No", "Do you want to review our Privcy Policy ?", ()=> { Application.OpenURL("https://privacy.studio.example/home"); }, null);
    }

    public void MoreGames(Action positiveCall)
    {
        SetPopUpDetails("More Games", "More Games", "Yes", "No", "Do you want to try more games from our store ?", positiveCall, null);
    }
    public void MoreGames()
    {
        SetPopUpDetails("More Games", "More Games", "Yes", "No", "Do you want to try more games from our store ?", ()=> { Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID"); }, null);
    }
    public void Rateus(Action positiveCall)
    {
        SetPopUpDetails("Rate Us", "Rate Us", "Yes", "No", " Share your valuable feedback with us ?", positiveCall, null);
    }
    public void Rateus()
    {
        // The store page is built from Application.identifier, the running app's own package name.
        SetPopUpDetails("Rate Us", "Rate Us", "Yes", "No", " Share your valuable feedback with us ?", ()=> { Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier); }, null);
    }
    public void Exit(Action positiveCall)
    {
        SetPopUpDetails("Exit", "Exit", "Yes", "No", " Sure! you want to quit ?", positiveCall, null);
    }

    public void WatchVideo(Action positiveCall)
    {
        SetPopUpDetails("Watch Ad", "Watch Ad", "Yes", "No", "Watch ad to get extra cash to Unlock all levels and trucks ?", positiveCall, null);
    }

    public void DoubleReward(Action positiveCall)
    {
        SetPopUpDetails("Double Reward", "Double Reward", "Yes", "No", "You want to watch ad to double your reward ?", positiveCall, null);
    }

    public void FreeGrenades(Action positiveCall)
    {
        SetPopUpDetails("Watch Ad", "Watch Ad", "Yes", "No", "You want to watch ad to get free Grenades ?", positiveCall, null);
    }
}
