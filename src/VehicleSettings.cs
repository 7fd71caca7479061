/*
 * Handles the control-scheme choice by storing "tilt" or "buttons" through Constants, asking the
 * scene's camera to reposition its buttons, and then hiding this panel.
 */
using UnityEngine;

public class VehicleSettings : MonoBehaviour {

    SoundController soundController;
    VehicleCamera vehicleCamera;
    // Use this for initialization
    void Start () {
        soundController = FindObjectOfType<SoundController>();

        vehicleCamera = FindObjectOfType<VehicleCamera>();
    }

    public void ControlSelection(string val)
    {
        if (soundController != null) { soundController.ButtonSoundPlay(); }

        // Any value other than "tilt" selects buttons.
        if (val == "tilt")
        {
            Constants.SetVehicleControl("tilt");
        }
        else
        {
            Constants.SetVehicleControl("buttons");
        }

        // The camera is looked up again at click time, so one created after Start is still found.
        vehicleCamera = FindObjectOfType<VehicleCamera>();

        if (vehicleCamera!= null)
        {
            vehicleCamera.SetButtonsPosition();
        }

        gameObject.SetActive(false);
    }
}
