/*
 * Crash popup shown when the player's run ends. On enable it shows the career buttons when the
 * level manager has a current level, and the free mode buttons otherwise. Back either ends the
 * game in career mode or, in free mode, revives the car and returns to free mode level selection.
 * A rewarded video revives the car in place. Both revive paths set UIManager.isInvinsible and
 * clear it two seconds later through makeMortal.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrashPopUP : MonoBehaviour
{

    public LevelManager levelManager;
    UIManager uiManager;
    public Text msg;

    VehicleCamera vehicleCamera;
    public GameObject FreeMode;
    public GameObject freeModeBtns;
    public GameObject CareerModeBtns;

    enum AdsType { heyzap, unityAds, nul };

    AdsType video_Via;

    void Start()
    {
    }

    void OnEnable()
    {
        // The button set is picked from currlevel, not from Constants.gameMode.
        if (levelManager.currlevel)
        {
            freeModeBtns.SetActive(false);
            CareerModeBtns.SetActive(true);
        }
        else
        {
            freeModeBtns.SetActive(true);
            CareerModeBtns.SetActive(false);
        }
    }
    void IsVideoAdsAvailable()
    {
    }
    public void WatchVideoToContinue()
    {
        // RestartGame is passed as the callback to ShowRewardedVideo; when no rewarded video is
        // available nothing happens.
        if (IntegrationManager.Instance.HasRewardedVideo())
            IntegrationManager.Instance.ShowRewardedVideo(RestartGame);
    }

    public void MsgChange(string val)
    {
        msg.text = val;
        print("Msg Change");
    }
  
    public void BackBtn()
    {
        uiManager = FindObjectOfType<UIManager>();
        if (Constants.gameMode == Constants.GameMode.Career)
        {
            uiManager.GameOver();
        }
        else
        {
            UIManager.isInvinsible = true;
            vehicleCamera = FindObjectOfType<VehicleCamera>();
            gameObject.SetActive(false);
            uiManager.crashedImg.SetActive(false);
            uiManager.TimeImg.SetActive(false);
            vehicleCamera.isEndingPoint = false;
            // In free mode the timer is stopped, whereas RestartGame resumes it.
            TimeManage.instance.StopTime();
            FindObjectOfType<PlayerController>().gameObject.GetComponent<Rigidbody>().isKinematic = false;
            uiManager.EnableCarControlls();
            RefillTank_Manager.instance.ConsumeFuel(0);
            FindObjectOfType<HealthManager>().ResetHealth();
            // Clears invincibility after two seconds, so the revived car is not damaged by Hurdles
            // while it recovers.
            Invoke("makeMortal", 2);
            if (levelManager.currlevel)
            {
                levelManager.currlevel.gameObject.SetActive(false);
                // Clearing currlevel makes the next OnEnable show the free mode buttons.
                levelManager.currlevel = null;
            }
            FreeModeLevelSelection.instance.currentLevel = null;
            FreeMode.SetActive(true);
        }
        gameObject.SetActive(false);
    }
    public void btnHome()
    {
        uiManager = FindObjectOfType<UIManager>();
        uiManager.GameOver();
    }

    void RestartGame()
    {
        UIManager.isInvinsible = true;
        uiManager = FindObjectOfType<UIManager>();
        vehicleCamera = FindObjectOfType<VehicleCamera>();
        uiManager.crashedImg.SetActive(false);
        uiManager.TimeImg.SetActive(false);
        vehicleCamera.isEndingPoint = false;
        // Resumes the timer that PlayerController.GameOver paused, so the level continues instead
        // of starting over.
        TimeManage.instance.ResumeTime();
        GameObject car = FindObjectOfType<PlayerController>().gameObject;
        car.GetComponent<Rigidbody>().isKinematic = false;
        uiManager.EnableCarControlls();
        car.GetComponent<HealthManager>().ResetHealth();
        Invoke("makeMortal", 2);
        gameObject.SetActive(false);

    }
    void makeMortal()
    {
        UIManager.isInvinsible = false;
    }

    public void IncentivizedHeyApp()
    {
    }

    public void showUnityAdRewarded()
    {
    }
}
