/*
 * Base behaviour for the in-game menu panels. Start looks up the sound controller and UI manager,
 * and each button handler plays a click sound when a sound controller exists. Replay reloads the
 * current scene, Home loads the main menu and Resume hides this panel; all three first reset the
 * time scale to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUI : MonoBehaviour
{
	private SoundController soundController;
	private UIManager uiManager;

	private void OnEnable()
	{
	}

	void Start()
	{
		soundController = FindObjectOfType<SoundController>();
		uiManager = FindObjectOfType<UIManager>();
	}

	public void Replay()
	{
		if (soundController != null)
			soundController.ButtonSoundPlay();

		// Time.timeScale is not reset by a scene load, so it is set to 1 first; otherwise a
		// lowered scale would carry into the reloaded scene.
		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevel);

		IntegrationManager.Instance.GameEvent(EventName.REPLAY_LEVEL);
	}

	public void Home()
	{
		if (soundController != null)
			soundController.ButtonSoundPlay();

		Time.timeScale = 1f;
		Application.LoadLevel("MainMenu");
	}

	public void Resume()
	{
		if (soundController != null)
			soundController.ButtonSoundPlay();

		uiManager.MainCamStatus(true);
		Time.timeScale = 1f;
		gameObject.SetActive(false);
	}

	public void VehicleSettingsClicked()
	{
		// Looked up again here instead of relying on the reference found in Start.
		uiManager = FindObjectOfType<UIManager>();
		uiManager.controlSettings.SetActive(true);
	}

	public void StoreBtnClicked()
	{
		uiManager = FindObjectOfType<UIManager>();
		uiManager.storeUI.SetActive(true);
	}
}
