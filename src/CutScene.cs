using UnityEngine;
using System.Collections;

/// <summary>
/// Title cutscene: Start once the title is up plays it, the planet spins with the ship on it, and
/// once the ship has launched and climbed out of the frame the game's first level loads.
/// </summary>
public class CutScene : MonoBehaviour {

	public static bool play;
	public static bool spin;
	public float spinSpeed = 0.1f;
	private bool leaving;
	
	// Update is called once per frame
	void Update () {
		
		//--Start pressed once the title is up
		if(!play && Title.done && Input.GetButtonDown("Start")){
			play = true;
			StartCoroutine("Spin");
		}
		
		//--Turn the planet, carrying the ship
		if(spin){
			transform.Rotate(0f, 0f, spinSpeed);
		}
		
		//--Leave once the ship has gone
		if(Ship.go && !leaving){
			leaving = true;
			StartCoroutine("Leave");
		}
	}
	
	//--Spin once the titles have faded
	IEnumerator Spin(){
		yield return new WaitForSeconds(1);
		spin = true;
	}
	
	//--Load the game once the ship has climbed out of the frame
	IEnumerator Leave(){
		yield return new WaitForSeconds(4);
		Application.LoadLevel(1);
	}
}
