using UnityEngine;

[AddComponentMenu("Scripts/UI/Title")]
public class Title : MonoBehaviour {

	private tk2dSprite sprite;
	private float alphaFade = 0;
	public static bool done;
	public float fadeSpeed = 0.01f;
	
	// Use this for initialization
	void Start () {
		// --Gets sprite
		sprite = GetComponent<tk2dSprite>();
	}
	
	void Update () {
		
		//--Fades in once the company logo is done
		if(Company.done && alphaFade < 1){
			alphaFade += fadeSpeed;
		}
		
		//--Sets done
		if(alphaFade >= 1){
			// Never reset here, so it stays true through the fade-out below.
			done = true;
		}
		
		//--Fades out
		if(CutScene.play && alphaFade > 0){
			// 0.5 per frame clears full alpha in two frames.
			alphaFade -= 0.5f;
		}

		sprite.color = new Color(1,1,1,alphaFade);
		
	}
}
