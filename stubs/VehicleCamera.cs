// Stand-in for the car kit's camera and input (VehicleCamera) and its car (VehicleControl), not the
// kit's code: the touch buttons hand their input to the active car, which drives by it.
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
    public bool isEndingPoint;
    public GameObject[] cameraViews;
    public GameObject steerButtons;
    int currentView;

    VehicleControl Car => FindObjectOfType<VehicleControl>();

    /// <summary>The saved control mode shows or hides the steering buttons from the start.</summary>
    void Start()
    {
        SetButtonsPosition();
    }

    public void CarAccelForward(float amount)
    {
        if (Car) Car.accelForward = amount;
    }

    public void CarAccelBack(float amount)
    {
        if (Car) Car.accelBack = amount;
    }

    public void CarSteer(float amount)
    {
        if (Car) Car.steer = amount;
    }

    /// <summary>Shows the next of the camera views.</summary>
    public void CameraSwitch()
    {
        currentView = (currentView + 1) % cameraViews.Length;
        for (int i = 0; i < cameraViews.Length; i++) cameraViews[i].SetActive(i == currentView);
    }

    /// <summary>Tilt steers by the device, so only the buttons mode shows the steering buttons.</summary>
    public void SetButtonsPosition()
    {
        steerButtons.SetActive(Constants.GetVehicleControl() != "tilt");
    }
}

public class VehicleControl : MonoBehaviour
{
    public float speed;
    public bool activeControl = true;
    public float accelForward, accelBack, steer;
    public float acceleration = 10f, turnSpeed = 60f;

    void Update()
    {
        if (!activeControl) return;
        speed += (accelForward - accelBack) * acceleration * Time.deltaTime;
        transform.Rotate(new Vector3(0f, steer * turnSpeed * Time.deltaTime, 0f));
        transform.position += transform.rotation * Vector3.forward * speed * Time.deltaTime;
    }
}
