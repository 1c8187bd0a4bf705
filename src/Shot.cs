/*
 * Fades a fired beam out and destroys it, freeing its slot in Spaceship.shotCount. Fading starts
 * two seconds after spawn, or at once and at twice the speed on hitting a Player, Asteroid or Sun.
 * With the default 0.1, alpha reaches zero in about ten frames, or about five after a hit.
 */
using UnityEngine;
using System.Collections;

public class Shot : MonoBehaviour {
	
	private tk2dSprite sprite;
	
	private float alphaFade = 1f;
	public float fadeSpeed = 0.1f;
	private bool fade;
	
	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dSprite>();
		
		StartCoroutine("Destroy");
	}
	
	// Update is called once per frame
	void Update () {
		if(fade == true)
		{
			alphaFade -= fadeSpeed;
		}
		if(alphaFade <= 0)
		{
			Spaceship.shotCount -= 1;
			Destroy(gameObject);
		}
		
		transform.up = rigidbody2D.velocity;
		
		sprite.color = new Color(1f, 1f, 1f, alphaFade);
	}
	
	private void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag == "Player")
		{
			fade = true;
			fadeSpeed *= 2;
		}
		
		if(other.gameObject.tag == "Asteroid")
		{
			fade = true;
			fadeSpeed *= 2;
		}
		
		if(other.gameObject.tag == "Sun")
		{
			fade = true;
			fadeSpeed *= 2;
		}
	}
	
	IEnumerator Destroy()
	{
		yield return new WaitForSeconds(2);
		fade = true;
	}
}
