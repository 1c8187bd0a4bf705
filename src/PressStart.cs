using UnityEngine;

[AddComponentMenu("Scripts/UI/PressStart")]
public class PressStart : MonoBehaviour {

	private tk2dTextMesh text;
	//--Variables for fade
	private float alphaFade = 0;
	public float fadeSpeed = 0.01f;
	//--Variables for pulse
	private float size = 1;
	private float sizeSpeed = 0.0005f;
	/// <summary>
	/// Size 1 flips this on the first frame, so the text grows first.
	/// </summary>
	private bool pulse = false; 
	
	// Use this for initialization
	void Start () {
		
		//--Gets TextMesh
		text = GetComponent<tk2dTextMesh>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		//--If Title is done, Fade in...
		if(Title.done && alphaFade < 1){
			alphaFade += fadeSpeed;
		}
		
		//--If CutScene is playing, fade out
		if(CutScene.play && alphaFade > 0){
			// Steps of 0.5 clear full alpha in two frames, outweighing any fade-in in the same
			// frame.
			alphaFade -= 0.5f;
		}
		
		//--Pulse Size of text
		if(pulse){
			//--Pulse Up
			if(size < 1.1f){
				size += sizeSpeed;
			}else{
				pulse = false;
			}
		}else{
			//--Pulse Down
			if(size > 1.05f){
				size -= sizeSpeed;
			}else{
				pulse = true;
			}
		}
		
		//--Scale Text Object with Size
		transform.localScale = new Vector3(size,size,size);
		
		text.color = new Color(1,1,1,alphaFade);	
	
	}
	
}
