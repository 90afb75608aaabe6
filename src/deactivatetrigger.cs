using UnityEngine;

public class deactivatetrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Removes this trigger in level 2 only.
		if (MM_Manager.lvlnumber == 2) {
		
			gameObject.SetActive(false);
		}
	}
}
