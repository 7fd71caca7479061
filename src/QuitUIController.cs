/*
 * Quit dialog: yes plays the click sound and quits the application, no plays it and unloads unused
 * assets.
 */
using UnityEngine;

public class QuitUIController : MonoBehaviour {
	public AudioClip clickClip;
	private SoundController soundController;
	void Start () {
		soundController = FindObjectOfType<SoundController> ();
	}

	public void YesPressed(){
		if(soundController != null)
			soundController.ButtonSoundPlay();
		Application.Quit();
	}

	public void NoPressed(){
		if(soundController != null)
			soundController.ButtonSoundPlay();
		Resources.UnloadUnusedAssets();
	}
}
