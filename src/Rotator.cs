/*
 * Spins the object around z by rotate degrees per frame, starting from a random angle. With
 * asteroid set, the rate becomes random between 0.1 and 0.5. One small rock is also parented 2.5
 * to 3 local units out on -x, so it circles with the spin.
 */
using UnityEngine;

public class Rotator : MonoBehaviour {
	
	private int randomRock;
	public float rotate = 0.5f;
	
	private Vector2 pos;
	
	public Rigidbody2D largeRock;
	public Rigidbody2D mediumRock;
	public Rigidbody2D smallRock;
	
	public bool asteroid;
	
	// Use this for initialization
	void Start () {
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Random.Range(0, 360));
		if(asteroid == true)
		{
			rotate = Random.Range(0.5f, 0.1f);
			Rigidbody2D smallR = Instantiate(smallRock, transform.position, transform.rotation) as Rigidbody2D;
			smallR.transform.parent = transform;
			smallR.transform.localPosition = new Vector2(Random.Range(-2.5f, -3f), 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (0f, 0f, rotate);
	}
}
