/*
 * Fades a black sprite from opaque to clear by one fadeSpeed step per frame, then sets the shared
 * static start flag.
 */
using UnityEngine;

[AddComponentMenu("Scripts/UI/Fade")]

public class Fade : MonoBehaviour {

	private tk2dSprite sprite;
	public static bool start;
	private float alphaFade = 1;
	public float fadeSpeed = 0.02f;
	
	// Use this for initialization
	void Start () {
		// --Gets sprite
		sprite = GetComponent<tk2dSprite>();
	}
	
	void Update () {
	
		// --Fade Alpha
		if(alphaFade > 0){
			alphaFade -= fadeSpeed;
		}else{
			// With the default 0.02 step, this is reached after about 50 frames.
			start = true;
		}
		
		sprite.color = new Color(0,0,0,alphaFade);
	}
	
}
