/*
 * Runs one limo mission. Enabling the level marks it current in the root LevelManager, shows its
 * start and destination, and starts the timer. StartPointReached moves each passenger back to its
 * saved position and walks it into the car, then gives controls back once all are seated.
 * DestinationReached stops the timer and lets the passengers out one second apart. When the last
 * one arrives, career mode shows the completion popup and free mode goes back to the free-mode
 * screen with the success panel. Both phases share passengerCount and reset it at their start.
 */
using UnityEngine;
using System.Collections;

public class levelLimoSimulator : MonoBehaviour {

    public GameObject start;
    public GameObject destination;
	public Transform startPointCarPosition;

	public Transform EndPointCarPosition;
	public Transform passengersEndDestination;
	public GameObject[] passengers;
    UIManager ui_manager;
    public float TimeTocomplete = 60f;
	Vector3[] passengerIntialPosition ;
    public int reward = 50;
	int passengerCount = 0;
    public string Discrition = "Take me to my Home ";
    VehicleCamera vehicleCamera;
    LevelManager levelmanager;
	// Use this for initialization
	void Start () {
        // Start positions are saved once so that every pickup can put the passengers back.
        passengerIntialPosition = new Vector3[passengers.Length];
		for (int i = 0; i < passengers.Length; i++) {
			passengerIntialPosition[i] = passengers [i].transform.position;
		
		}
        ui_manager = FindObjectOfType<UIManager>();
        vehicleCamera = FindObjectOfType<VehicleCamera>();
	}
    
    /// <summary>
    /// Awake runs before OnEnable, so levelmanager is already set when OnEnable uses it.
    /// </summary>
    void Awake() {
        levelmanager = transform.root.GetComponent<LevelManager>();
    }

    void OnEnable() {
        levelmanager.currlevel = this.GetComponent<levelLimoSimulator>();
        start.SetActive(true);
        destination.SetActive(true);

        // Falls back to the TimeManage on the root object if no instance has registered yet.
        if (TimeManage.instance == null)
            TimeManage.instance = transform.root.gameObject.GetComponent<TimeManage>();
        TimeManage.instance.StartTime(TimeTocomplete);
    }

	public void StartPointReached () {
		passengerCount = 0;
		for (int i = 0; i < passengers.Length; i++) {
			passengers[i].transform.position =passengerIntialPosition [i];

		}
		foreach (GameObject passenger in passengers) {

			StartCoroutine(SitInCar(passenger));
		}
		
		
	}

	IEnumerator SitInCar(GameObject passenger){
		// counter grows by 0.01 each frame, so the Lerp reaches the seat within 100 frames. The
		// loop stops early once the passenger is within 1 unit.
		float distance = 1.0f;
		float speed = 0.01f;
		// The passenger gets the Hurdles tag back at the end of OutOfTheCar.
		passenger.tag = "Untagged";
		passenger.GetComponent<Animator> ().SetBool ("CanWalk", true);
		float counter = 0;
		Vector3 initial = passenger.transform.position;	
		while (true) {
			counter = counter + speed;
			passenger.transform.LookAt(startPointCarPosition);
			
			passenger.transform.position = Vector3.Lerp (initial, startPointCarPosition.position, counter);


			if(Vector3.Distance(passenger.transform.position, startPointCarPosition.position) < distance)
			{
				break;
			}
			yield return new WaitForEndOfFrame ();
		}
		passenger.SetActive (false);

        passengerCount++;
		if (passengerCount >= passengers.Length) {
            vehicleCamera.isEndingPoint = false;
            ui_manager.EnableCarControlls();

        }
	}
	public void DestinationReached()
	{
        if (SoundController.instance)
        {
            SoundController.instance.GreetingSound(4);
        }
        TimeManage.instance.StopTime();
        passengerCount = 0;
        
        StartCoroutine(EnableHuman());


		

	}

    
    IEnumerator EnableHuman() {
        // Each passenger starts walking one second after the previous one started, not after that
        // passenger arrives.
        foreach (GameObject passenger in passengers)
        {
            yield return new WaitForSeconds(1f );

            StartCoroutine(OutOfTheCar(passenger));
        }

    }
	IEnumerator OutOfTheCar(GameObject passenger)
	{
		float distance = 1.0f;
		float speed = 0.01f;
		
		
		passenger.GetComponent<Animator>().SetBool("CanWalk", true);

		// Passengers reappear 30 % of the way from the car's end point to their final destination.
		passenger.transform.position = Vector3.Lerp(EndPointCarPosition.position, passengersEndDestination.position,0.3f);
		passenger.SetActive(true);
		Vector3 initial = passenger.transform.position;	
		float counter = 0;
		while (true)
		{
			counter = counter + speed;
			passenger.transform.LookAt(passengersEndDestination);
			
			passenger.transform.position = Vector3.Lerp (initial, passengersEndDestination.position, counter);
			
			
			if(Vector3.Distance(passenger.transform.position, passengersEndDestination.position) < distance)
			{
				break;
			}
			yield return new WaitForEndOfFrame ();
		}
		
		passenger.tag = "Hurdles";
		passengerCount++;
		if (passengerCount >= passengers.Length)
        {
            vehicleCamera.isEndingPoint = false;
            TimeManage.instance.StopTime();
            
            // Career mode shows the completion popup. Free mode hides this level, clears it from
            // the manager and shows the free-mode success panel.
            if(Constants.gameMode == Constants.GameMode.Career)
                ui_manager.DelayPopUpShow("LevelComplete", 0f);
            else {
                this.gameObject.SetActive(false);
                levelmanager.currlevel = null;
                levelmanager.FreeMode.SetActive(true);
                ui_manager.freeModeSuccess.SetActive(true);

            }
        }
	}

}
