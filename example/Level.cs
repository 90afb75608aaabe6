/*
 * Builds one level as plain GameObjects in the engine's shared scene list and assigns each script
 * field that the scene would hold. It then runs one zero-length frame, so the scripts wake with
 * those fields already set. Play drives the level with text steps: a number plays frames, a method
 * name calls that method, and any other word is sent as a trigger from the object with that tag.
 * State reports the result after each step. Build must come first, because Find and State throw
 * when a named object is missing.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the level in code, as the engine's scene would, with blank objects for art, and plays
/// the example's steps on it.
/// </summary>
public static class Level {

	// Material assets outlive a scene, as in the engine: a crash's black is still there when the
	// next level opens.
	public static readonly Material[] truckmat = { new Material { name = "plain" }, new Material { name = "green" }, new Material { name = "red" }, new Material { name = "yellow" } };
	public static readonly Material n = new Material { name = "n" };

	/// <summary>
	/// Clears the scene first, so no object or pending Invoke of an earlier level remains. The menu
	/// statics are set before any object wakes, because waking waits for the Step at the end.
	/// </summary>
	public static void Build (int level, int bike) {
		Engine.Clear ();
		MM_Manager.lvlnumber = level;
		MM_Manager.CurrentBike = bike;

		var game = Make ("gamemanager").AddComponent<GameManager> ();
		// Made inactive: SetActive(false) hides these without waking them, so their scripts get
		// Awake and OnEnable only when something activates them.
		game.levelcomplete = Make ("levelcomplete", false);
		game.rateus = Make ("rateus", false);
		game.levelfail = Make ("levelfail", false);

		var truck = Make ("truck", true, "ptank");
		var camera = Make ("camera");
		// The camera starts on the truck; State reports the name of whatever it follows, so a
		// handover shows there.
		camera.AddComponent<RCC_Camera> ()._playerCar = truck.transform;
		var player = truck.AddComponent<PlayerScript> ();
		player.truckmat = truckmat;
		player.n = n;
		player.pos = truck.transform;
		player.Prefabsexp = Make ("explosion", false);
		player.dramascene = Make ("dramascene", false);
		player.oilfillinganim = Make ("oilfillinganim", false);
		player.lvl1ins = Make ("lvl1ins", false);
		player.lvl1ins.AddComponent<insdeactivator> ();
		player.rcccam = camera;
		// Starts on truckmat[0]; after Build the tests expect bikes 0 to 3 to show the truckmat
		// entry of that index.
		truck.AddComponent<Renderer> ().material = truckmat [0];
		var colours = truck.AddComponent<Materialchanger> ();
		colours.green = truckmat [1];
		colours.red = truckmat [2];
		colours.yellow = truckmat [3];
		truck.AddComponent<bodymatchanger> ().bodymat = truckmat;
		truck.AddComponent<matchange> ().m = n;
		var traffic = truck.AddComponent<PlayerTrafficTrigger> ();
		traffic.vehicle1triger = Make ("vehicle1trigger");
		traffic.vehicle2triger = Make ("vehicle2trigger");
		Make ("wheel").AddComponent<wheelrotate> ();

		var clock = Make ("clock");
		clock.AddComponent<Timer_Script> ().timer = clock.AddComponent<Text> ();

		var station = Make ("station", true, "fill");
		station.AddComponent<BoxCollider> ();
		var drama = station.AddComponent<dramascript> ();
		// While disabled it gets no Start or Update from Engine.Step, though SendMessage from Play
		// still reaches it.
		drama.enabled = false;
		drama.dramascene = player.dramascene;
		drama.oilfillinganim = player.oilfillinganim;
		drama.rcccam = camera;
		drama.level2arrows = Make ("level2arrows", false);
		drama.instruction_lvl2 = Make ("instruction_lvl2", false);
		drama.secondveh = Make ("secondveh", false);

		var trap = Make ("stonetrap").AddComponent<stonestrigger> ();
		trap.stones = new [] { Make ("stone1", true, "stone"), Make ("stone2", true, "stone") };
		// The stones stay kinematic until released; State shows them falling only when isKinematic
		// is off and useGravity is on.
		foreach (var stone in trap.stones) stone.AddComponent<Rigidbody> ().isKinematic = true;
		trap.camt = Make ("trapcam1");
		trap.camt2 = Make ("trapcam2");
		Make ("fallzone").AddComponent<lvlfailonexit> ();
		var sensor = Make ("sensor");
		sensor.AddComponent<carAi2> ().horn = sensor.AddComponent<AudioSource> ();
		var car = Make ("trafficcar");
		car.AddComponent<SWS.splineMove> ();
		var carbody = Make ("trafficcarbody", true, "tcar");
		// The parent link lets GetComponentInParent, called from the body tagged tcar, reach the
		// splineMove on trafficcar.
		carbody.transform.parent = car.transform;
		carbody.AddComponent<Collider> ();
		Make ("level2trigger").AddComponent<deactivatetrigger> ();
		Make ("windmill").AddComponent<Rotation> ();

		Make ("canvas").AddComponent<instructinscript> ()._Camerainstruction = Make ("camerainstruction", false);
		Make ("popup");
		// In this zero-length frame each active object gets Awake and OnEnable, then each enabled
		// behaviour gets Start and one Update with deltaTime 0, all after the fields above are
		// set.
		Engine.Step (0);
	}

	/// <summary>
	/// A new GameObject adds itself to Engine.scene and starts active, so SetActive(true) does
	/// nothing here and waking waits for the next Step.
	/// </summary>
	static GameObject Make (string name, bool on = true, string tag = "Untagged") {
		var o = new GameObject (name) { tag = tag };
		o.SetActive (on);
		return o;
	}

	public static GameObject Find (string name) {
		// First throws when no object has the name; with duplicates, the earliest made wins.
		return Engine.scene.First (o => o.name == name);
	}

	// Plays one step of the example: seconds, METHOD[@OBJECT] or [-]WORD (README).
	public static string Play (string step) {
		// For "closeit@popup" this gives closeit and popup; only the method branch uses it.
		var click = step.Split ('@');
		if (float.TryParse (step, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) {
			// A number plays 50 frames per second of 0.02 real seconds each, scaled by timeScale:
			// "0.7" gives 35 frames. A digit-only step is never read as a tag. Otherwise,
			// behaviours on inactive or disabled objects are searched too, and the method is
			// called with no arguments.
			for (var frames = (int) Math.Round (seconds * 50); frames > 0; frames--) Engine.Step (0.02f);
		} else if (Engine.scene.SelectMany (o => o.GetComponents<MonoBehaviour> ()).FirstOrDefault (b => b.GetType ().GetMethod (click [0]) != null) is MonoBehaviour script) {
			// The named object is selected before the call, so the method can read which object
			// was clicked; it stays selected afterwards.
			if (click.Length > 1) EventSystem.current.currentSelectedGameObject = Find (click [1]);
			script.GetType ().GetMethod (click [0]).Invoke (script, null);
		} else {
			// A leading minus marks an exit: "-tcar" uses the tag tcar.
			var tag = step.TrimStart ('-');
			var other = Engine.scene.FirstOrDefault (o => o.tag == tag);
			var made = other == null;
			// When no object has the tag, a temporary one is made and removed below, so the scene
			// list ends as it began.
			if (made) other = new GameObject (tag) { tag = tag };
			var collider = other.GetComponent<Collider> () ?? other.AddComponent<Collider> ();
			// Works on a snapshot because handlers may add objects, such as an explosion clone,
			// during the loop. Only the first object with the tag is used, and it never messages
			// itself.
			foreach (var o in Engine.scene.ToArray ())
				if (o.activeSelf && o != other) {
					if (step [0] == '-') {
						o.SendMessage ("OnTriggerExit", collider);
					} else {
						o.SendMessage ("OnTriggerEnter", collider);
						// An enter step sends both a trigger and a Collision naming the same
						// object.
						o.SendMessage ("OnCollisionEnter", new Collision { gameObject = other });
					}
				}
			if (made) Engine.scene.Remove (other);
		}
		return State (step);
	}

	// The line printed after each step (README).
	public static string State (string step) {
		var paint = Find ("truck").GetComponent<Renderer> ().material;
		var stone = Find ("stone1").GetComponent<Rigidbody> ();
		// Paint reads black only for exact Color.black and white otherwise. Angles are unwrapped
		// sums shown with at most one decimal.
		return string.Join (" | ", step, Find ("clock").GetComponent<Text> ().text, "time x" + Time.timeScale,
			string.Join (" ", Engine.scene.Where (o => o.activeSelf).Select (o => o.name)),
			"paint " + paint.name + (paint.color == Color.black ? " black" : " white"),
			"camera on " + Find ("camera").GetComponent<RCC_Camera> ()._playerCar.gameObject.name,
			"car paused " + Find ("trafficcar").GetComponent<SWS.splineMove> ().paused,
			"horn " + Find ("sensor").GetComponent<AudioSource> ().isPlaying,
			"stones fall " + (!stone.isKinematic && stone.useGravity),
			string.Format (CultureInfo.InvariantCulture, "wheel {0:0.#} windmill {1:0.#}", Find ("wheel").transform.eulerAngles.x, Find ("windmill").transform.eulerAngles.y));
	}
}
