using UnityEngine;

public class wheelrotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Spins around the local X axis at 490 degrees per second.
		transform.Rotate (Time.deltaTime * 490, 0 , 0);
	
	}
}
