/*
 * Drives the player truck's reactions. Start whitens the body material picked by
 * MM_Manager.CurrentBike and material n. A stone hit blackens them and fails the level. Trigger
 * zones either end the level or hand control to the oil-filling scene. The delayed steps are
 * scheduled by method name through Invoke, so renaming makeitblack or invlevelfail silently breaks
 * them.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	public GameObject backpart;
	public GameObject level1_firstarrow;
	public GameObject level1_levelarrows;
	public GameObject level1_hurdles;
	public GameObject rcccam;
	public GameObject dramascene;
	public GameObject lvl1ins;
	public GameObject oilfillinganim;
	public GameObject	Prefabsexp;
	public Transform	pos;

	public Material[] truckmat;
	public Material n;
	/// <summary>
	/// Set on the first stone hit so that later hits spawn no second explosion and schedule no
	/// second failure.
	/// </summary>
	private bool crashed;


	// Use this for initialization
	void Start () {
		truckmat[MM_Manager.CurrentBike].color = Color.white;
		n.color = Color.white;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The first stone hit spawns the explosion at once, blackens the truck after 0.8 seconds and reports
	/// failure after 3 seconds.
	/// </summary>
	void OnCollisionEnter(Collision other){
	
		if(other.gameObject.tag =="stone" && !crashed){
			crashed = true;
			Instantiate(Prefabsexp, pos.transform.position, Quaternion.identity);
			Invoke("makeitblack",0.8f);
			Invoke("invlevelfail",3);
		
		}
	
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "finish")
		{

			// Odd levels 1 to 9 complete directly, even levels 2 to 10 show the rating prompt, and
			// any other level number does neither.
			if(MM_Manager.lvlnumber == 1 || MM_Manager.lvlnumber == 3 || MM_Manager.lvlnumber == 5 || MM_Manager.lvlnumber == 7 ||MM_Manager.lvlnumber == 9)
			{
				GameManager.instance.levelcomplete_fn();
			}
			if(MM_Manager.lvlnumber == 2 || MM_Manager.lvlnumber == 4 || MM_Manager.lvlnumber == 6 || MM_Manager.lvlnumber == 8 ||MM_Manager.lvlnumber == 10)
			{
				 GameManager.instance.rateusdisplay();
			}
		}

		if (other.gameObject.tag == "fill") {
			dramascene.SetActive(true);
			oilfillinganim.SetActive(true);
			gameObject.SetActive(false);
			other.gameObject.GetComponent<dramascript>().enabled = true;
		}
	}

	public void activate_l1ins(){
		lvl1ins.SetActive (true);
	}
	public void invlevelfail(){
		GameManager.instance.levelfail_fn ();
	}

	public void makeitblack(){

		truckmat[MM_Manager.CurrentBike].color = Color.black;
		n.color = Color.black;
	}

}
