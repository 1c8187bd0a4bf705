/*
 * Shows a tk2d sprite that plays its animation and sound once, on the first frame after Fade.start
 * turns true. Five seconds after Start it fades alpha by fadeSpeed each frame, and it sets the
 * static done flag once alpha is at or below 0.1.
 */
using UnityEngine;
using System.Collections;

public class Company : MonoBehaviour {
	
	private tk2dSprite sprite;
	private tk2dSpriteAnimator anim;

	private bool played;
	private bool fade;

	public static bool done;
	
	private float alphaFade = 1f;
	public float fadeSpeed = 0.02f;
	
	// Use this for initialization
	void Start ()
	{
		sprite = GetComponent<tk2dSprite>();
		anim = GetComponent<tk2dSpriteAnimator>();
		StartCoroutine("Title");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Fade.start && !played)
		{
			anim.Play();
			audio.Play();
			played = true;
		}
		
		if(fade && alphaFade > 0)
		{
			alphaFade -= fadeSpeed;
		}
		
		if(alphaFade <= 0.1f)
		{
			done = true;
		}

		sprite.color = new Color (1f, 1f, 1f, alphaFade);
	}
	
	IEnumerator Title ()
	{
		yield return new WaitForSeconds(5);
		fade = true;
	}
}
