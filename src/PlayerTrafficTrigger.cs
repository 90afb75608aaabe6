/*
 * Turns both vehicle trigger objects on when this object is enabled or enters a "tta" zone, and
 * turns them off when it enters a "ttd" zone.
 */
using UnityEngine;

public class PlayerTrafficTrigger : MonoBehaviour {

	public GameObject vehicle1triger;
	public GameObject vehicle2triger;
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		vehicle1triger.SetActive (true);
		vehicle2triger.SetActive (true);
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "tta")
		{
			vehicle1triger.SetActive (true);
			vehicle2triger.SetActive (true);
		}
		if(other.gameObject.tag == "ttd")
		{
			vehicle1triger.SetActive (false);
			vehicle2triger.SetActive (false);
		}
	}
}
