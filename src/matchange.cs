using UnityEngine;

public class matchange : MonoBehaviour {

	public Material m;

	// Use this for initialization
	void Start () {
	
		// Restores the shared material to white at scene start.
		m.color = Color.white;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
