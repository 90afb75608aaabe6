using UnityEngine;

public class bodymatchanger : MonoBehaviour {

	public Material[] bodymat;
	// Use this for initialization
	void Start () {
	
		// Assumes bodymat holds at least four materials; resets shared colours that may have been
		// blackened by a crash.
		bodymat [0].color = Color.white;
		bodymat [1].color = Color.white;
		bodymat [2].color = Color.white;
		bodymat [3].color = Color.white;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
