using UnityEngine;

public class MM_Manager : MonoBehaviour {

	// The menu's choice, read by the level when it opens.
	public static int CurrentBike;
	public static int lvlnumber;
}
