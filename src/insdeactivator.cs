/*
 * Hides its own object three seconds after each time it is enabled.
 */
using UnityEngine;

public class insdeactivator : MonoBehaviour {

	void OnEnable(){
	
		Invoke ("deactivateit", 3);
	}

	public void deactivateit(){
	
		gameObject.SetActive (false);
	}
}
