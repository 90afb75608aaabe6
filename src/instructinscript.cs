/*
 * Pauses play with a near-zero time scale while instruction panels are open, and restores normal
 * speed when a panel is closed.
 */
using UnityEngine;

public class instructinscript : MonoBehaviour {

	public GameObject _Camerainstruction;
	// Use this for initialization
	void Start () {
	
		Time.timeScale = 0.00001f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void closeit(){
	
		Time.timeScale = 1f;
		// Hides whichever UI object was clicked to close the panel.
		UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.SetActive (false);
		// The 1.5 second wait runs at normal speed; after it, the camera instruction appears and
		// play pauses again.
		Invoke ("activecamins", 1.5f);
	}

	public void activecamins(){

		_Camerainstruction.SetActive (true);
		Time.timeScale = 0.00001f;
	}

	public void closecaminsok(){
	
		Time.timeScale = 1f;
		_Camerainstruction.SetActive (false);
	}

	public void close2ndins(){
	
		Time.timeScale = 1f;
		UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.SetActive (false);
	}
}
