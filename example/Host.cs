// The host: it does the engine's part. It builds each scene's objects with the game's scripts,
// their fields set as the scene would set them, loads scene 0 and passes the player's commands on.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Host
{
	/// <summary>
	/// Sets the device memory before Start, because Start loads scene 0 and wakes its scripts,
	/// which may read it. After that it runs one command per input line until input ends or a
	/// script quits the application.
	/// </summary>
	public static void Main()
	{
		SystemInfo.graphicsMemorySize = 2048;
		SystemInfo.systemMemorySize = 4096;
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Start()
	{
		// Levels come after the four fixed scenes, so Level_n gets scene index n + 3: Level_1 is 4
		// and Level_12 is 15. The order of this array is the index that LoadLevel(int) and
		// loadedLevel use.
		var levels = Enumerable.Range(1, 12).Select(n => ("Level_" + n, (Action)(() => LevelScene(n))));
		Engine.Start(new (string, Action)[] { ("Loading", LoadingScene), ("Main_Menu", MainMenuScene), ("Vehicle_Selection", VehicleSelectionScene), ("Level_Selection", LevelSelectionScene) }.Concat(levels).ToArray());
	}

	/// <summary>
	/// Runs one command of the player's; see the README.
	/// </summary>
	public static void Run(string line)
	{
		// Runs of spaces count as one separator, so a blank or all-space line yields no words and
		// does nothing.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		// Find matches only objects active in the hierarchy, so a hidden or absent object leaves
		// target null.
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		// Parsed from the last word for every command, in the invariant culture so "3.1" reads the
		// same on any machine. Only wait and slide use it.
		bool number = float.TryParse(words.Last(), NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
		switch (words[0])
		{
			// Runs round(value / 0.02) frames, e.g. 155 for "wait 3.1", and skips the two trailing
			// frames below.
			case "wait" when words.Length == 2 && number:
				Engine.Run(value);
				return;
			// The key is held through one frame, so GetKey sees it. The release then makes
			// GetKeyUp true in the first trailing frame, and the engine clears it at that frame's
			// end.
			case "press" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
				Input.Hold(key);
				Engine.Frame();
				Input.Release(key);
				break;
			case "look" when words.Length == 1:
				Look();
				return;
			// The when clause covers all three words. With three or more words, a missing target
			// (or, for enter, a missing second object) is reported by name and no frame runs.
			case "click" or "slide" or "enter" when words.Length >= 3 && (target == null || words[0] == "enter" && GameObject.Find(words[2]) == null):
				Console.WriteLine((target == null ? words[1] : words[2]) + " is not on screen");
				return;
			// An optional fourth word goes to the method as a string, and the engine converts it
			// to the parameter's type, so "Finish_Line_Unlock_Level 10" passes 10.
			case "click" when words.Length <= 4:
				target.SendMessage(words[2], words.Length == 4 ? words[3] : null);
				break;
			// Setting value fires onValueChanged only when the value differs, so sliding to the
			// current value calls nothing.
			case "slide" when words.Length == 3 && number && target.GetComponent<Slider>() != null:
				target.GetComponent<Slider>().value = value;
				break;
			// Acts as a physics trigger: the target's scripts get OnTriggerEnter with the second
			// object's Collider, which is null if that object has none.
			case "enter" when words.Length == 3:
				target.SendMessage("OnTriggerEnter", GameObject.Find(words[2]).GetComponent<Collider>());
				break;
			// Unknown or malformed commands run no frames, so time does not advance.
			default:
				Console.WriteLine("unknown command: " + line);
				return;
		}
		// The frame of the action, and the next, which shows a newly loaded scene started.
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>
	/// Prints the loaded scene index, then one line per active object in creation order. Each line
	/// adds the object's text in quotes, its image colour and its slider value where it has them.
	/// </summary>
	static void Look()
	{
		Console.WriteLine("scene " + Application.loadedLevel);
		foreach (GameObject go in Engine.objects.Where(go => go.activeInHierarchy))
		{
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			Slider slider = go.GetComponent<Slider>();
			Console.WriteLine("  " + go.name + (text != null ? " \"" + text.text + "\"" : "") + (image != null ? " " + image.color : "") + (slider != null ? " " + slider.value.ToString(CultureInfo.InvariantCulture) : ""));
		}
	}

	/// <summary>
	/// Never wakes the object. An active one stays unawoken until the scene load wakes every object
	/// after the builder returns, so fields the builder sets are in place for Awake.
	/// SetActive(false) comes after parenting, and waking an inactive object does nothing.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		if (!active)
		{
			go.SetActive(false);
		}
		return go;
	}

	/// <summary>
	/// Returns the new component, not the object, so callers use .gameObject where they need the
	/// object.
	/// </summary>
	static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Names run from first to last inclusive: ("Taxi_", 0, 3) makes Taxi_0 to Taxi_3, and
	/// ("Lock_", 1, 3) makes three objects.
	/// </summary>
	static GameObject[] MakeAll(string name, int first, int last, GameObject parent = null, bool active = true)
	{
		return Enumerable.Range(first, last - first + 1).Select(i => Make(name + i, parent, active)).ToArray();
	}

	static void LoadingScene()
	{
		// The music sources are children of SoundManager. If it is kept across loads, Kept checks
		// parents, so they are kept too.
		SoundManager sound = Make<SoundManager>("SoundManager");
		sound.menuMusic = Make<AudioSource>("Menu_Music", sound.gameObject);
		sound.gameplayMusic = Make<AudioSource>("Gameplay_Music", sound.gameObject);
		Make<AudioLoad>("AudioLoad");
		Make<Loading>("Loading");
	}

	static void MainMenuScene()
	{
		main_menu menu = Make<main_menu>("Menu");
		menu.main = Make("Main");
		menu.setting = Make("Settings");
		menu.quit = Make("Quit", active: false);
		menu.click = Make<AudioSource>("Click");
		menu.musicSlider = Make<Slider>("Music_Slider", menu.setting);
		// Stands in for the slider's On Value Changed event, so a slide command reaches
		// SetMusicLevel.
		menu.musicSlider.onValueChanged = menu.SetMusicLevel;
		GraphicsSetings graphics = Make<GraphicsSetings>("Graphics", menu.setting);
		graphics.RecomendedSettings = Make<Text>("Recommended", menu.setting);
		graphics.menu = menu.main;
		graphics.setting = menu.setting;
		graphics.LButton = Make<Image>("Low", menu.setting).gameObject;
		graphics.MButton = Make<Image>("Medium", menu.setting).gameObject;
		graphics.HButton = Make<Image>("High", menu.setting).gameObject;
		graphics.click = menu.click;
	}

	static void VehicleSelectionScene()
	{
		Vehicle_Selection_Script garage = Make<Vehicle_Selection_Script>("Vehicle_Selection");
		garage.nocash = Make("No_Cash", active: false);
		garage.Vehicles = MakeAll("Taxi_", 0, 3);
		garage.Single_Lock_Image = Make("Lock");
		garage.Enable_Vehicle_Spacification_Images = true;
		garage.Spacifications_Images = MakeAll("Specs_", 0, 3);
		garage.Enable_Multiple_Lock_Images = true;
		garage.Multiple_Lock_Images = MakeAll("Lock_", 1, 3);
		garage.Enable_Points_To_Unlock = true;
		garage.Points_To_Unlock = new[] { 1000, 2000, 3000 };
		garage.Enable_Display_Points = true;
		garage.Display_Points = Make<Text>("Points");
		garage.User_Given_Points = 1500;
		garage.Select_Buttton = Make("Select");
		garage.Buy_Buttton = Make("Buy");
		// Looked up by name in Start's list, where Level_Selection is index 3.
		garage.Next_Scene_Name = "Level_Selection";
		Make<rotate_cars>("Platform");
	}

	static void LevelSelectionScene()
	{
		Level_Selection levels = Make<Level_Selection>("Level_Selection");
		// Reflection gives every public field whose name starts with Lock_ an object of the same
		// name. No lock field is left null, and tests find each lock by its field name.
		foreach (FieldInfo field in typeof(Level_Selection).GetFields().Where(f => f.Name.StartsWith("Lock_")))
		{
			field.SetValue(levels, Make(field.Name));
		}
		Make<StartAppBackPlugin>("Canvas");
	}

	/// <summary>
	/// level runs 1 to 12. The end trigger is named by the number, so Level_3 has an object "3"
	/// that "enter Taxi_0 3" reaches.
	/// </summary>
	static void LevelScene(int level)
	{
		Game_manager game = Make<Game_manager>("Game_Manager");
		game.Timer = 90f;
		game.TimerText = Make<Text>("Timer");
		game.pause = Make("Pause", active: false);
		game.fail_panal = Make("Fail", active: false);
		game.controll_panal = Make("Controls", active: false);
		game.tilt = Make<Image>("Tilt", game.controll_panal).gameObject;
		game.btn = Make<Image>("Buttons", game.controll_panal).gameObject;
		game.str = Make<Image>("Steering", game.controll_panal).gameObject;
		game.game_objective = Make("Objective", active: false);
		typingeffect objective = Make<typingeffect>("Objective_Text", game.game_objective);
		objective.textBox = objective.gameObject.AddComponent<Text>();
		objective.fullText = "Pick up the passenger and drive to the end before time runs out.";
		objective.wordsPerSecond = 20f;
		GameObject complete = Make("Complete", active: false);
		Text cash = Make<Text>("Cash", complete);
		// The seated passenger carries an Animator, so its triggers are logged under its name. It
		// starts hidden while the standing one shows.
		GameObject seated = Make<Animator>("Seated_Passenger", active: false).gameObject;
		GameObject standing = Make("Passenger");
		GameObject startLine = Make("Start_Line");
		GameObject arrow = Make<rotate>("Arrow").gameObject;
		GameObject end = Make("END");
		// Each taxi gets its own Rigidbody, fare script, door and cameras, but all four share one
		// passenger pair, start line, arrow, end and completion panel.
		game.vehicles = MakeAll("Taxi_", 0, 3);
		foreach (GameObject vehicle in game.vehicles)
		{
			vehicle.AddComponent<Rigidbody>();
			cars fare = vehicle.AddComponent<cars>();
			fare.man_stand = standing;
			fare.man_sit = seated;
			fare.start_line = startLine;
			fare.arrow = arrow;
			fare.complete = complete;
			fare.END = end;
			fare.cash = cash;
			vehicle.AddComponent<EnterExitCar>().doorAnimator = Make<Animator>("Door", vehicle);
			GameObject rig = Make("Cameras", vehicle);
			// Four inactive cameras per taxi. Each taxi's rig gets a different camera script, and
			// Taxi_3 gets cam_4 through the default case.
			GameObject[] cams = MakeAll("Camera_", 1, 4, rig, false);
			switch (vehicle.name)
			{
				case "Taxi_0": rig.AddComponent<cam_1>().Cams = cams; break;
				case "Taxi_1": rig.AddComponent<cam_2>().Cams = cams; break;
				case "Taxi_2": rig.AddComponent<cam_3>().Cams = cams; break;
				default: rig.AddComponent<cam_4>().Cams = cams; break;
			}
		}
		// This collider is what enter passes to OnTriggerEnter, and its tag tells the start
		// trigger from the end one.
		Make<Collider>("Start").gameObject.tag = "start";
		Make<Collider>(level.ToString()).gameObject.tag = "end";
		// The hint goes after 5 s along with its child. The exhaust goes after 10 s but detaches
		// its child, so the child stays.
		Timed(Make("Hint"), 5f, false);
		Timed(Make("Exhaust"), 10f, true);
	}

	/// <summary>
	/// An object with one child, removed after timeOut seconds.
	/// </summary>
	static void Timed(GameObject go, float timeOut, bool detachChildren)
	{
		// Gives the object a child named after it, e.g. Hint_Child, so whether detaching happened
		// can be seen.
		Make(go.name + "_Child", go);
		TimedObjectDestructor destructor = go.AddComponent<TimedObjectDestructor>();
		// The time-out and detach flag are private fields, so reflection sets them. This runs
		// inside a scene builder, before the load wakes the script.
		typeof(TimedObjectDestructor).GetField("m_TimeOut", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(destructor, timeOut);
		typeof(TimedObjectDestructor).GetField("m_DetachChildren", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(destructor, detachChildren);
	}
}
