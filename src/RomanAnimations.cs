/*
 * Plays legacy animations from input and Player.isGrounded. Start places slashes on layer 3 above
 * jump, hit and protect on 2, shield on 1 and locomotion on 0. It also limits the slash and
 * protect clips to the upper-body joint and the shield clip to its own joint, so the legs keep
 * their own clip underneath. Update picks idle, walk or run from the vertical axis, alternates two
 * slashes, holds the shield while pressed and plays jump while airborne.
 */
using UnityEngine;
using System.Collections;

public class RomanAnimations : MonoBehaviour {
	
	private int attack;
	private bool attackDown;
	
	// Use this for initialization
	void Start () {
		
		animation["idle"].layer = 0;
		animation["walk"].layer = 0;
		animation["run"].layer = 0;
		animation["slash01"].layer = 3;
		animation["slash02"].layer = 3;
		animation["slash03"].layer = 3;
		animation["jump"].layer = 2;
		animation["hit"].layer = 2;
		animation["shield"].layer = 1;
		animation["protect"].layer = 2;
			
		Transform upperBody = transform.Find("joint5/joint6");
		Transform shield = transform.Find("joint5/joint6/joint12");
		
		animation["slash01"].AddMixingTransform(upperBody);
		animation["slash02"].AddMixingTransform(upperBody);
		animation["slash03"].AddMixingTransform(upperBody);
		animation["shield"].AddMixingTransform(shield);
		animation["protect"].AddMixingTransform(upperBody);
		
		animation.Stop();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetAxis("Vertical") == 0)
		{
			animation.CrossFade("idle");
		}
		
		if(Input.GetAxis ("Vertical") > 0 && Player.isGrounded == true)
		{
			if(Input.GetButton("Run") && Input.GetAxis("Vertical") > 0.7f)
			{
				animation["run"].speed = 2.0f * Input.GetAxis ("Vertical");
				animation.Play("run");
			}
			else
			{
				animation["walk"].speed = 1.5f * Input.GetAxis ("Vertical");
				animation.CrossFade("walk");
			}
		}
		
		if(Input.GetAxis("Vertical") < 0 && Player.isGrounded == true)
		{
			animation["walk"].speed = -1.5f;
			animation.CrossFade("walk");
		}
		
		if(Input.GetButtonDown ("Attack"))
		{
			audio.Play();
			// A press with attack 0 plays slash01 and sets attack to 1. Another press within
			// Combo's 0.5 seconds plays slash02 and returns attack to 0. Because the first block
			// sets attackDown, the second cannot also fire on that same press.
			if(attack == 0 && attackDown == false)
			{
				animation["slash01"].speed = 0.8f;
				animation.Play("slash01");
				attack += 1;
				attackDown = true;
				// One timer per first slash: the second must come within its 0.5 seconds.
				StopCoroutine("Combo");
				StartCoroutine("Combo");
			}
			
			if(attack == 1 && attackDown == false)
			{
				animation["slash02"].speed = 0.8f;
				animation.Play("slash02");
				
				attack -= 1;
				attackDown = true;
			}
		}
		
		if(Input.GetButtonUp("Attack"))
		{
			attackDown = false;
		}
		
		if(Input.GetButton("Shield"))
		{
			animation.Play("shield");
		}
		
		if(Input.GetButtonUp("Shield"))
		{
			animation.Stop("shield");
		}
		
		if(Input.GetButtonDown("Jump") || Player.isGrounded == false)
		{
			animation.Play("jump");
		}
		
		if(Player.isGrounded == true)
		{
			animation.Stop("jump");
		}
	}
	
	IEnumerator Combo()
	{
		yield return new WaitForSeconds(0.5f);
		attack = 0;
	}
}
