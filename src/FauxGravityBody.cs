using UnityEngine;

public class FauxGravityBody : MonoBehaviour {

	public FauxGravityPlanet attract;
	public Transform myTransform;
	
	// Use this for initialization
	void Start () {
		
		//--Sets rigidbody constraints and no gravity
		rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		// World gravity is off and rotation frozen; the planet supplies both the pull and the
		// orientation.
		rigidbody.useGravity = false;
		
		//--Gets transform
		myTransform = transform;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		//--Attract body
		attract.Attract(myTransform);
		
	}
}
