/*
 * Flies the ship with 2D physics and owns the static reset flag and shot counter read by the gun,
 * shots and trail. While reset is set, steering, thrust and firing are ignored, and Reset flashes
 * the sprite out and in three times before clearing it. Hitting the Sun also returns the ship to
 * the origin at rest. Holding Jump builds thrust from 2 toward speedMax, and releasing it drops
 * thrust back to 2.
 */
using UnityEngine;

public class Spaceship : MonoBehaviour {
	
	public float turn = 1f;
	
	public float turnAcell = 0.25f;
	
	public float turnMax = 4;
	
	public float speed = 2;
	
	public float speedAccel = 0.01f;
	public float speedMax = 4;
	private float speedStart;
	private float speedUp;
	
	private float alphaFade = 1f;
	private float fadeSpeed = 0.1f;
	
	public static bool reset;
	
	private int flash;
	
	private tk2dSprite sprite;
	
	public static int shotCount;
	public static int shotMax = 4;
	
	// Use this for initialization
	void Start () {
		reset = true;
		shotCount = 0;
		
		speedStart = speedAccel;
		speedUp = speedAccel * 2;
		
		sprite = GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// With the defaults, turn climbs 1, 1.25 and so on up to 4, then alternates between 4.25
		// and 4 while a direction is held. Releasing the stick sets it back to 1, but during reset
		// it keeps growing.
		if(Input.GetAxis("Horizontal") == 0 && reset == false)
		{
			turn = 1f;
		}
		else if(turn <= turnMax)
		{
			turn += turnAcell;
		}
		else
		{
			turn = turnMax;
		}
		
		if(Input.GetAxis("Horizontal") < 0 && reset == false)
		{
			transform.Rotate(0f, 0f, turn);
		}
		
		if(Input.GetAxis("Horizontal") > 0 && reset == false)
		{
			transform.Rotate(0f, 0f, -turn);
		}
		
		// speedUp is twice speedStart, so with 0.01 thrust ramps from 2 to 3 in about 100 frames
		// and from 3 to 4 in about 50.
		if(speed > 3)
		{
			speedAccel = speedUp;
		}
		else
		{
			speedAccel = speedStart;
		}
		
		// Firing gives a small backward kick, under the same conditions the gun uses to allow a
		// shot.
		if(Input.GetButtonDown("Attack") && reset == false && shotCount < shotMax)
		{
			rigidbody2D.AddRelativeForce(-Vector2.up * speedMax);
		}
		
		if(Input.GetButtonDown("Jump") && reset == false)
		{
			rigidbody2D.AddRelativeForce(Vector2.up * speedMax);
		}

		if(Input.GetButton("Jump") && reset == false)
		{
			// Started once, not every frame, so the engine sound plays on past its start.
			if(!audio.isPlaying)
			{
				audio.Play();
			}
			if(speed < speedMax)
			{
				speed += speedAccel;
			}
			else
			{
				speed = speedMax;
			}
			rigidbody2D.AddRelativeForce(Vector2.up * speed);
		}
		else
		{
			speed = 2;
			audio.Stop();
		}
		
		if(rigidbody2D.velocity.y > 10)
		{
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 10);
		}
		
		Reset();
		sprite.color = new Color (1f, 1f, 1f, alphaFade);
	}
	
	/// <summary>
	/// Each of the six phases moves alpha by fadeSpeed per frame, so with 0.1 the whole flash takes
	/// roughly sixty frames.
	/// </summary>
	private void Reset()
	{
		if(reset == true)
		{
			if(flash == 0)
			{
				if(alphaFade > 0f)
				{
					alphaFade -= fadeSpeed;
				}
				else
				{
					flash += 1;
				}
			}
			
			if(flash == 1)
			{
				if(alphaFade < 1f)
				{
					alphaFade += fadeSpeed;
				}
				else
				{
					flash += 1;
				}
			}
			
			if(flash == 2)
			{
				if(alphaFade > 0f)
				{
					alphaFade -= fadeSpeed;
				}
				else
				{
					flash += 1;
				}
			}
			
			if(flash == 3)
			{
				if(alphaFade < 1f)
				{
					alphaFade += fadeSpeed;
				}
				else
				{
					flash += 1;
				}
			}
			
			if(flash == 4)
			{
				if(alphaFade > 0f)
				{
					alphaFade -= fadeSpeed;
				}
				else
				{
					flash += 1;
				}
			}
			
			if(flash == 5)
			{
				if(alphaFade < 1f)
				{
					alphaFade += fadeSpeed;
				}
				else
				{
					reset = false;
					flash = 0;
				}
			}
		}
		else
		{
			collider2D.enabled = true;
		}
	}
	
	private void OnCollisionEnter2D (Collision2D other)
	{
		if(other.gameObject.tag == "Sun")
		{
			reset = true;
			transform.position = Vector2.zero;
			transform.rotation = Quaternion.identity;
			rigidbody2D.velocity = Vector2.zero;
			rigidbody2D.angularVelocity = 0f;
		}

		if(other.gameObject.tag == "Asteroid")
		{
			reset = true;
		}
	}
}
