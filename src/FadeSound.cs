using UnityEngine;

public class FadeSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// --Adjust Volume	
		if(audio.volume < 1){
			// Per frame, so rising from 0 to full volume takes 500 frames.
			audio.volume += 0.002f;
		}
		
		
	}
}
