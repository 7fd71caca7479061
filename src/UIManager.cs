/*
 * Drives the in-game UI panels for a level. Awake clears invincibility, finds the level manager
 * and camera, and links the free-mode selection object back to this manager. Start begins music,
 * resets the per-run static flags and shows a one-time controls popup. GameOver, LevelComplete,
 * GamePause and ShowHelp each freeze time by setting Time.timeScale to 0 and then activate their
 * panel; CloseHelp is the only method here that sets it back to 1. EnableCarControlls hands the
 * parked vehicle over to physics and player input.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public GameObject gameOver;
    public GameObject levelComplete;
    public GameObject pause;
    public GameObject controlSettings;
    public GameObject taskTimerPanel;
    public Text gameTotalTask_txt;
    public Text eachTaskTimer_txt;
    [HideInInspector]
    public bool istasktimerStart;
    float localtasktimer;
    string[] TaskDescriptionList = new string[] { "Hi,\n Car Painting Start", "Hi,\n Car Washing Start", "Hi,\n Car Suspension Start", "Hi,\n Car Oil Changing Start", "Hi,\n Car Engine Repair Start" };
    string[] TaskDescriptionList2 = new string[] { "Proceed to the Paint Booth", "Proceed to the Wash and Vacuum Bay", "Proceed to the Scissor Lift for Suspension Repair", "Proceed to the Oil Change Bay", "Proceed to the Engine Tuning Bay" };
    int counterOfTaskDone = -1;
    LevelManager levelManager;
    SoundController soundController;
    public GameObject VehicleControlsPanel;
    public TweenPosition taskDesPanel;
    public Text msgTaskDoing;
    public GameObject crashedImg;
    public GameObject TimeImg;
    VehicleCamera vehicleCamera;
    PlayerController playerController;


    private bool isGameOver = false;
    /// <summary>
    /// These statics are shared by every instance and keep their values across scene loads, so
    /// Awake and Start reset the per-run ones.
    /// </summary>
    public static bool isInvinsible = false;
    public static bool isPlayerDieOnce = false;
    public static bool isStarCollect = false;
    public static int RingCrossingCounter;

    void OnEnable()
    {
    }

    void Awake()
    {
        isInvinsible = false;
        levelManager = FindObjectOfType<LevelManager>();
        vehicleCamera = FindObjectOfType<VehicleCamera>();
        // freemodeLevelSelection must be assigned in the inspector before Awake runs; this sets
        // the static instance and gives that object a reference back to this manager.
        FreeModeLevelSelection.instance = freemodeLevelSelection.GetComponent<FreeModeLevelSelection>();
        FreeModeLevelSelection.instance.uiManager = this.GetComponent<UIManager>();
    }
    
    void Start()
    {

        soundController = FindObjectOfType<SoundController>();

        if (soundController != null) { soundController.IngameMusicPlay(); }

        playerController = FindObjectOfType<PlayerController>();

        // GetInt returns 0 for a missing key, so the flag is cleared on a first run; GameOver
        // writes 0 here, so the true it sets lasts only until the next Start.
        if (PlayerPrefs.GetInt("isPlayerDieOnce") == 0)
        {
            isPlayerDieOnce = false;
        }

        isStarCollect = false;
        RingCrossingCounter = 0;
        UIController.LevelStar = 1;

        ControlsSettingsPopUp();
    }

    void ControlsSettingsPopUp()
    {
        // The key defaults to 0, so the popup appears once per device; writing 1 afterwards keeps
        // it hidden on later runs.
        if (PlayerPrefs.GetInt("ControlsPopUpOnceShow", 0) == 0)
        {
            GameObject SettingObj = Instantiate(controlSettings);
            // Passing false keeps the prefab's local layout under this object rather than its
            // world position.
            SettingObj.transform.SetParent(this.transform, false);
            PlayerPrefs.SetInt("ControlsPopUpOnceShow", 1);
        }
    }

    void Update()
    {
    }

    public void EnableCarControlls()
    {
        PlayerController obj = FindObjectOfType<PlayerController>();

        if (obj)
        {
            // The vehicle is raised 0.5 units before kinematic is switched off, so physics resumes
            // from just above its parked spot.
            obj.transform.position += new Vector3(0, 0.5F, 0F);
            obj.GetComponent<Rigidbody>().isKinematic = false;
            // Requires a child named "Collision"; otherwise Find returns null and this line
            // throws.
            obj.transform.Find("Collision").gameObject.SetActive(true);
            // Detaching from the parent lets the vehicle move on its own instead of following its
            // holder.
            obj.transform.parent = null;
            obj.transform.GetComponent<VehicleControl>().activeControl = true;
        }

        istasktimerStart = false;
        VehicleControlsPanel.SetActive(true);
        if (soundController != null) { soundController.GreetingSound(-1); }
    }

    public void PopUpShow_TaskDesciptionPanel(int val , string des)
    {
        // A val of 1 plays the tween forward; any other value plays it in reverse. The tween is
        // enabled in both cases, and the text is set either way.
        if(val == 1)
        {
            taskDesPanel.enabled = true;
            taskDesPanel.PlayForward(); 
            msgTaskDoing.text = des;
        }
        else
        {
            taskDesPanel.enabled = true;
            taskDesPanel.PlayReverse();
            msgTaskDoing.text = des;
        }
    }

    public void TaskTimerShow()
    {
        VehicleControlsPanel.SetActive(false);
    }

    public void SkipToContinueClick()
    {   
        // Needs strictly more than 10 cash: with exactly 10 the skip is refused, and with 11 it
        // succeeds and leaves 1.
        if(istasktimerStart  && Constants.GetTotalCash() > 10)
        {
            localtasktimer = 0;
            Constants.ConsumeTotalCash(10);
        }
        else
        {
            print("popup show not enough cash");
        }
    }

    void CurrentTaskMsg(string val)
    {
        print("index = "+counterOfTaskDone);

        gameTotalTask_txt.text = string.Empty + val;
        gameTotalTask_txt.color = Color.white;
    }

    public  void VideoPopUpDelay()
    {
        // Invoke looks the method up by name, so renaming WatchVideoPopUpShow would stop the popup
        // silently.
        Invoke("WatchVideoPopUpShow", 4f);
    }

    public void WatchVideoPopUpShow()
    {
        crashPopUp.SetActive(true);
        vehiclesBtn.SetActive(false);
    }

    public void DelayPopUpShow(string val, float timeVal)
    {
        // val must name a method on this component, such as "GameOver", and the call waits timeVal
        // seconds of scaled time.
        Invoke(val, timeVal);
        print("GameOver");
    }

    private void InstantiatePopUp(GameObject obj)
    {
        GameObject gen_popupObj = Instantiate(obj);
        gen_popupObj.transform.SetParent(this.gameObject.transform, false);
    }
    public void GameOver()
    {
        // The isGameOver guard lets GameOver run only once per instance; LevelComplete has no such
        // guard.
        if (!isGameOver)
        {
            isGameOver = true;
        }
        else
        {
            return;
        }

        // With timeScale at 0, physics and pending Invoke calls stop until something sets it back.
        Time.timeScale = 0;
        gameOver.SetActive(true);

        if (soundController != null) { soundController.GameOverSound(); }

        vehicleCamera.CameraSwitch();

        PlayerPrefs.SetInt("isPlayerDieOnce", 0);
        isPlayerDieOnce = true;

        RateUS_Popup.instance.CheckRateUS();

        IntegrationManager.Instance.GameEvent(EventName.GameOver);
    }

    public void LevelComplete()
    {
        Time.timeScale = 0;
        levelComplete.SetActive(true);

        if (soundController != null) { soundController.LevelCompleteSound(); }

        IntegrationManager.Instance.GameEvent(EventName.LevelComplete);
    }

    public void GamePause()
    {
        MainCamStatus(false);
        // Hides the main camera while paused; no method here turns it back on.
        Time.timeScale = 0;
        pause.SetActive(true);
    }
    public void MainCamStatus(bool val)
    {
        mainCam.SetActive(val);
    }
    
    public GameObject crashPopUp,mainCam,storeUI,vehiclesBtn,freemodeLevelSelection,freeModeSuccess, helpMenu;
    GameObject genPopUpObj;

    public void ShowHelp()
    {
        Time.timeScale = 0;
        helpMenu.SetActive(true);
    }

    public void CloseHelp()
    {
        // Sets timeScale to 1 unconditionally, so closing help also resumes a game that was frozen
        // for another reason.
        Time.timeScale = 1;
        helpMenu.SetActive(false);
    }
}
