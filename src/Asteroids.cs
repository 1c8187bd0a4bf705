/*
 * Reacts when an asteroid is hit by an object tagged Sun or Shot: it plays its sound, hides itself
 * and disables its collider at once, and a large rock leaves four medium rocks at its own position
 * and rotation while a medium rock leaves four small ones. A rock with neither flag set spawns
 * nothing.
 */
using UnityEngine;

public class Asteroids : MonoBehaviour {
	
	public bool large;
	public bool medium;
	public bool small;
	
	public Rigidbody2D mediumRock;
	public Rigidbody2D smallRock;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag == "Sun")
		{
			audio.Play();
			renderer.enabled = false;
			collider2D.enabled = false;
			
			// Destruction waits for the clip length so the sound can finish. Hiding the renderer
			// and collider first keeps the rock from being seen or struck again in the meantime.
			Destroy(gameObject, audio.clip.length);
			
			if(large == true)
			{
				Instantiate(mediumRock, transform.position, transform.rotation);
				Instantiate(mediumRock, transform.position, transform.rotation);
				Instantiate(mediumRock, transform.position, transform.rotation);
				Instantiate(mediumRock, transform.position, transform.rotation);
			}
			
			if(medium == true)
			{
				Instantiate(smallRock, transform.position, transform.rotation);
				Instantiate(smallRock, transform.position, transform.rotation);
				Instantiate(smallRock, transform.position, transform.rotation);
				Instantiate(smallRock, transform.position, transform.rotation);
			}
		}
		
		if(other.gameObject.tag == "Shot")
		{
			audio.Play();
			renderer.enabled = false;
			collider2D.enabled = false;
			
			Destroy(gameObject, audio.clip.length);
			
			if(large == true)
			{
				Instantiate(mediumRock, transform.position, transform.rotation);
				Instantiate(mediumRock, transform.position, transform.rotation);
				Instantiate(mediumRock, transform.position, transform.rotation);
				Instantiate(mediumRock, transform.position, transform.rotation);
			}
			
			if(medium == true)
			{
				Instantiate(smallRock, transform.position, transform.rotation);
				Instantiate(smallRock, transform.position, transform.rotation);
				Instantiate(smallRock, transform.position, transform.rotation);
				Instantiate(smallRock, transform.position, transform.rotation);
			}
		}
	}
}
