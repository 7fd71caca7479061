/*
 * Reusable popup with a title, a message and button text. The main button closes the popup and
 * restores the time scale. When the back button is visible it also clears the crash and time
 * images; otherwise it reopens the cars panel. The back button asks the UI manager for the game
 * over popup before closing.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericPopUp : MonoBehaviour {

	public Text title;
	public Text msg;
	public Text btnText;
	public GameObject backBtn;
	UIManager uiManager;
	VehicleCamera vehicleCamera;
	VehicleSelection vehicleSelection;
	SoundController soundController;
	void Start () {
		uiManager = FindObjectOfType<UIManager>();
		vehicleSelection = FindObjectOfType<VehicleSelection>();
		soundController = FindObjectOfType<SoundController>();
	}
	public void setPopUp(string setTitle, string setMsg, string setBtnText, string txt2){
		title.text = setTitle;
		msg.text = setMsg;
		btnText.text = setBtnText;
	}
	public void ButtonCLicked(){
		if (soundController != null)
			soundController.ButtonSoundPlay();

		if(backBtn.activeInHierarchy == true){
			uiManager = FindObjectOfType<UIManager>();
			vehicleCamera = FindObjectOfType<VehicleCamera>();
			uiManager.crashedImg.SetActive(false);
            uiManager.TimeImg.SetActive(false);
            vehicleCamera.isEndingPoint = false;
			// Destroy takes effect at the end of the frame, so the time scale reset after it still
			// runs.
			Destroy(gameObject);
			Time.timeScale = 1.0f;
		}else if(backBtn.activeInHierarchy == false){
			Destroy(gameObject);
			Time.timeScale = 1.0f;
            if(vehicleSelection != null)
            {
			    vehicleSelection.carsPanel.SetActive(true);
            }
		}
	}
	public void BackButtonCLicked(){
		if (soundController != null)
			soundController.ButtonSoundPlay();

		uiManager = FindObjectOfType<UIManager>();
		if(uiManager != null){
			uiManager.DelayPopUpShow("GameOver", 0.0f);
			print("game over ");
		}
		Destroy(gameObject);
		Time.timeScale = 1.0f;
	}
}
