/*
 * Spins this object around Y each frame: a moving first touch turns it by the finger's horizontal
 * drag, otherwise it turns slowly on its own.
 */
using UnityEngine;

public class CharacterRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	public Transform target;
    public float speed = 2f;	
	// Update is called once per frame
	void Update () {
        if ( Input.touchCount > 0 ){
             if ( Input.GetTouch( 0 ).phase == TouchPhase.Moved ){
                 transform.Rotate( new Vector3( 0, -1 * Input.GetTouch( 0 ).deltaPosition.x * speed * 0.8f * Time.deltaTime, 0 ) );                 
                 // Returning here skips the idle spin, so drag and idle rotation never add up in
                 // the same frame.
                 return;
             } 
        }
        
        transform.Rotate(new Vector3(0, -1 * speed * 0.1f * Time.deltaTime, 0));
	}
}
