/*
 * Handles the player car's collisions and triggers. Hurdle hits lower health through HealthManager
 * unless UIManager.isInvinsible is set, and zero health runs GameOver. GameOver freezes the car,
 * pauses the timer and shows the crash or timeout image. Trigger tags drive the level: the start
 * task moves the car to the level's start point, and the final destination ends the level. Rings,
 * stars and fuel feed the UI counters and the refill popup. Nearby Male or Female animators are
 * switched on when the car enters their trigger and off when it leaves.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    UIManager ui_manager;
    SoundController soundController;
    LevelManager levelManager;
    public GameObject starParticlesEffect;

    VehicleCamera vehicleCamera;
    int followCounter;

    bool isParkingStart;
    public Transform initialPosition;
    GameObject target;
    void Start()
    {
        followCounter = 0;
        ui_manager = FindObjectOfType<UIManager>();
        levelManager = FindObjectOfType<LevelManager>();
        vehicleCamera = FindObjectOfType<VehicleCamera>();
        soundController = FindObjectOfType<SoundController>();
        target = GameObject.FindGameObjectWithTag("TargetTask");
        // initialPosition is overwritten with the spawn pose, so it records where the car started
        // in this scene.
        initialPosition.position = transform.position;
        initialPosition.rotation = transform.rotation;
    }

    void OnCollisionEnter(Collision coll)
    {
        // While the crash popup's revive grace period sets isInvinsible, hurdles deal no damage.
        if (!UIManager.isInvinsible && coll.gameObject.tag.Equals("Hurdles"))
        {
            float Health = GetComponent<HealthManager>().SetHeath(coll);
            if (Health <= 0)
            {
                GameOver();
            }
        }
    }

    public void GameOver(bool isTime = false)
    {
        ui_manager = FindObjectOfType<UIManager>();
        ui_manager.VideoPopUpDelay();
        if (RefillTank_Manager.instance)
            RefillTank_Manager.instance.StopConsumingFuel();
        DisablePlayerControls();
        vehicleCamera.isEndingPoint = true;
        // isTime picks the timeout image over the crash image; a health loss passes false.
        if (isTime)
            ui_manager.TimeImg.SetActive(true);
        else
            ui_manager.crashedImg.SetActive(true);
        TimeManage.instance.PauseTime();
        ui_manager.vehiclesBtn.SetActive(false);
        if (soundController != null)
        {
            soundController.CarCrashSoundPlay();
            soundController.CrashSound();
        }
    }
    void DelayResetCam()
    {
        vehicleCamera.isEndingPoint = false;
    }

    void OnTriggerEnter(Collider coll)
    {
        // Animators named Male or Female only play while the car is inside their trigger;
        // OnTriggerExit disables them again.
        if (coll.GetComponent<Animator>())
        {
            Animator animator = coll.GetComponent<Animator>();
            if (animator.name.Contains("Male") || animator.name.Contains("Female"))
            {
                animator.enabled = true;
            }
        }
        if (coll.gameObject.tag.Equals("TargetTask"))
        {
            DisablePlayerControls();
            // Only X and Z take the start point's values; the car's current height is kept.
            gameObject.transform.position = new Vector3(levelManager.currlevel.startPointCarPosition.position.x, gameObject.transform.position.y, levelManager.currlevel.startPointCarPosition.position.z);
            levelManager.currlevel.StartPointReached();
            target = null;
            coll.gameObject.SetActive(false);
            // The trigger must sit two levels below a parent that has a child named
            // FinalDestination; that object is shown as the next goal.
            coll.transform.parent.parent.Find("FinalDestination").gameObject.SetActive(true);
            vehicleCamera.isEndingPoint = true;
        }
        else if (coll.gameObject.tag.Equals("FreeModeTask"))
        {
            DisablePlayerControls();
            FreeModeLevelSelection.instance.DisplayFreeModeSelection(coll.GetComponent<levelLimoSimulator_FreeMode>(), false);
        }
        else if (coll.gameObject.tag.Equals("FinalDestination"))
        {
            // The body goes kinematic before it is moved, so physics does not push against the
            // placement at the end point.
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            vehicleCamera.isEndingPoint = true;
            gameObject.transform.position = levelManager.currlevel.EndPointCarPosition.position;
            levelManager.currlevel.DestinationReached();
        }
        else if (coll.gameObject.tag.Equals("Fuel"))
        {
            RefillPopUp.instance.FuelFinish(coll.gameObject);
        }
        else if (coll.gameObject.tag.Equals("GreenPointer"))
        {
            // Each ring adds 1 to the counter, which LevelCompleteUI turns into 5 bonus cash.
            UIManager.RingCrossingCounter += 1;
            Destroy(coll.gameObject);
            if (soundController != null)
                soundController.GreenRingSoundPlay();
        }
        else if (coll.gameObject.tag.Equals("Star"))
        {
            GameObject g = Instantiate(starParticlesEffect);
            g.transform.position = coll.gameObject.transform.position;
            // Destroys the star's parent so the whole pickup disappears, not just its trigger.
            Destroy(coll.gameObject.transform.parent.gameObject);
            print("star collide");
            if (soundController != null)
                soundController.StarsSoundPlay();

            // Adds one star here; LevelCompleteUI adds another when the player never died.
            UIController.LevelStar += 1;
            UIManager.isStarCollect = true;
        }
    }

    public void DisablePlayerControls()
    {
        ui_manager.TaskTimerShow();
        // Hides the child named Collision and zeroes the camera's throttle and steering input. It
        // then sets speed to zero, makes the body kinematic and turns off control, so the car
        // stops at once.
        transform.Find("Collision").gameObject.SetActive(false);
        vehicleCamera.CarAccelForward(0);
        vehicleCamera.CarAccelBack(0);
        vehicleCamera.CarSteer(0);
        gameObject.GetComponent<VehicleControl>().speed = 0;
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
        gameObject.GetComponent<VehicleControl>().activeControl = false;
    }
    void OnTriggerExit(Collider coll)
    {
        if (coll.GetComponent<Animator>())
        {
            Animator animator = coll.GetComponent<Animator>();
            if (animator.name.Contains("Male") || animator.name.Contains("Female"))
            {
                animator.enabled = false;
            }
        }
    }

}
