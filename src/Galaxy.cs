using UnityEngine;

public class Galaxy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision other){
	
		if(other.gameObject.tag == "Player"){
			// Any Player touch loads scene index 1 from the build settings.
			Application.LoadLevel(1);
		}
		
	}
}
