/*
 * Pulls this object's Rigidbody toward a target every frame, with an acceleration that falls off
 * with the square of the distance.
 */
using UnityEngine;

public class AttractScript : MonoBehaviour 
{
	public Transform attractedTo;
	Rigidbody rb;
	public float strengthOfAttraction = 1.0f;
	float nullzone = 0.2f;
	
	void Start(){
		rb = GetComponent<Rigidbody>();
	}
	// Update is called once per frame
	void Update () 
	{
		Vector3 direction = attractedTo.transform.position - transform.position;
		float sqrDistance = direction.sqrMagnitude;
		
		// Squared distance is compared, so the 0.2 cutoff means about 0.45 units; closer than
		// that, no pull is applied, so 1/sqrDistance never gets huge.
		if(sqrDistance > nullzone){
		// Example: a target 2 units away gives sqrDistance 4, so the acceleration is
		// strengthOfAttraction/4 along the unit direction.
		rb.AddForce(strengthOfAttraction * (direction.normalized/sqrDistance), ForceMode.Acceleration);
		}
	}
}
