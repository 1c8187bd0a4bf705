using UnityEngine;

public class Selector : MonoBehaviour {

	private tk2dSprite sprite;
	private float alphaFade = 0;
	private float speed = 0.05f;
	public bool locked;
	private float size = 1;
	private bool pulse;
	public float landDistance = 1.5f;
	public Transform target;

	// Use this for initialization
	void Start () {
		
		//--Gets sprite
		sprite = GetComponent<tk2dSprite>();
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Vector2 drops z, so only the x-y distance counts against landDistance.
		float distance = Vector2.Distance(transform.position, target.position);
	
		//--If near, fade in, else fade out
		if(distance < landDistance){
			
			//--Fade in
			if(alphaFade < 1){
				alphaFade += speed;
			}
			
			//--Pulse the size rselector
			if(!pulse){
				// Pulses between 1 and 1.05 while near; out of range the size holds where it
				// stopped.
				if(size < 1.05f){
					size += 0.005f;
				}else{
					pulse = true;
				}
			}else{
				if(size > 1){
					size -= 0.005f;
				}else{
					pulse = false;
				}
			}
			
			//--When unlocked, select
			if(!locked && Input.GetButtonDown("Start")){
				// Loads scene index 2 only while in range and unlocked.
				Application.LoadLevel(2);
			}
			
		}else{
			
			//--Fade out
			if(alphaFade > 0){
				alphaFade -= speed;
			}	
			
		}
		
		//--Scale
		transform.localScale = new Vector2(size,size);
		//--Set rotation to zero
		transform.rotation = Quaternion.identity;
		
		//--Set sprite alpha fade
		sprite.color = new Color(1,1,1,alphaFade);
	}
}
