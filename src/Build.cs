using UnityEngine;

public class Build : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// CutScene.play is static, so this removes the object as soon as any cutscene plays.
		if(CutScene.play == true)
		{
			Destroy(gameObject);
		}
	}
}
