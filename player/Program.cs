// The host's part: starts the game at scene 0 and runs the frame loop on typed commands, one a
// line (see README.md).
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// Start leaves scene 0 built and through its first frame, so the first command already
		// finds that scene's objects.
		Start(args);
		string line;
		// Engine.Quit is checked before each read, so once a script calls Application.Quit the
		// loop ends without waiting for another line; end of input ends it too.
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	/// <summary>The host starts: platform, screen and time as on a new start, then scene 0.</summary>
	public static void Start(params string[] args)
	{
		Scenes.Register();
		// Only the --editor flag switches the platform; without it the game runs as on Android.
		Application.platform = args.Contains("--editor") ? RuntimePlatform.WindowsEditor : RuntimePlatform.Android;
		int screen = Array.IndexOf(args, "--screen");
		// The value after --screen must be WIDTHxHEIGHT, e.g. "1280x720" gives 1280 and 720; a
		// missing or malformed value throws here, outside the catch in Do.
		var size = (screen < 0 ? "800x480" : args[screen + 1]).Split('x');
		Screen.width = int.Parse(size[0]);
		Screen.height = int.Parse(size[1]);
		Time.timeScale = 1;
		// Clears what an earlier run left in the static engine state, so every start sees the same
		// input and time.
		Engine.Quit = Input.mouse = false;
		Input.touches.Clear();
		Application.LoadLevel(0);
		// LoadLevel only marks scene 0 pending; this frame builds it and runs its Awake, Start and
		// first Update.
		Engine.Frame();
	}

	public static void Do(string line)
	{
		// Splits off the command word, e.g. "hold forward 3" gives "hold" and "forward 3"; hold
		// and send split the rest again at its last space, so object names may contain spaces, as
		// "red porche" does.
		var words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		int last = rest.LastIndexOf(' ');
		try
		{
			switch (words[0])
			{
				case "": break;
				case "frames": Frames(int.Parse(rest)); break;
				case "click": Hold(rest, 1); break;
				case "hold": Hold(rest.Substring(0, last), int.Parse(rest.Substring(last + 1))); break;
				case "touch": Touch(rest, TouchPhase.Began); break;
				case "untouch": Touch(rest, TouchPhase.Ended); break;
				// The key counts as down for one frame only, because the frame clears keysDown at
				// its end.
				case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(rest)); Engine.Frame(); break;
				case "trigger": Hit(rest, false); break;
				case "collide": Hit(rest, true); break;
				case "send": Send(rest.Substring(0, last), rest.Substring(last + 1)); break;
				case "show": Show(rest); break;
				default: Console.WriteLine("[error] unknown command: " + line); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException)
		{
			// Bad numbers, unknown key names, and a hold with no number (Substring with -1 throws
			// an ArgumentOutOfRangeException, which is an ArgumentException) are reported here,
			// and the loop goes on; other exceptions pass through.
			Console.WriteLine("[error] " + e.Message + ": " + line);
		}
	}

	static void Frames(int count)
	{
		// Stops early once a script quits, so no frame runs after Application.Quit.
		for (int n = 0; n < count && !Engine.Quit; n++)
			Engine.Frame();
	}

	static GameObject Active(string name)
	{
		// Only active objects are found, so a command naming a hidden button prints an error and
		// runs no frame.
		var found = GameObject.Find(name);
		if (found == null)
			Console.WriteLine("[error] no active object: " + name);
		return found;
	}

	static Vector3 ScreenPoint(GameObject target)
	{
		// Gives the pixel where the main camera sees the object, which the engine's raycast maps
		// back onto that object's collider.
		return Camera.main.WorldToScreenPoint(target.transform.position);
	}

	static void Hold(string name, int frames)
	{
		var target = Active(name);
		if (target == null)
			return;
		// The engine clears mouseDown after the first frame, so scripts see a down edge, then held
		// frames, then one frame with mouseUp; click is hold for 1, i.e. two frames in all.
		Input.mousePosition = ScreenPoint(target);
		Input.mouse = Input.mouseDown = true;
		Frames(frames);
		Input.mouse = false;
		Input.mouseUp = true;
		Frames(1);
	}

	static void Touch(string name, TouchPhase phase)
	{
		var target = Active(name);
		if (target == null)
			return;
		var point = ScreenPoint(target);
		var at = new Vector2(point.x, point.y);
		// A touch at the same screen point replaces the earlier one, so untouch turns the object's
		// touch into an Ended one, which the frame then removes.
		Input.touches.RemoveAll(t => t.position.Equals(at));
		Input.touches.Add(new Touch { position = at, phase = phase });
		Frames(1);
	}

	/// <summary>The physics' part: the car meets the named object's collider.</summary>
	static void Hit(string name, bool collision)
	{
		// Hits always come from the car, looked up by its scene name; the message goes to every
		// script on the car, and the collider is null if the target has none.
		var car = Active("red porche");
		var target = Active(name);
		if (car == null || target == null)
			return;
		var collider = target.GetComponent<Collider>();
		if (collision)
			car.SendMessage("OnCollisionEnter", new Collision { collider = collider });
		else
			car.SendMessage("OnTriggerEnter", collider);
		Frames(1);
	}

	static void Send(string name, string method)
	{
		var target = Active(name);
		if (target == null)
			return;
		target.SendMessage(method);
		Frames(1);
	}

	static void Show(string name)
	{
		// With no name, prints the scene, the prefs, the texts of active objects and the names of
		// all active objects.
		if (name == "")
		{
			Console.WriteLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
			Console.WriteLine("prefs " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
			foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy && g.GetComponent<TextMesh>() != null))
				Console.WriteLine("text " + g.name + ": " + g.GetComponent<TextMesh>().text);
			Console.WriteLine("objects " + string.Join(", ", Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.name)));
			return;
		}
		// Ordering by !active puts active objects first (false sorts before true), so an active
		// object wins over a hidden one of the same name, while hidden ones can still be shown.
		var o = Engine.Objects.OrderBy(g => !g.activeInHierarchy).FirstOrDefault(g => g.name == name);
		if (o == null)
		{
			Console.WriteLine("[error] no object: " + name);
			return;
		}
		var t = o.transform;
		var text = name + ": active " + o.activeInHierarchy + ", position " + t.position + ", rotation " + t.localRotation.eulerAngles + ", scale " + t.localScale;
		if (o.renderer != null)
			text += ", renderer " + (o.renderer.enabled ? "on" : "off") + ", texture " + o.renderer.material.mainTexture?.name;
		var box = o.GetComponent<BoxCollider>();
		if (box != null)
			text += ", collider " + (box.enabled ? "on" : "off");
		var wheel = o.GetComponent<WheelCollider>();
		if (wheel != null)
			text += ", steer " + wheel.steerAngle + ", motor " + wheel.motorTorque + ", brake " + wheel.brakeTorque;
		Console.WriteLine(text);
	}
}
