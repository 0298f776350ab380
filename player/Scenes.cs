// The host's part: the game's 23 scenes in build order, laid out as the editor holds them, with
// every inspector field that a script reads. Art is a named blank texture.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Clearing first lets every Program.Start register again without doubling the list.
		Engine.Scenes.Clear();
		Engine.Scenes.Add(("mainmenu", MainMenu));
		Engine.Scenes.Add(("VehicleSelection", VehicleSelect));
		Engine.Scenes.Add(("LevelSelection", LevelSelect));
		// Build order gives indices mainmenu 0, VehicleSelection 1, LevelSelection 2, then Level1
		// 3 up to Level20 22; every level is built by the same Level method.
		for (int n = 1; n <= 20; n++)
			Engine.Scenes.Add(("Level" + n, Level));
	}

	/// <summary>
	/// x and y are local to the parent when one is given, and z is always 0. box adds an enabled
	/// BoxCollider, which the engine's raycast needs in order to hit the object.
	/// </summary>
	static GameObject Make(string name, float x, float y, GameObject parent = null, bool box = false, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		if (box)
			g.AddComponent<BoxCollider>();
		g.SetActive(active);
		return g;
	}

	static Camera MakeCamera(string name)
	{
		var g = Make(name, 0, 0);
		// z -10 puts the camera behind the objects at z 0 that its rays along +z must reach; the
		// MainCamera tag makes it Camera.main, which Program uses to turn positions into clicks.
		g.transform.localPosition = new Vector3(0, 0, -10);
		g.tag = "MainCamera";
		return g.AddComponent<Camera>();
	}

	static TextMesh Text(string name, float x, float y, bool active = true)
	{
		return Make(name, x, y, null, false, active).AddComponent<TextMesh>();
	}

	static void MainMenu()
	{
		MakeCamera("camera");
		var menu = Make("mainmenu", 0, 0).AddComponent<mainmenu>();
		menu.PlayButton = Make("play", 0, 0, null, true);
		menu.MoreButton = Make("moreapps", -4, -3, null, true);
		menu.FeedBackButton = Make("feedback", 4, -3, null, true);
		// The exit dialog starts hidden, so Find cannot reach it until a script shows it.
		menu.ExitDialog = Make("ExitDialog", 0, 2, null, false, false);
	}

	static void VehicleSelect()
	{
		MakeCamera("camera");
		var shop = Make("VehicleSelection", 0, 0).AddComponent<VehicleSelection>();
		shop.slide = Make("slide", 0, 0);
		// The preview starts hidden, and body is its child, so body is inactive in the hierarchy
		// too.
		shop.vihecle = Make("vihecle", 0, 1, null, false, false);
		shop.textureObject = Make("body", 0, 0, shop.vihecle);
		shop.textureObject.AddComponent<Renderer>();
		// next starts inactive and both arrow colliders start disabled, so the raycast ignores
		// them until something turns them on.
		shop.next = Make("next", 5, 1, null, true, false);
		shop.previous = Make("previous", -5, 1, null, true);
		shop.next.GetComponent<BoxCollider>().enabled = false;
		shop.previous.GetComponent<BoxCollider>().enabled = false;
		shop.select = Make("select", 0, -3, null, true);
		shop.back = Make("back", -6, -4, null, true);
		shop.down = Make("down", 6, -4, null, true);
		// Cash and price texts start hidden; the script gets both the TextMesh and its object.
		shop.cashText = Text("cash", -6, 4, false);
		shop.cash = shop.cashText.gameObject;
		shop.priceText = Text("price", 0, -1.5f, false);
		shop.price = shop.priceText.gameObject;
		shop.locked = Make("locked", 0, 3, null, false, false);
		(shop.black, shop.green, shop.red, shop.yellow) = (new Texture("black"), new Texture("green"), new Texture("red"), new Texture("yellow"));
	}

	static void LevelSelect()
	{
		MakeCamera("camera");
		var list = Make("LevelSelection", 0, 0);
		list.AddComponent<AudioSource>();
		var select = list.AddComponent<LevelSelection>();
		select.bsound = new AudioClip("button");
		select.backBtn = Make("back", -7, -4.2f, null, true);
		select.levels = new GameObject[20];
		for (int n = 0; n < 20; n++)
		{
			// Five buttons to a row, 3 apart, rows 2 apart: Level1 at (-6, 3), Level5 at (6, 3),
			// Level6 at (-6, 1), Level20 at (6, -3).
			var level = select.levels[n] = Make("Level" + (n + 1), -6 + 3 * (n % 5), 3 - 2 * (n / 5), null, true);
			// Colliders start off, so a level button takes no click until something enables it.
			level.GetComponent<BoxCollider>().enabled = false;
			level.AddComponent<SpriteRenderer>();
		}
	}

	/// <summary>One layout for all twenty levels: the controls and dialogs in front of the camera,
	/// the car, checkpoints and obstacles out of its view.</summary>
	static void Level()
	{
		// The timer is made first, so its script comes first in the engine's behaviour list and
		// updates ahead of the dialog, car and checkpoint scripts each frame.
		var timer = Make("timer", -6, 4.3f).AddComponent<TimeController>();
		timer.timeTM = timer.gameObject.AddComponent<TextMesh>();
		var cam = MakeCamera("hdCamera");
		var dialogs = cam.gameObject.AddComponent<GameDialogs>();
		// The timer and the dialogs share the one camera that the car and GamePlay also get below.
		dialogs.hdCamera = timer.cam = cam;
		var number = Make("levelnumber", 0, 3).AddComponent<LevelNumber>();
		number.levelNumber = number.gameObject;
		number.levelText = number.gameObject.AddComponent<TextMesh>();
		var score = Text("score", 6, 4.3f);

		// The pause button and every pad are children of the controls object, so hiding it hides
		// them all; with the parent at x 1, the forward pad at local 5 sits at world x 6.
		var controls = dialogs.controls = Make("excavatorcontrollers", 1, 0);
		controls.AddComponent<MultiResGameObject>();
		timer.buttonPaused = Make("pause", 5, 3.8f, controls, true);
		GameObject Pad(string name, float x) => Make(name, x, -3.5f, controls, true);
		var horn = Pad("horn", -3);
		var honk = horn.AddComponent<hornController>();
		honk.horn = horn;
		honk.hornSound = new AudioClip("horn");

		// Buttons sit 3 apart from -3, e.g. success gets restart at -3, main at 0 and next at 3.
		// The dialogs start hidden at five different heights. Their buttons share names, but Find
		// returns only active objects, so a click reaches the button of the dialog on show.
		GameObject Dialog(string name, float y, params string[] buttons)
		{
			var dialog = Make(name, 0, y, null, false, false);
			for (int b = 0; b < buttons.Length; b++)
				Make(buttons[b], -3 + 3 * b, 0, dialog, true);
			return dialog;
		}
		dialogs.success = Dialog("success", 2.6f, "restart", "main", "next");
		dialogs.failed = Dialog("failed", 1.3f, "restart", "main");
		dialogs.timesup = Dialog("timesup", 0, "restart", "main");
		dialogs.gameover = Dialog("gameover", -1.3f, "restart", "main");
		dialogs.paused = Dialog("paused", -2.6f, "restart", "main", "resume");

		// At x 50 the car is out of view: at 800x480 a size-5 camera at x 0 spans only about ±8.3
		// across (400 pixels × 5/240). Its name is the one Program.Hit looks up.
		var car = timer.vihecle = Make("red porche", 50, 0, null, true);
		car.AddComponent<Rigidbody>().mass = 1000;
		var drive = car.AddComponent<CarController>();
		drive.carIdle_audio = car.AddComponent<AudioSource>();
		drive.enginePower = 500;
		drive.hcamera = cam;
		drive.ForwordPad = Pad("forward", 5);
		drive.ReversePad = Pad("reverse", 3.5f);
		drive.BreakPad = Pad("brake", 2);
		drive.LeftTurnPad = Pad("left", -7);
		drive.RightTurnPad = Pad("right", -5.5f);
		drive.hornButton = horn;
		drive.hornSound = honk.hornSound;
		drive.wheels = Parts(car, "wheel", 4);
		// Each wheel transform carries a WheelCollider, whose torques and steer angle the tests
		// read.
		foreach (var wheel in drive.wheels)
			wheel.gameObject.AddComponent<WheelCollider>();
		drive.frdisks = Parts(car, "disk", 2);
		drive.tyre = Parts(car, "tyre", 4);

		var play = car.AddComponent<GamePlay>();
		play.hdCamera = cam;
		play.score = score;
		play.textureObject = Make("body", 0, 1, car);
		play.textureObject.AddComponent<Renderer>();
		(play.black, play.green, play.red, play.yellow) = (new Texture("black"), new Texture("green"), new Texture("red"), new Texture("yellow"));
		play.Arrow = Make("Arrow", 50, 2).transform;
		// parking1 starts active and parking2 hidden, so only the first checkpoint can be found at
		// first.
		play.parking = new[] { Spot("parking1", 60, true), Spot("parking2", 30, false) };
		play.finalPoint = Make("final", 50, 10, null, false, false);
		// The final torus is a child of the hidden final object, so it stays out of reach until
		// final is shown; it sits at world (50, 10).
		Make("pTorus1", 0, 0, play.finalPoint, true);
		Make("polySurface90", 50, -5, null, true);
		Make("wall", 40, 5, null, true);
		var civilian = Make("civilian", 60, 5, null, true);
		// The Civilian tag is the only thing that marks this object apart from the wall and
		// polySurface90.
		civilian.tag = "Civilian";
		civilian.AddComponent<Animation>();
		civilian.AddComponent<hoMove>();
	}

	static Transform[] Parts(GameObject car, string name, int count)
	{
		var parts = new Transform[count];
		for (int n = 0; n < count; n++)
			parts[n] = Make(name + n, n, 0, car).transform;
		return parts;
	}

	static GameObject Spot(string name, float x, bool active)
	{
		// Each spot gets a box for trigger tests and a renderer whose texture parkingAnimate
		// switches between red and red1.
		var spot = Make(name, x, 0, null, true, active);
		spot.AddComponent<Renderer>();
		var marker = spot.AddComponent<parkingAnimate>();
		marker.red = new Texture("red");
		marker.red1 = new Texture("red1");
		return spot;
	}
}
