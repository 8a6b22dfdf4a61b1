// The host: does the Unity engine's part for the game's scripts. It builds each scene that the scripts expect, as Unity
// would load it from its scene file, then runs frames of the stand-in engine and feeds them the input it is given,
// one command a line.
using System;
using System.Linq;
using UnityEngine;

public class Host {

	/// <summary>
	/// The constructor loads the menu, then one frame runs so its scripts get Start and draw before
	/// the first command. After that, each input line is one command, until input ends.
	/// </summary>
	public static void Main() {
		Host host = new Host();
		Player.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
			host.Run(line);
	}

	public Host() {
		// Player.Start empties the scene and PlayerPrefs, requests level 0 and calls Load at once,
		// so the menu exists when the constructor returns.
		Player.Start(Load);
	}

	public void Run(string line) {
		// Runs of spaces split like a single space, and rest rejoins the words with single spaces,
		// so a name matches only when written with single spaces.
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join(" ", words.Skip(1));
		float x, y;
		GameObject named;
		switch (words.Length == 0 ? "" : words[0]) {
		case "click":
			// Exactly two numbers are taken as a screen point; anything else is read as an object
			// name.
			if (words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y)) {
				Player.Click(x, y);
			} else if ((named = Named(rest)) != null) {
				// The point comes from the main camera. In a 2D scene that camera sits unturned at
				// (0, 0, -10), so PlayButton at (400, 240, 0) is clicked at 400, 240.
				Vector3 point = Camera.main.WorldToScreenPoint(named.transform.position);
				Player.Click(point.x, point.y);
			}
			// The click is only stored until this frame turns it into a mouse-down; the frame runs
			// even if no object was found.
			Player.Frame();
			break;
		case "key":
			// The key counts as released for one frame. The name must be spelled as a KeyCode
			// member, such as Escape, or Enum.Parse throws.
			Player.Release((KeyCode)Enum.Parse(typeof(KeyCode), rest));
			Player.Frame();
			break;
		case "put":
			// The name is every word between put and the last three: put car1 0 0 30 names car1
			// and sets (0, 0, 30). No frame runs, so scripts see the move only on the next one.
			if (words.Length > 4 && (named = Named(string.Join(" ", words.Skip(1).Take(words.Length - 4)))) != null)
				named.transform.position = new Vector3(float.Parse(words[words.Length - 3]), float.Parse(words[words.Length - 2]), float.Parse(words[words.Length - 1]));
			break;
		case "wait":
			// One second is 30 frames, matching Time.deltaTime: wait 2 runs 60 frames, and a wait
			// of 1/60 s or less rounds to none.
			for (int frames = (int)Math.Round(float.Parse(rest) * 30); frames > 0; frames--)
				Player.Frame();
			break;
		case "print":
			// A non-empty string is printed as it is; otherwise the key's int is printed, so an
			// unset key shows 0.
			string text = PlayerPrefs.GetString(rest);
			Console.WriteLine(rest + " = " + (text != "" ? text : PlayerPrefs.GetInt(rest).ToString()));
			break;
		// Player.Find also finds inactive objects, so hidden ones are reported as inactive rather
		// than missing.
		case "show":
			if ((named = Named(rest)) != null)
				Console.WriteLine(rest + (named.activeSelf ? " active at " : " inactive at ") + named.transform.position);
			break;
		case "screen":
			// GUI.drawn is cleared before each OnGUI pass, so this lists the last frame's Repaint
			// pass.
			foreach (string drawn in GUI.drawn)
				Console.WriteLine(drawn);
			break;
		default:
			Console.WriteLine("commands: click NAME, click X Y, key Escape, put NAME X Y Z, wait SECONDS, print KEY, show NAME, screen");
			break;
		}
	}

	static GameObject Named(string name) {
		GameObject named = Player.Find(name);
		if (named == null) Console.WriteLine("no object named " + name);
		return named;
	}

	/// <summary>
	/// Player calls this after emptying the scene. A level requested in here is loaded straight
	/// after by the same loop, so level 1 goes on to level 2 before any frame runs.
	/// </summary>
	void Load(int level) {
		Console.WriteLine("level " + level);
		if (level == 0) {
			MainMenu();
		} else if (level == 1) {
			Console.WriteLine("car selection (not in this code): car1");
			PlayerPrefs.SetString("selected_car", "car1");
			Application.LoadLevel(2);
		} else if (level == 2) {
			LevelSelection();
		} else {
			// Level 3 gives five passengers; any other level number gives ten.
			Gameplay(level == 3 ? 5 : 10);
		}
	}

	static GameObject Make(string name, float x, float y, float z, GameObject parent = null) {
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		if (parent != null) made.transform.SetParent(parent.transform);
		return made;
	}

	// something with a box collider of the given size: a button to tap, a car, a person, the ground
	static GameObject Solid(string name, float x, float y, float z, float width = 1, float height = 1, float depth = 1, GameObject parent = null) {
		GameObject made = Make(name, x, y, z, parent);
		// The box collider is 1×1×1 times this scale, so PlayButton, 160 by 80 at (400, 240),
		// takes clicks at x 320–480 and y 200–280.
		made.transform.localScale = new Vector3(width, height, depth);
		made.AddComponent<BoxCollider>();
		return made;
	}

	static GameObject Hidden(GameObject made) {
		// An inactive object and its children are left out of Find and FindObjectsOfType, and so
		// out of frames, raycasts and triggers.
		made.SetActive(false);
		return made;
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	// 2D screens: a world unit is a screen pixel, the screen's bottom-left corner at (0, 0)
	static void ScreenCamera() {
		// A click's ray starts at the camera plus the click point and runs along +z, so from z -10
		// it passes through the buttons at z 0.
		GameObject camera = Make("Main Camera", 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
	}

	void MainMenu() {
		ScreenCamera();
		// AddComponent runs Awake at once, so the fields set below are missing in Awake but
		// present by Start on the next frame.
		MainMenuSceneScript menu = Make("MainMenu", 0, 0, 0).AddComponent<MainMenuSceneScript>();
		menu.sound_touch = Clip("touch");
		menu.Menubackground = Clip("Menubackground");
		menu.skin_mainmenu_music = new GUISkin();
		menu.skin_mainmenu_sound = new GUISkin();
		menu.OffImage = new Sprite { name = "off" };
		menu.OnImage = new Sprite { name = "on" };
		Solid("PlayButton", 400, 240, 0, 160, 80).AddComponent<Button>();
		Solid("FeedbackButton", 100, 60, 0, 120, 60).AddComponent<Button>();
		Solid("MoreButton", 250, 60, 0, 120, 60).AddComponent<Button>();
		Solid("LeaderBoard", 550, 60, 0, 120, 60).AddComponent<Button>();
		menu.settings = Solid("settings", 700, 60, 0, 80, 60);
		menu.MusicButton = Solid("MusicButton", 700, 420, 0, 80, 60);
		menu.MusicButton.AddComponent<SpriteRenderer>().sprite = menu.OffImage;
		// Hidden together with its children, steering and tilt, so neither takes clicks until it
		// is shown.
		menu.drivingstyle = Hidden(Make("drivingstyle", 400, 380, -1));
		menu.drivingstyle.AddComponent<MultiResGameObject>();
		menu.steering = Solid("steering", 250, 380, -1, 150, 80, 1, menu.drivingstyle);
		menu.tilt = Solid("tilt", 550, 380, -1, 150, 80, 1, menu.drivingstyle);
		GameObject background = Make("background", 400, 240, 10);
		background.AddComponent<SpriteRenderer>();
		background.AddComponent<MultiresolutionObject>();
		Make("TapToPlay", 400, 170, 0).AddComponent<MainmenuFadeText>();
	}

	void LevelSelection() {
		ScreenCamera();
		GameObject selection = Make("LevelSelection", 0, 0, 0);
		// Added before the script, so it already exists when AddComponent runs the script's Awake.
		selection.AddComponent<AudioSource>();
		LevelSelectionSceneScript script = selection.AddComponent<LevelSelectionSceneScript>();
		script.sound_touch = Clip("touch");
		script.backButton = Solid("backButton", 60, 420, 0, 80, 60);
		script.FivePassenger = Solid("FivePassenger", 200, 240, 0, 160, 120);
		script.tenpassenger = Solid("tenpassenger", 400, 240, 0, 160, 120);
		script.MaxEarnig = Solid("MaxEarnig", 600, 240, 0, 160, 120);
		script.loading = Hidden(Make("loading", 400, 240, -2));
		script.LevelLockedMessage = Hidden(Make("LevelLockedMessage", 400, 240, -1));
		script.OkButton = Solid("OkButton", 400, 120, -1, 120, 50, 1, script.LevelLockedMessage);
	}

	// A road along +z at x = 0: the car starts at its beginning, facing up the road, with its right side (+x) toward the kerb.
	void Gameplay(int passengers) {
		GameObject gameplay = Make("Gameplay", 0, 0, 0);
		gameplay.tag = "GamePlay";
		gameplay.AddComponent<GameTimer>();
		gameplay.AddComponent<GamePlayScript>();
		GameObject inside = Make("Main Camera", 0, 1, 0);
		inside.tag = "MainCamera";
		inside.AddComponent<Camera>();
		inside.AddComponent<Traffic>();
		GameObject outside = Hidden(Make("OutsideCamera", 4, 2, -4));
		outside.AddComponent<Camera>();
		GameObject pivot = Make("CameraPivot", 0, 1, 0);
		pivot.AddComponent<Pivotrotate>();
		GameObject money = Hidden(Make("MoneyIndication", 0, 2, 0));
		money.AddComponent<AudioSource>();
		money.AddComponent<MoneyMove>().cashsound = Clip("cash");

		GameObject car = Solid("car1", 0, 0, 0);
		car.tag = "Collider";
		car.AddComponent<Animation>();
		car.AddComponent<AudioSource>();
		Detection detection = car.AddComponent<Detection>();
		Destination destination = car.AddComponent<Destination>();
		TrafficChallan challan = car.AddComponent<TrafficChallan>();
		detection.Passengers = new GameObject[passengers];
		destination.Endingpoints = new GameObject[passengers];
		for (int i = 0; i < passengers; i++) {
			// Passengers stand on the kerb side at x 2, one every 20 units: with five, at z 20 to
			// 100. Their hidden end points start at z 300.
			detection.Passengers[i] = Person("passenger" + (i + 1), 2, 20 + 20 * i);
			destination.Endingpoints[i] = Hidden(Person("end" + (i + 1), 3, 300 + 20 * i));
		}
		destination.totalpassengers = passengers;
		detection.pivot = destination.pivot = pivot;
		detection.InsideCamera = destination.InsideCamera = inside.GetComponent<Camera>();
		detection.OutsideCamera = destination.OutsideCamera = outside.GetComponent<Camera>();
		detection.doorOpenSound = destination.DoorOpen = Clip("door");
		destination.MoneyIndication = money;
		challan.ticketObject = Hidden(Make("Ticket", 0, 2, 0));
		challan.trafficLight = Hidden(Make("TrafficLight", 0, 2, 0));

		GameObject signal = Make("signal", 0, 0, 10);
		signal.tag = "TDS";
		// The box, 6 by 2 by 1 at z 10, spans x -3 to 3 across the road. While disabled, it is
		// left out of raycasts and triggers.
		BoxCollider stopLine = signal.AddComponent<BoxCollider>();
		stopLine.size = new Vector3(6, 2, 1);
		stopLine.isTrigger = true;
		stopLine.enabled = false;
		TDS tds = signal.AddComponent<TDS>();
		tds.TrafficSignals = new[] { stopLine };
		tds.ActiveDelay = 3;
		tds.Disbaledelay = 5;

		Solid("trafficcar", -10, 0, 0).AddComponent<Movement>();
		Solid("destroy", -10, 0, 60).tag = "destroy";
		// The ground spans x -200 to 200 and z -50 to 450, with its top at y -0.5. Overlap tests
		// are strict, so the car's box, whose bottom is also at -0.5, does not touch it.
		Solid("ground", 0, -1, 200, 400, 1, 500);
		Make("door1", -2, 0, 0);
		Make("walker", -6, 0, 6).AddComponent<PassengerWalker>().height = 0.5f;
		GameObject sun = Make("Directional Light", 0, 10, 0);
		sun.AddComponent<Light>();
		sun.AddComponent<Lightcontrol>();
		Make("PassengerMarker", 2, 2, 20).AddComponent<PassengerAnimation>();
	}

	// someone at the kerb: a collider for the car's ray, and five animated parts that walk to or from the car
	static GameObject Person(string name, float x, float z) {
		// Only the person gets a collider; its five parts sit at the same point without one.
		GameObject person = Solid(name, x, 0, z);
		for (int part = 0; part < 5; part++)
			Make(name + "_" + part, x, 0, z, person).AddComponent<Animation>();
		return person;
	}
}
