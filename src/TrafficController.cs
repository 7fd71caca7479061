/*
 * Trigger on a traffic vehicle that pauses the parent's hoMove while the player or another traffic
 * vehicle is inside it. blockers counts the objects inside, so overlapping ones keep it paused
 * until every one has left.
 */
using UnityEngine;

public class TrafficController : MonoBehaviour {

	public hoMove ho_move;
	private SoundController soundController;
	int blockers;
	void Start () {
		soundController = FindObjectOfType<SoundController> ();
		ho_move = gameObject.transform.parent.GetComponent <hoMove>();

	}
	
	void OnTriggerEnter(Collider coll) {
		if (coll.gameObject.tag.Equals ("Player") || coll.gameObject.tag.Equals("TrafficVehicle")) {
			print (" Traffic enter Collider with  Player");
			soundController.TrafficSound ();
			blockers++;
			// Cancels a pending resume so a newcomer within the two seconds keeps the vehicle
			// stopped.
			CancelInvoke ("Delay");
		   ho_move.Pause ();

		}

		print (" Traffic enter Collider with ....");
	}

	void OnTriggerExit(Collider coll){
		if (coll.gameObject.tag.Equals ("Player") || coll.gameObject.tag.Equals("TrafficVehicle")) {
			print (" Traffic exit collision with Player");
 
			// Movement resumes two seconds after the last blocker leaves, unless another enters
			// first.
			if (--blockers == 0)
				Invoke ("Delay", 2);
		}
	}


	void Delay(){
		ho_move.Resume ();

	}

}
