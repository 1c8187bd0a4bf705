using UnityEngine;

public class Thruster : MonoBehaviour {

	private TrailRenderer trail;
	
	// Use this for initialization
	void Start () {
	
		//--Get Trail
		trail = GetComponent<TrailRenderer>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
		//--Turn Trail on
		if(Ship.go){
			// Never turned off here, so once Ship.go is set the trail stays on.
			trail.enabled = true;
		}	
		
		
	}
}
