using UnityEngine;
using System.Collections;

/// <summary>
/// The sword's collider is live only from 0.1s to 0.4s after an attack press; a container object is
/// the reverse.
/// </summary>
public class Sword : MonoBehaviour {
	
	public bool container;
	
	// Use this for initialization
	void Start () {
		
		if(container == true)
		{
			collider.enabled = true;
		}
		else
		{
			collider.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetButtonDown("Attack"))
		{
			// A new press restarts the timing, so an earlier press cannot cut its window short.
			StopCoroutine("Attack");
			StartCoroutine("Attack");
		}
	}
	
	IEnumerator Attack()
	{
		yield return new WaitForSeconds(0.1f);
		if(container == true)
		{
			collider.enabled = false;
		}
		else
		{
			collider.enabled = true;
		}
		
		yield return new WaitForSeconds(0.3f);
		if(container == true)
		{
			collider.enabled = true;
		}
		else
		{
			collider.enabled = false;
		}
	}
}
