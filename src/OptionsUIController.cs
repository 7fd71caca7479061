/*
 * Settings screen that toggles music, sound effects and the vehicle control scheme, all stored
 * through Constants, and keeps its button sprites in step with the stored values. Start paints the
 * toggles, then the checkboxes; each click writes the new value, updates the sprite and plays the
 * click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OptionsUIController : MonoBehaviour {
#region Button's State Fields
	public Sprite btnOn_Img;
	public Sprite btnOff_Img;
    public Image music_Img;
	public Image sound_Img;
	private SoundController soundController;
	public Sprite checkboxOn;
	public Sprite checkboxOff;
	public Image tilt_Img;
	public Image button_Img;
#endregion

	void Start () {
        setBtns ();
		soundController = FindObjectOfType<SoundController> ();
		VehicleControlsUpdateUI ();
	}

	void setBtns(){
		
        // A missing key is created as 0 and shown as on; the click handlers likewise write 0 for
        // on and 1 for off.
        if (!PlayerPrefs.HasKey ("music")) {
            PlayerPrefs.SetInt ("music",0);
            music_Img.sprite = btnOn_Img;
        }
        else if (!Constants.isMusicOn ()) {
            music_Img.sprite = btnOff_Img;
        }
        else {
            music_Img.sprite = btnOn_Img;
        }
        if (!PlayerPrefs.HasKey ("sound")) {
            PlayerPrefs.SetInt ("sound",0);
            sound_Img.sprite = btnOn_Img;
        }
        else if (!Constants.isSoundOn ()) {
            sound_Img.sprite = btnOff_Img;
        }
        else {
            sound_Img.sprite = btnOn_Img;
        }
	}

	public void MusicClicked(){
		
        if (Constants.isMusicOn ()) {
            music_Img.sprite = btnOff_Img;

            // The flag must be written before StopMusicCheck, which reads it and stops playback
            // only once music reads as off.
            Constants.setMusic (1);
			if (soundController != null)
				soundController.StopMusicCheck ();
        }
        else {
            music_Img.sprite = btnOn_Img;

            Constants.setMusic (0);
			if (soundController != null)
				soundController.MenuMusicPlay ();
        }
		if (soundController != null)
			soundController.ButtonSoundPlay ();
	}

	public void SoundClicked(){
        if (Constants.isSoundOn ()) {
            sound_Img.sprite = btnOff_Img;
            Constants.setSound(1);
        }
        else {
            sound_Img.sprite = btnOn_Img;

            Constants.setSound (0);
        }
        if (soundController != null)
            soundController.ButtonSoundPlay ();
	}

	public void BackPressed(){
		if(soundController != null)
			soundController.ButtonSoundPlay();
		Resources.UnloadUnusedAssets();
	}

	void VehicleControlsUpdateUI(){
		
		// Any stored value other than "tilt" shows the buttons checkbox as selected.
		if (Constants.GetVehicleControl() == "tilt") {
			tilt_Img.sprite = checkboxOn ;
			button_Img.sprite = checkboxOff ;

		} else {
			tilt_Img.sprite = checkboxOff;
			button_Img.sprite = checkboxOn ;
		}
	}

	public void CheckBoxClicked(string val){
		
		// Any argument other than "tilt" stores "buttons".
		if(val == "tilt"){
			tilt_Img.sprite = checkboxOn ;
			button_Img.sprite = checkboxOff ;

			Constants.SetVehicleControl("tilt");

		}
		else{
			tilt_Img.sprite = checkboxOff;
			button_Img.sprite = checkboxOn ;

			Constants.SetVehicleControl("buttons");

		}

		if(soundController != null)
			soundController.ButtonSoundPlay ();
	}
}
