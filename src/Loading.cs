/*
 * Shows a loading screen that picks the free or career heading on enable, fills a progress image
 * by 0.01 each frame and, once full, hides the bar and shows a continue button. Continue plays the
 * click sound, waits 0.1 seconds and loads "GamePlaynew" in either mode.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

    public Image ProgressBarSlider;
    public GameObject ProgressBarPanel;
    private bool isProgBarStart;
    public GameObject continueBtn;
    private SoundController soundController;
    public GameObject freemode;
    public GameObject careerMode;
    public Text levelNo;

    void OnEnable() {
		isProgBarStart = true;
		if (Constants.gameMode == Constants.GameMode.Free) {
			freemode.SetActive (true);
			careerMode.SetActive (false);
		} else {
			freemode.SetActive (false);
			careerMode.SetActive (true);
		}
	}

    void Start() {
		soundController = FindObjectOfType<SoundController> ();
		LevelNoHeadingUpdateUI ();
	}

    void Update() {
        // isProgBarStart stops the fill once it reaches 1; at 0.01 per frame an empty bar needs
        // about 100 frames.
        if(ProgressBarSlider.fillAmount <=1 && isProgBarStart)
        {
            ProgressBarSlider.fillAmount=ProgressBarSlider.fillAmount+0.01f;
			print("Scene Loading Update");
            if(ProgressBarSlider.fillAmount>=1){
                isProgBarStart = false;
                continueBtn.SetActive(true);
                ProgressBarPanel.SetActive(false);
            }
        }
	}
		
	void LevelNoHeadingUpdateUI(){
		
		// The heading reads UIController.SelectedLevel, for example "level # 3".
		levelNo.text = "level # " + UIController.SelectedLevel;
	}

    public void ContinueBtnClicked() {
		StartCoroutine (WaitForDelay());
		if(soundController != null)
			soundController.ButtonSoundPlay();
	}

    IEnumerator WaitForDelay() {
        yield return new WaitForSeconds (0.1f);
		if (Constants.gameMode == Constants.GameMode.Free) {
			SceneManager.LoadScene("GamePlaynew");
			print("WaitForDelay Scene Loading Update");

		} else {
			SceneManager.LoadScene("GamePlaynew");
			 print("WaitForDelay Scene Loading Update");

		}
	}
}
