/*
 * Runs the oil-filling interlude. Eight seconds after Start it hides the scene, activates the
 * second vehicle, points the RCC camera at it and shows the level 2 arrows. Two seconds later it
 * shows the level 2 instruction.
 */
using UnityEngine;

public class dramascript : MonoBehaviour {

	public GameObject dramascene;
	public GameObject oilfillinganim;
	public GameObject level2arrows;
	public GameObject instruction_lvl2;
	public GameObject secondveh;
	public GameObject rcccam;

	// Use this for initialization
	void Start () {
		
		Invoke ("mainfn", 8);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void mainfn(){

		GetComponent<BoxCollider> ().enabled = false;
		dramascene.SetActive (false);
		oilfillinganim.SetActive (false);
		secondveh.SetActive (true);
		rcccam.GetComponent<RCC_Camera> ()._playerCar = secondveh.transform;
		level2arrows.SetActive (true);
		Invoke ("inst", 2);
	}

	public void inst(){
	
		instruction_lvl2.SetActive (true);
	}
}
