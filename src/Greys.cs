/*
 * Drives an enemy that chases the player from afar and flees when close. Beyond playerDistance it
 * turns toward the player. Within it, it turns away, pushes forward and hops while touching
 * anything. One Sword hit removes all 100 health, after which it hides, stops colliding and is
 * destroyed once its clip length has passed.
 */
using UnityEngine;

public class Greys : MonoBehaviour {
	
	public Transform player;
	
	private bool running;
	
	private Quaternion targetRotation;
	
	private float playerDistance = 10f;
	
	private float hopSpeed = 20;
	
	private float health = 100f;
	
	private float speed = 5;
	
	private Transform to;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Distance is measured in 3D, as the planet's ground runs along every axis.
		float distance = Vector3.Distance(transform.position, player.position);
		if(distance < playerDistance)
		{
			running = true;
		}
		else
		{
			running = false;
			targetRotation = Quaternion.LookRotation(player.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);
		}
		
		// Between one and two times playerDistance the enemy only turns. With the default 10, at
		// distance 15 it faces the player but adds no force, and at 25 it also pushes toward it.
		if(distance > playerDistance * 2)
		{
			rigidbody.AddRelativeForce(Vector3.forward * 3);
			targetRotation = Quaternion.LookRotation(player.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);
		}
		
		if(running == true)
		{
			rigidbody.AddRelativeForce(Vector3.forward * 3);
			targetRotation = Quaternion.LookRotation(transform.position - player.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);
		}
	
		if(health <= 0)
		{
			renderer.enabled = false;
			collider.enabled = false;
			Destroy(gameObject, audio.clip.length);
		}
	}
	
	private void OnCollisionEnter(Collision other)
	{
		print (other.gameObject.tag);
		if(other.gameObject.tag == "Sword")
		{
			audio.Play();
			health -= 100;
		}
	}
	
	private void OnCollisionStay()
	{
		if(running == true)
		{
			rigidbody.AddRelativeForce(Vector3.up * hopSpeed);
		}
	}
}
