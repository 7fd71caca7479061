/*
 * Drives a ten-level selection screen whose progress lives in PlayerPrefs, keyed by
 * UIController.SelectedMissionMode: "MissionMode_<mode>" holds the unlocked-level count and
 * "MissionModeStars_<mode>_<level>" holds each level's stars. Start seeds the count and repaints
 * the buttons from it, while the static members let other code read and raise progress. A level
 * click stores UIController.SelectedLevel and opens a panel listing that level's objectives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class LevelSelection : MonoBehaviour
{

    /// <summary>
    /// Star objects of one level; DisableAllStars expects ten entries with three stars each.
    /// </summary>
    [System.Serializable]
    public class Stars
    {
        public string name;
        public GameObject[] totalStar;
    }
    public Stars[] levelwiseStars;

    public GameObject[] levelList;
    public Sprite[] LevelImgList;

    int LocalCounter;
    /// <summary>
    /// Objective counts per level, indexed by level number minus one, one array per mission mode.
    /// </summary>
    private int[] EasyModeNoOfTask = new int[] { 4, 5, 4, 5, 4, 5, 4, 5, 4, 5 };
    private int[] MediumModeNoOfTask = new int[] { 4, 5, 4, 5, 4, 5, 4, 5, 4, 5 };
    private int[] HardModeNoOfTask = new int[] { 4, 5, 4, 5, 4, 5, 4, 5, 4, 5 };

    public GameObject[] totalObjectivesList;
    public GameObject LevelUIPanel;

    UIController uiController;
    SoundController soundController;

    public GameObject playBtn;
    public GameObject DiscriptionPanel;
    public Text levelNumber;


    /// <summary>
    /// OnEnable precedes Start, so an Unlock_All grant is written before Initialize checks the key.
    /// </summary>
    private void OnEnable()
    {
        UnlockAll();
        DiscriptionPanel.SetActive(false);

    }



    void Start()
    {
        Initialize();
        CheckToUpdateLevelsUnlock();
        uiController = FindObjectOfType<UIController>();
        soundController = FindObjectOfType<SoundController>();
    }


    /// <summary>
    /// Seeds the unlock count with 1 the first time a mode is seen; an existing count is kept.
    /// </summary>
    void Initialize(){
		string key = "MissionMode_"+UIController.SelectedMissionMode;
		if(!PlayerPrefs.HasKey(key)){
            
			PlayerPrefs.SetInt(key,1);
		}
	}
    void UnlockAll()
    {
        if (PlayerPrefs.GetInt("Unlock_All", 0) == 1)
        {
            PlayerPrefs.SetInt("MissionMode_" + UIController.SelectedMissionMode, 10);
        }
    }
    public static int GetTotalUnlockLevels()
    {
        return PlayerPrefs.GetInt("MissionMode_" + UIController.SelectedMissionMode);
    }
    /// <summary>
    /// Raises the count only when the level just played is the highest unlocked one and below 10:
    /// with 3 unlocked, finishing level 3 stores 4, while replaying level 2 changes nothing.
    /// </summary>
    public static void SetTotalUnlockLevels()
    {
        if (UIController.SelectedLevel < 10)
            if (UIController.SelectedLevel == GetTotalUnlockLevels())
            {

                int oldUnlockLev = GetTotalUnlockLevels();
                oldUnlockLev++;
                PlayerPrefs.SetInt("MissionMode_" + UIController.SelectedMissionMode, oldUnlockLev);
            }
    }

    public static int GetTotalStarsInEachLevel(int levelno)
    {
        return PlayerPrefs.GetInt("MissionModeStars_" + UIController.SelectedMissionMode + "_" + levelno, 0);
    }
    /// <summary>
    /// Writes only when UIController.LevelStar beats the saved stars; the new value is the saved
    /// count plus newVal, capped at 3. Saved 1, LevelStar 2 and newVal 1 store 2.
    /// </summary>
    public static void SetTotalStarsInEachLevel(int newVal)
    {
        if (UIController.LevelStar > GetTotalStarsInEachLevel(UIController.SelectedLevel))
        {

            int oldUnlockStars = GetTotalStarsInEachLevel(UIController.SelectedLevel);
            oldUnlockStars += newVal;
            if (oldUnlockStars > 3)
                oldUnlockStars = 3;
            PlayerPrefs.SetInt("MissionModeStars_" + UIController.SelectedMissionMode + "_" + UIController.SelectedLevel, oldUnlockStars);

        }
    }


    void DisableAllStars()
    {
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                levelwiseStars[i].totalStar[j].SetActive(false);
            }
        }
    }

    public void CheckToUpdateLevelsUnlock()
    {
        Initialize();
        DiscriptionPanel.SetActive(false);

        int totalLevelUnlock = 0;
        //lock the levels
        for (int i = 0; i < 10; i++)
        {
            // Every button is reset to the locked look first, so a lower count after a mode change
            // leaves no stale unlocked buttons.
            levelList[i].GetComponent<Button>().interactable = false;
            levelList[i].GetComponent<Image>().sprite = LevelImgList[3];

            levelList[i].transform.GetChild(0).gameObject.SetActive(false);
        }

        totalLevelUnlock = GetTotalUnlockLevels();
        LocalCounter = 0;
        // Unlocked buttons cycle through sprites 0, 1 and 2 via LocalCounter, so five unlocked
        // levels get 0, 1, 2, 0, 1; the count is used as an index bound into levelList, so it must
        // stay at most 10.
        for (int i = 0; i < totalLevelUnlock; i++)
        {
            
            levelList[i].GetComponent<Image>().sprite = LevelImgList[LocalCounter];
            levelList[i].GetComponent<Button>().interactable = true;
            levelList[i].transform.GetChild(0).gameObject.SetActive(true);
            if (LocalCounter == 2){
                LocalCounter = 0;
            }
            else
                LocalCounter++;
        }

    }

    /// <summary>
    /// val is the 1-based level number wired on each button.
    /// </summary>
    public void LevelsClick(int val)
    {
        
        UIController.SelectedLevel = val;
        LevelObjectiveDescription(val);
        if(soundController != null)
			soundController.ButtonSoundPlay ();
    }

    public void PlayBtnClicked()
    {
    }

    public void BackBtnClicked()
    {
        DiscriptionPanel.SetActive(false);
        StartCoroutine(WaitForDelay(0));
        // Keeps y and moves x to 440; PlayTweenAnim(2) plays the mission-mode tweens forward.
        LevelUIPanel.transform.localPosition = new Vector2(440,LevelUIPanel.transform.localPosition.y);
        uiController.PlayTweenAnim(2);
        playBtn.SetActive(false);
        if (soundController != null)
            soundController.ButtonSoundPlay();
    }

    IEnumerator WaitForDelay(int val)
    {
        yield return new WaitForSeconds(0.1f);
        if (val == 0)
        {
            for (int i = 0; i < totalObjectivesList.Length; i++)
            {
                totalObjectivesList[i].SetActive(false);
            }
        }
    }

    void LevelObjectiveDescription(int val)
    {

        // A mode outside 1 to 3 leaves totalTask at 0, so no objectives show; level 2 in mode 1
        // shows EasyModeNoOfTask[1], which is 5.
        int totalTask = 0;
        // val is 1-based. Each mission mode reads its own count.
        if (UIController.SelectedMissionMode == 1)
        {
            // Easy
            totalTask = EasyModeNoOfTask[val - 1];
        }
        else if (UIController.SelectedMissionMode == 2)
        {
            totalTask = MediumModeNoOfTask[val - 1];
        }
        else if (UIController.SelectedMissionMode == 3)
        {
            totalTask = HardModeNoOfTask[val - 1];
        }
        DiscriptionPanel.SetActive(false);

        // Resetting first stops a shorter level from keeping rows shown for a longer one.
        for (int i = 0; i < totalObjectivesList.Length; i++)
        {
            totalObjectivesList[i].SetActive(false);
        }
        for (int i = 0; i < totalTask; i++)
        {
            totalObjectivesList[i].SetActive(true);
        }
        DiscriptionPanel.SetActive(true);
    }

}
