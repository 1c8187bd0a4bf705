using UnityEngine;

/// <summary>
/// The trail is hidden during respawn, and longer while thrusting (0.2s) than while coasting
/// (0.05s).
/// </summary>
public class Thrust : MonoBehaviour {
	
	private TrailRenderer trail;
	
	// Use this for initialization
	void Start () {
		trail = GetComponent<TrailRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Spaceship.reset == true)
		{
			trail.enabled = false;
		}
		else
		{
			trail.enabled = true;
			
			if(Input.GetButton("Jump"))
			{
				trail.time = 0.2f;
			}
			else
			{
				trail.time = 0.05f;
			}
		}
	}
}
