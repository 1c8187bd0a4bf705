using UnityEngine;
using System.Collections;

public class Ship : MonoBehaviour {

	private tk2dSprite sprite;
	private float alphaFade = 0;
	private float fadeSpeed = 0.05f;
	public static bool go;	
	private bool blastoff;
	private bool launch;
	private Vector3 move;
	
	// Use this for initialization
	void Start () {
	
		//--Position
		move = transform.localPosition;
	
		//--Get Sprite
		sprite = GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		
		//--Position
		transform.localPosition = move;
		
		//--Start Launch Anim
		if(!blastoff && CutScene.spin){
			StartCoroutine("Launch");
		}
		
		//--Fade in Ship
		if(alphaFade < 1 && blastoff){
			alphaFade += fadeSpeed;
		}
		
		//--Launch
		if(launch){
			move.y += 0.01f;
		}
		
		//--Set Alpha
		sprite.color = new Color(1,1,1,alphaFade);
		
	}

	//--Launch Animation	
	private IEnumerator Launch(){
		
		//--Wait before ignition
		yield return new WaitForSeconds(10);
		
		//--Jet engine fires, fire appears
		blastoff = true;
		
		yield return new WaitForSeconds(1);
		
		// Launch is started every frame until blastoff is set, so several copies reach here; only
		// the first detaches and plays sound.
		if(!launch){
			//--Starts engine sound
			audio.Play();
			//--Launches ship out of frame
			transform.parent = null;
			// Once unparented, localPosition is the world position; re-reading it stops Update
			// from snapping the ship back.
			move = transform.localPosition;
			
			launch = true;
		}
		
		//--Jet engine fire, thrust moves trail
		go = true;
		
	}//--Close Launch
	
}
