using UnityEngine;

/// <summary>
/// Keeps this object on a circle of radius around center, orbiting at rotationSpeed degrees per
/// second about axis.
/// </summary>
public class CamRotation : MonoBehaviour {

    private GameObject cube;
    public Transform center;			// center of the circle around which the object is moved
    public Vector3 desiredPosition;
    public Vector3 axis = Vector3.up;	// around which the object orbits
    public float radius = 2.0f;
    public float radiusSpeed = 0.5f;	// speed at which the objet moves closer to its desired radis distance
    public float rotationSpeed = 80.0f; // speed of the object

    // Use this for initialization
    void Start () {
        // center must be assigned in the Inspector; reading its GameObject here fails if it is
        // not.
        cube = center.gameObject;
        center = cube.transform;
        // Moves the object to the desired radius away from the center
        transform.position = (transform.position - center.position).normalized * radius + center.position;
    }
	
	// Update is called once per frame
	void Update () {

        // Rotates the object around the axis
        transform.RotateAround(center.position, axis, rotationSpeed * Time.deltaTime);
        
        // Pulls back onto the radius each frame; MoveTowards limits the correction to radiusSpeed
        // units per second, so a radius change eases in.
        desiredPosition = (transform.position - center.position).normalized * radius + center.position;
        transform.position = Vector3.MoveTowards(transform.position, desiredPosition, Time.deltaTime * radiusSpeed);

    }
}
