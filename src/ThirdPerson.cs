/*
 * Follows Player.thirdPerson every frame. With camera set, it enables the matching camera and
 * disables the other. Without it, the object's renderer is shown only in third-person mode.
 */
using UnityEngine;

public class ThirdPerson : MonoBehaviour {
	
	public bool camera;
	
	public Camera thirdPersonCam;
	public Camera firstPersonCam;
	
	// Use this for initialization
	void Start () {
		if(camera == true)
		{
			if(Player.thirdPerson == true)
			{
				firstPersonCam.enabled = false;
				
				thirdPersonCam.enabled = true;
			}
			else
			{
				firstPersonCam.enabled = true;
				
				thirdPersonCam.enabled = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(camera == true)
		{
			if(Player.thirdPerson == true)
			{
				firstPersonCam.enabled = false;
				
				thirdPersonCam.enabled = true;
			}
			else
			{
				firstPersonCam.enabled = true;
				
				thirdPersonCam.enabled = false;
			}
		}
		else
		{
			if(Player.thirdPerson == false)
			{
				renderer.enabled = false;
			}
			else
			{
				renderer.enabled = true;
			}
		}
	}
}
