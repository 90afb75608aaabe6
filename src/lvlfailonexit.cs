using UnityEngine;

public class lvlfailonexit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter(Collider other){
	
		// Falling into this trigger with the "tankfallen" tag ends the level as a failure.
		if(other.gameObject.tag == "tankfallen") {
		
			GameManager.instance.levelfail_fn();
		}
	}
}
