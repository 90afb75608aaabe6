/*
 * Counts down a time limit chosen per level, shows it as minutes and seconds, and fails the level
 * through GameManager when it runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer_Script : MonoBehaviour {

	public Text timer;
	private int seconds;
	private float Count;
	public static bool islvlfail;

	// Use this for initialization
	void Start () {
	
		islvlfail = false;

		// A level number outside 1 to 10 leaves Count at 0, so the first Update fails the level.
		if(MM_Manager.lvlnumber == 1)
		{
			Count = 170f;
		}
		else if(MM_Manager.lvlnumber == 2)
		{
			Count = 130f;
		}
		else if(MM_Manager.lvlnumber == 3)
		{
			Count = 145f;
		}
		else if(MM_Manager.lvlnumber == 4)
		{
			Count = 200f;
		}
		else if(MM_Manager.lvlnumber == 5)
		{
			Count = 135f;
		}
		else if(MM_Manager.lvlnumber == 6)
		{
			Count = 225f;
		}
		else if(MM_Manager.lvlnumber == 7)
		{
			Count = 325f;
		}
		else if(MM_Manager.lvlnumber == 8)
		{
			Count = 340f;
		}
		else if(MM_Manager.lvlnumber == 9)
		{
			Count = 360f;
		}
		else if(MM_Manager.lvlnumber == 10)
		{
			Count = 330f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		TimerStart ();
	}

	public void TimerStart(){
		Count -= Time.deltaTime;
		seconds = (int)Count;

		// For example, Count 145.7 gives seconds 145, which shows as 2:25.
		timer.text = string.Format ("{0}:{1:00}", seconds / 60, seconds % 60);

		if (seconds <=0) 
		{
			timer.text = "0";
			// Disabling the component stops Update, so levelfail_fn runs only once.
			enabled = false;
			GameManager.instance.levelfail_fn();
		}
	
	}
}
