/*
 * Awake makes the last woken GameManager the shared instance; each method only activates its
 * panel, which must be assigned first.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager instance;
	public GameObject levelcomplete;
	public GameObject rateus;
	public GameObject levelfail;

	void Awake () {
		instance = this;
	}

	public void levelcomplete_fn(){
		levelcomplete.SetActive (true);
	}

	public void rateusdisplay(){
		rateus.SetActive (true);
	}

	public void levelfail_fn(){
		levelfail.SetActive (true);
	}
}
