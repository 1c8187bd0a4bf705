/*
 * Keeps one instance alive across scene loads: the first to wake is stored and kept, any later
 * copy destroys its own object, and the cursor is hidden.
 */
using UnityEngine;

public class MyUnitySingleton : MonoBehaviour
{
	private bool played;
	
   	private static MyUnitySingleton instance = null;
   	public static MyUnitySingleton Instance { get { return instance; } }
   	void Awake()
   	{
      	if (instance != null && instance != this)
		{
         	Destroy(this.gameObject);
         	return;
      	}
     	 
	  	else
	 	{
	 	 	instance = this;
      	}

      	DontDestroyOnLoad(this.gameObject);
		Screen.showCursor = false;
   	}
}
