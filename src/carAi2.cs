using UnityEngine;

public class carAi2 : MonoBehaviour {

	public AudioSource horn;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "tcar")
		{
			// Pauses the traffic car's spline movement while it stays in this trigger and sounds
			// the horn once.
			other.gameObject.GetComponentInParent<SWS.splineMove>().Pause(0f);
			horn.Play();
		}
	}

	public void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "tcar")
		{
			// Resumes only when the same tagged collider leaves the trigger.
			other.gameObject.GetComponentInParent<SWS.splineMove>().Resume();
		}
	}
}
