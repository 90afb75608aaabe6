using UnityEngine;

/// <summary>
/// Picks one of three materials from MM_Manager.CurrentBike; any value other than 1, 2 or 3 leaves
/// the renderer's material unchanged.
/// </summary>
public class Materialchanger : MonoBehaviour {

	public Material green;
	public Material red;
	public Material yellow;

	// Use this for initialization
	void Start () {
		if(MM_Manager.CurrentBike == 1){
		
			gameObject.GetComponent<Renderer> ().material = green;
		}
		if(MM_Manager.CurrentBike == 2){
		
			gameObject.GetComponent<Renderer> ().material = red;
		}
		if(MM_Manager.CurrentBike == 3){
		
			gameObject.GetComponent<Renderer> ().material = yellow;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
