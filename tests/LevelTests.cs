/*
 * Each test opens a level with Level.Build, which empties the shared static engine. It then drives
 * the level with Level.Play steps and checks active objects, materials, timer text or time scale.
 * Timed rules are pinned by playing to just before and just after a deadline, 0.2 seconds apart.
 */
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the engine's static state, run one at a time.
public class LevelTests {

	/// <summary>
	/// Find throws when no object has the name, so a misspelt name fails with an exception rather
	/// than false.
	/// </summary>
	static bool On (string name) {
		return Level.Find (name).activeSelf;
	}

	// Opens the level and closes its first two popups, so that game time runs at full speed.
	static void Open (int level, int bike = 1) {
		Level.Build (level, bike);
		// "2" plays 100 frames at full speed, past the camera instruction, which InstructionPopups
		// shows opening between 1.4 and 1.6 seconds; closecaminsok then closes it.
		foreach (var step in new [] { "closeit@popup", "2", "closecaminsok" }) Level.Play (step);
	}

	[Theory]
	[InlineData (0, "plain")]
	[InlineData (1, "green")]
	[InlineData (2, "red")]
	[InlineData (3, "yellow")]
	public void BikeColour (int bike, string material) {
		Level.Build (1, bike);
		Assert.Equal (material, Level.Find ("truck").GetComponent<Renderer> ().material.name);
	}

	[Fact]
	public void PaintResetWhenLevelOpens () {
		// The materials are static and outlive Build, so they are blackened first to show that
		// opening a level makes them white again.
		foreach (var m in Level.truckmat) m.color = Color.black;
		Level.n.color = Color.black;
		Level.Build (1, 2);
		Assert.All (Level.truckmat, m => Assert.Equal (Color.white, m.color));
		Assert.Equal (Color.white, Level.n.color);
	}

	[Fact]
	public void TimerRunsOutToLevelFail () {
		Open (2);
		// Level 2 starts at 2:10, that is 130 seconds. Open used 2, so 127 more leave 0:01, and
		// one more reaches 0 with the fail panel shown.
		Assert.Equal ("0:01", Level.Play ("127").Split (" | ") [1]);
		Assert.False (On ("levelfail"));
		Assert.Equal ("0", Level.Play ("1").Split (" | ") [1]);
		Assert.True (On ("levelfail"));
		Level.Find ("levelfail").SetActive (false);
		// With the panel hidden, another second must not show it again.
		Level.Play ("1");
		Assert.False (On ("levelfail"));
	}

	[Theory]
	[InlineData (1, "2:50")]
	[InlineData (2, "2:10")]
	[InlineData (3, "2:25")]
	[InlineData (4, "3:20")]
	[InlineData (5, "2:15")]
	[InlineData (6, "3:45")]
	[InlineData (7, "5:25")]
	[InlineData (8, "5:40")]
	[InlineData (9, "6:00")]
	[InlineData (10, "5:30")]
	[InlineData (11, "0")]
	public void TimerSecondsPerLevel (int level, string shown) {
		Level.Build (level, 1);
		Assert.Equal (shown, Level.State ("open").Split (" | ") [1]);
		// Level 11 starts at 0, so the fail panel is already up after Build's single zero-length
		// frame.
		Assert.Equal (shown == "0", On ("levelfail"));
	}

	[Fact]
	public void StoneTrapAndCrash () {
		Open (1, 2);
		// The truck's tag ptank triggers every other active object; the trap must release the
		// stones and leave both trap cameras off.
		Level.Play ("ptank");
		var stone = Level.Find ("stone2").GetComponent<Rigidbody> ();
		Assert.False (stone.isKinematic);
		Assert.True (stone.useGravity);
		Assert.False (On ("trapcam1") || On ("trapcam2"));
		// stone1 is the first object tagged stone, so its collider is the one sent; the explosion
		// clone must sit at the truck's position.
		Level.Play ("stone");
		Assert.Equal (Level.Find ("truck").transform.position, Level.Find ("explosion(Clone)").transform.position);
		// Bike 2 uses truckmat[2]. The paint turns black between 0.7 and 0.9 seconds after the
		// crash, and the fail panel appears between 2.9 and 3.1 seconds.
		Level.Play ("0.7");
		Assert.Equal (Color.white, Level.truckmat [2].color);
		Level.Play ("0.2");
		Assert.Equal (Color.black, Level.truckmat [2].color);
		Assert.Equal (Color.black, Level.n.color);
		Level.Play ("2");
		Assert.False (On ("levelfail"));
		Level.Play ("0.2");
		Assert.True (On ("levelfail"));
	}

	[Theory]
	[InlineData (1, true, false)]
	[InlineData (2, false, true)]
	[InlineData (11, false, false)]
	public void Finish (int level, bool complete, bool rateus) {
		Open (level);
		// finish completes level 1, only asks for a rating in level 2, and does neither in level
		// 11.
		Level.Play ("finish");
		Assert.Equal (complete, On ("levelcomplete"));
		Assert.Equal (rateus, On ("rateus"));
	}

	[Fact]
	public void OilFillHandsOverToSecondVehicle () {
		Open (2);
		Level.Play ("fill");
		Assert.True (On ("dramascene") && On ("oilfillinganim"));
		Assert.False (On ("truck"));
		// The second vehicle takes over between 7.9 and 8.1 seconds after filling, and its
		// instruction follows 1.9 to 2.1 seconds later.
		Level.Play ("7.9");
		Assert.False (On ("secondveh"));
		Level.Play ("0.2");
		Assert.False (Level.Find ("station").GetComponent<BoxCollider> ().enabled || On ("dramascene") || On ("oilfillinganim"));
		Assert.True (On ("secondveh") && On ("level2arrows"));
		Assert.Equal ("secondveh", Level.Find ("camera").GetComponent<RCC_Camera> ()._playerCar.gameObject.name);
		Level.Play ("1.9");
		Assert.False (On ("instruction_lvl2"));
		Level.Play ("0.2");
		Assert.True (On ("instruction_lvl2"));
	}

	[Fact]
	public void TrafficPausesAndTriggersSwitch () {
		Open (1);
		var car = Level.Find ("trafficcar").GetComponent<SWS.splineMove> ();
		// tcar is the tag of the traffic car body: entering pauses the car and sounds the horn,
		// and the exit step resumes the car.
		Level.Play ("tcar");
		Assert.True (car.paused);
		Assert.True (Level.Find ("sensor").GetComponent<AudioSource> ().isPlaying);
		Level.Play ("-tcar");
		Assert.False (car.paused);
		// No object has the tag ttd or tta, so Play makes a temporary one for each.
		Level.Play ("ttd");
		Assert.False (On ("vehicle1trigger") || On ("vehicle2trigger"));
		Level.Play ("tta");
		Assert.True (On ("vehicle1trigger") && On ("vehicle2trigger"));
		Level.Play ("ttd");
		// Reactivating the truck runs OnEnable again, and the test expects both vehicle triggers
		// to be on afterwards.
		Level.Find ("truck").SetActive (false);
		Level.Find ("truck").SetActive (true);
		Assert.True (On ("vehicle1trigger") && On ("vehicle2trigger"));
	}

	[Fact]
	public void InstructionPopups () {
		Level.Build (1, 1);
		// The first popup holds game time at 0.00001 until closeit is called.
		Assert.Equal (0.00001f, Time.timeScale);
		Level.Play ("closeit@popup");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (On ("popup"));
		Level.Play ("1.4");
		Assert.False (On ("camerainstruction"));
		Level.Play ("0.2");
		Assert.True (On ("camerainstruction"));
		Assert.Equal (0.00001f, Time.timeScale);
		Level.Play ("closecaminsok");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (On ("camerainstruction"));
		Level.Play ("activate_l1ins");
		// Set to 0.5 to show that closing restores a scale of 1 whatever it was before.
		Time.timeScale = 0.5f;
		Level.Play ("close2ndins@lvl1ins");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (On ("lvl1ins"));
		Level.Play ("3.1");
		Level.Play ("activate_l1ins");
		// A second activate_l1ins hides the popup between 2.9 and 3.1 seconds later.
		Level.Play ("2.9");
		Assert.True (On ("lvl1ins"));
		Level.Play ("0.2");
		Assert.False (On ("lvl1ins"));
	}

	[Fact]
	public void FallOffFailsLevel () {
		Open (1);
		Level.Play ("tankfallen");
		Assert.True (On ("levelfail"));
	}

	[Theory]
	[InlineData (2, false)]
	[InlineData (3, true)]
	public void Level2TriggerOffInLevel2Only (int level, bool on) {
		Level.Build (level, 1);
		Assert.Equal (on, On ("level2trigger"));
	}

	[Fact]
	public void SpinningProps () {
		Open (1);
		var wheel = Level.Find ("wheel").transform;
		var windmill = Level.Find ("windmill").transform;
		var angles = (wheel.eulerAngles.x, windmill.eulerAngles.y);
		Level.Play ("1");
		// Over one second of 50 frames, the wheel must turn 490 degrees about x and the windmill
		// 20 degrees about y.
		Assert.Equal (490, wheel.eulerAngles.x - angles.x, 0.1);
		Assert.Equal (20, windmill.eulerAngles.y - angles.y, 0.1);
		// A Rotation added after Build wakes at the next Step, after which the test expects a time
		// scale of 0.5.
		new GameObject ("windmill2").AddComponent<Rotation> ();
		Level.Play ("0.02");
		Assert.Equal (0.5f, Time.timeScale);
	}

	[Fact]
	public void UnknownTagChangesNothing () {
		Open (1);
		// Play returns State for the same step text, so equal lines mean nothing visible changed.
		Assert.Equal (Level.State ("nosuchtag"), Level.Play ("nosuchtag"));
	}
}
