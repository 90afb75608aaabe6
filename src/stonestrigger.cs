/*
 * When an object tagged "ptank" enters this trigger, every stone gets a non-kinematic,
 * gravity-driven rigidbody so that it falls, and camt and camt2 are deactivated.
 */
using UnityEngine;

public class stonestrigger : MonoBehaviour {

	public GameObject[] stones;
	public GameObject camt;
	public GameObject camt2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter(Collider other)
	{
		print ("Triggered");
		if(other.gameObject.tag == "ptank")
		{
			foreach(GameObject stone in stones)
			{
				stone.GetComponent<Rigidbody>().isKinematic = false;
				stone.GetComponent<Rigidbody>().useGravity = true;
				camt.SetActive(false);
				camt2.SetActive(false);
			}

		}
	}
}
