/*
 * Moves a rigidbody player in one of two modes, toggled by Switch through the static thirdPerson
 * flag that the camera scripts read. Third-person mode faces the stick direction and pushes
 * forward. First-person mode pushes along local axes in proportion to the stick, turns with the
 * right stick and raises force and speed cap while running. A downward ray sets the static
 * isGrounded flag and allows one jump until the next collision.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	
	private Vector3 move;
	
	public float accel = 10f;
	public float runSpeed = 20f;
	public float runMax = 20f;
	private float acceleration;
	public float maxSpeed = 5f;
	private float maximumVelocity;
	private float runAccel;
	private float funMax;
	public float jumpSpeed = 500f;
	
	private bool jumped;
	public static bool isGrounded;
	public float cameraSpeed = 2f;
	
	public static bool thirdPerson;
	
	private Vector3 direction;
	private Quaternion rotation;
	
	public float hopSpeed = 20;
	
	// Use this for initialization
	void Start () {
		// Walking values are saved here because running overwrites accel and maxSpeed; each
		// non-running first-person frame restores them.
		acceleration = accel;
		maximumVelocity = maxSpeed;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetButtonDown("Switch"))
		{
			if(thirdPerson == true)
			{
				thirdPerson = false;
			}
			else
			{
				thirdPerson = true;
			}
		}
		
		if(thirdPerson == true)
		{
			if(Input.GetAxis ("Horizontal") != 0 || Input.GetAxis ("Vertical") != 0)
			{
				rigidbody.AddRelativeForce(Vector3.forward * accel);
				direction = new Vector3(Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
				rotation = Quaternion.LookRotation(direction, Vector3.up);
				transform.rotation = rotation;
			}
		}
		else
		{
		
			if(Input.GetAxis("Vertical") > 0.7f && Input.GetButton("Run") == true)
			{
				accel = runSpeed;
				maxSpeed = runMax;
			}
			else
			{
				accel = acceleration;
				maxSpeed = maximumVelocity;
			}
			if(Input.GetAxis("Vertical") > 0)
			{
				rigidbody.AddRelativeForce(Vector3.forward * accel * Input.GetAxis("Vertical"));
			}
			if(Input.GetAxis("Vertical") < 0)
			{
				rigidbody.AddRelativeForce(-Vector3.forward * accel * -Input.GetAxis("Vertical"));
			}
			
			if(Input.GetAxis("Horizontal") > 0)
			{
				rigidbody.AddRelativeForce(-Vector3.left * accel * Input.GetAxis("Horizontal"));
			}
			if(Input.GetAxis("Horizontal") < 0)
			{
				rigidbody.AddRelativeForce(Vector3.left * accel * -Input.GetAxis("Horizontal"));
			}
			
			if(Input.GetAxis("RHorizontal") > 0)
			{
				transform.Rotate(Vector3.up * cameraSpeed * Input.GetAxis("RHorizontal"));
			}
			if(Input.GetAxis("RHorizontal") < 0)
			{
				transform.Rotate(-Vector3.up * cameraSpeed * -Input.GetAxis("RHorizontal"));
			}
		}
		
		RaycastHit hit;
       	if(Physics.Raycast(transform.position, -transform.up, out hit, 100f))
		{
        	float distanceDown = hit.distance;
			// Grounding and jumping change only when the ray hits within 2 units; higher up,
			// isGrounded keeps its last value.
			if(distanceDown < 2)
			{
				if(jumped == false)
				{
					isGrounded = true;
				}
				else
				{
					isGrounded = false;
				}
				
				if(Input.GetButtonDown("Jump") && jumped == false)
				{
					jumped = true;
					rigidbody.AddRelativeForce(Vector3.up * jumpSpeed);
				}
			}
		}
		
		// World x and z are clamped separately, so with maxSpeed 5 a diagonal can reach about
		// 7.07; y stays free for jumps and falls.
		move = rigidbody.velocity;
		if(move.x > maxSpeed)
		{
			move.x = maxSpeed;
		}
		if(move.x < -maxSpeed)
		{
			move.x = -maxSpeed;
		}
		if(move.z > maxSpeed)
		{
			move.z = maxSpeed;
		}
		if(move.z < -maxSpeed)
		{
			move.z = -maxSpeed;
		}
		rigidbody.velocity = move;
	}
	
	private void OnCollisionEnter(Collision other)
	{
		jumped = false;
	}
	
	/// <summary>
	/// While touching something with the vertical axis held, a small upward push gives a hop during
	/// walking.
	/// </summary>
	private void OnCollisionStay()
	{
		if(Input.GetAxis("Vertical") != 0)
		{
			rigidbody.AddRelativeForce(Vector3.up * hopSpeed);
		}
	}
}
