using UnityEngine;

/// <summary>
/// Fires a beam only while the ship is not respawning and fewer than shotMax shots exist.
/// </summary>
public class Gun : MonoBehaviour {
	
	public Rigidbody2D beam;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetButtonDown("Attack") && Spaceship.reset == false && Spaceship.shotCount < Spaceship.shotMax)
		{
			audio.Play();
			
			// Counted here; Shot decrements it when the beam fades out, which frees the slot.
			Spaceship.shotCount += 1;
			
			Rigidbody2D go = Instantiate(beam, transform.position, transform.rotation) as Rigidbody2D;
			// The beam moves along the gun's local up at 10 units per second.
			go.velocity = transform.TransformDirection(Vector3.up * 10);
		}
	}
}
