/*
 * Main-menu controller that holds selection state in static fields other screens read, shows cash
 * and score from Constants, and routes menu buttons to sounds, pop-ups and IntegrationManager
 * events. Start refreshes the labels, caches the level selection and sound controller, starts menu
 * music and resets "isPlayerDieOnce". Static fields keep their values across scene loads, so the
 * chosen mode and level reach the loading screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class UIController : MonoBehaviour {
	/// <summary>
	/// SelectedMissionMode picks the PlayerPrefs keys LevelSelection uses, SelectedLevel is the
	/// 1-based level, and LevelStar is compared with saved stars in
	/// LevelSelection.SetTotalStarsInEachLevel.
	/// </summary>
	public static int SelectedMissionMode = 1;
	public static int SelectedLevel = 1;
    public static int LevelStar = 1;
    public Text totalCash;
	public Text totalScore;
	public TweenPosition[] missionModeAnim;

	LevelSelection levelSelection;
	SoundController soundController;
	public GameObject storeUI;
	public GameObject freeCash;
	public string lnk_Moregames;
	public GameObject mainMenu_Ui;
	public GameObject modeSelectionUI;
	public GameObject VehicalSelection;
	private GameObject PopUpObj;
	public void modeSelection(int selectedMode){
		// 0 selects career mode; any other value selects free mode.
		if (selectedMode == 0) {
			Constants.gameMode = Constants.GameMode.Career;
		} else {
			Constants.gameMode = Constants.GameMode.Free;
		}
		if(soundController != null)
			soundController.ButtonSoundPlay();

	}

	void OnEnable(){
        print("total cash :" + Constants.GetTotalCash());
    }


	// Use this for initialization
	void Start () {
		if(Constants.ShowAddAfterSplash)
			IntegrationManager.Instance.GameEvent(EventName.DailyRewardPopUp);
		UpdateTotalCashUI ();
		levelSelection = FindObjectOfType<LevelSelection> ();
		soundController = FindObjectOfType<SoundController> ();
		if (soundController != null)
			soundController.MenuMusicPlay ();

		TotalScoreUIUpdate();

		PlayerPrefs.SetInt("isPlayerDieOnce",0);
	}

    void HideBanner_LateShow()
    {
    }
    void OnApplicationQuit()
    {
        // Stores the quit time as DateTime.ToBinary, written as a decimal string under "NowDate".
        PlayerPrefs.SetString("NowDate", System.DateTime.Now.ToBinary().ToString());
    }
    public void CurrencyPack (string val)
	{
	}
	public void TotalScoreUIUpdate(){
		
		totalScore.text = Constants.GetTotalScore().ToString();
	}

    public void PressedMissionMode(int val){
		SelectedMissionMode = val;
		if(soundController != null)
			soundController.ButtonSoundPlay ();
		HideBanner_LateShow();
		print ("SelectedMissionMode " + SelectedMissionMode);
        
    }

	public void ExitBtnClicked(){
		if(soundController != null)
			soundController.ButtonSoundPlay ();
		ADCalll ();
	}

	void ADCalll(){
		IntegrationManager.Instance.GameEvent(EventName.PurchasePopUp);
	}

	public void SettingBtnClicked(){
		if(soundController != null)
			soundController.ButtonSoundPlay ();
		
		IntegrationManager.Instance.GameEvent(EventName.SettingPopUp);
	}

	public void DailyBonusBtnClicked(){
		if(soundController != null)
			soundController.ButtonSoundPlay ();
		
        IntegrationManager.Instance.GameEvent(EventName.DailyRewardPopUp);
    }

	public  void MoreGameBtnClicked(){

		MainMenuPopUp.instance.MoreGames (()=>{
			Application.OpenURL (lnk_Moregames);

		});

	}

	public void FreeCashBtnClicked(){
		if(soundController != null)
			soundController.ButtonSoundPlay ();
       

        // The pop-up runs the callback, which then shows a rewarded video only if one is
        // available.
        MainMenuPopUp.instance.WatchVideo(() => { WatchAd(); });
		
    }

	
	void WatchAd(){
		
		if(IntegrationManager.Instance.HasRewardedVideo())
            IntegrationManager.Instance.ShowRewardedVideo(OnVideoComplete);

    }

	void OnVideoComplete(){
		
		// A completed rewarded video passes 100 to Constants.SetTotalCash and refreshes the label.
		Constants.SetTotalCash(100);
		UpdateTotalCashUI();

	}
	public void StoreBtnClicked(){
		if(soundController != null)
			soundController.ButtonSoundPlay ();

		// PopUpObj stays set while the store exists; once Store destroys itself, Unity's null
		// check makes it null again so another can open.
		if (PopUpObj == null) {
			PopUpShow (storeUI);
		}
	}
	 void PopUpShow (GameObject freeCash)
	{
		PopUpObj = Instantiate (freeCash);
		// worldPositionStays false keeps the prefab's local layout under this object instead of
		// its world position.
		PopUpObj.transform.SetParent (gameObject.transform, false);
	}

    public void PlayTweenAnim(int animMode) {
        for (int i = 0; i < missionModeAnim.Length; i++) {
            // 1 plays the tweens in reverse; any other value, such as LevelSelection's 2, plays
            // them forward.
            if (animMode == 1)
                missionModeAnim[i].PlayReverse();
            else
                missionModeAnim[i].PlayForward();
        }
        
    }
    public void UpdateTotalCashUI(){
		totalCash.text = Constants.GetTotalCash().ToString();
	}
	public void Rateus(){

		RateUS_Popup.instance.ShowRateUS();
		
	}

	public void PrivcyPolicy(){
		
		MainMenuPopUp.instance.PrivcyPolicy(()=>{
			Application.OpenURL("https://studio.example/privacy");
		});
	}

	
}
