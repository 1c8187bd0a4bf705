/*
 * Tilts the camera with the right stick, with limits that test the x part of the local rotation
 * quaternion rather than an angle. It snaps pitch to 90 degrees on Reset or on every frame that
 * Player.thirdPerson is set, and keeps a shoulder-bob counter while moving.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour {
	
	private Quaternion move;
	
	public float accel = 1;
	
	public float maxSpeed = 4;
	
	public float maxLookUp = 270;
	public float maxLookDown = 80;
	
	private float shoulders;
	public float shoulderBop = 0.5f;
	
	private bool step;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit;
       	if(Physics.Raycast(transform.position, Vector3.forward, out hit))
		{
        	float distanceForward = hit.distance;
		}
		
		if(Input.GetAxis("RVertical") > 0)
		{
			if(transform.localRotation.x < 0.99f)
			{
				transform.Rotate(Vector3.right * accel * Input.GetAxis("RVertical"));
			}
		}
		
		if(Input.GetAxis("RVertical") < 0)
		{
			if(transform.localRotation.x > 0.1f)
			{
				transform.Rotate(-Vector3.right * accel * -Input.GetAxis("RVertical"));
			}
		}
		
		if(Input.GetButtonDown("Reset") || Player.thirdPerson == true)
		{
			transform.localEulerAngles = new Vector3(90, transform.localEulerAngles.y, transform.localEulerAngles.z);
		}
		
		// With shoulderBop 0.5, shoulders climbs from 0 to 2.5 and then cycles 2.0, 1.5, 2.0, 2.5.
		// This is because step flips only when the counter is strictly past 2.
		if(Input.GetAxis("Vertical") != 0)
		{
			if(step == true && shoulders > 2)
			{
				step = false;
			}
			
			if(step == false && shoulders < 2)
			{
				step = true;
			}
			
			if(step == true)
			{
				shoulders += shoulderBop;
			}
			else
			{
				shoulders -= shoulderBop;
			}
		}
		else
		{
			shoulders = 0;
		}
	}
}
