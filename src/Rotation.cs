using UnityEngine;

public class Rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Halves game speed for as long as this object exists in the scene.
		Time.timeScale = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Spins 20 degrees per second of scaled time, so half speed gives 10.
		transform.Rotate(Vector3.up * Time.deltaTime * 20);
		
	}
}
