/*
 * Splash screen that starts menu music when a SoundController exists, keeps the screen awake, and
 * on the first tap loads "MainMenu" and switches the animated text to a static "Loading...".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashUI : MonoBehaviour {
	private SoundController soundController;
	public GameObject[] hideObj;
	public Text Loading_txt;

	private bool isSceneClicked;
	private Color initialColor;
	// Use this for initialization
	void Start () {
		initialColor = Loading_txt.color;

		if (FindObjectOfType<SoundController> () != null) {
			soundController = FindObjectOfType<SoundController> ();
			soundController.MenuMusicPlay ();
		}
		isSceneClicked = false;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void SceneChange(){
		// isSceneClicked makes later taps do nothing while the scene load is under way.
		if(!isSceneClicked){
			SceneManager.LoadScene ("MainMenu");
			Loading_txt.GetComponent<Animator> ().enabled = false;
			Loading_txt.color = initialColor;
			Loading_txt.text = "Loading...";
			isSceneClicked = true;
		}
	}
}
