// Does the Unity editor's part: builds each scene from code, as a scene file would, calls what Unity
// calls, plays frames on the stand-in (stubs/UnityEngine) and prints what happens.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main() {
		Console.WriteLine("== Path");
		// The first argument is the handle every point shares; the other four are the point
		// positions, the corners of a square of side 4 in the x-z plane, so path indexes run from
		// 0 to 3.
		BezierPath path = BuildPath(new Vector3(0, 0, 2), new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(4, 0, 4), new Vector3(0, 0, 4));
		// The path tests also run this pass after building a path and after moving a point, before
		// they read positions from it.
		DrawGizmos(path);
		// The two followers differ only in backwards. AddComponent has already run their Awake,
		// but Start waits for the first frame, after path and backwards are set.
		BetterPathController forwards = BuildFollower(path, false), backwards = BuildFollower(path, true);
		// Twenty frames of 0.25 s play 5 s of time, and the positions print at 1, 2, 3, 4 and 5 s.
		// Each frame adds its delta to Time.time before any Update, so the first Update already
		// sees 0.25.
		for (int frame = 1; frame <= 20; frame++) {
			Engine.Frame(0.25f);
			if (frame % 4 == 0)
				Console.WriteLine(Time.time + " s: forwards at " + forwards.transform.position + ", backwards at " + backwards.transform.position);
		}
		// Arguments are point indexes. Per the path tests, a whole k gives PathPoints[k], a
		// fraction lies on the curve between two points, and -1 and 9 give the first and last
		// point.
		foreach (float t in new[] { -1, 0.5f, 1, 2.5f, 9 })
			Console.WriteLine("GetPositionOnPath(" + t + ") = " + path.GetPositionOnPath(t));
		path.gameObject.SendMessage("DebugPrintPathPointOrder");

		Console.WriteLine("== Airlock");
		// Reset drops every object, pending call and key and sets time to 0, so the path and
		// followers get no more frames.
		Engine.Reset();
		AirlockController airlock = BuildAirlock();
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		// The tag is set before the message because the airlock test shows an untagged object
		// leaving keeps the colliders off.
		airlock.gameObject.SendMessage("OnTriggerExit", player.AddComponent<Collider>());
		foreach (GameObject part in airlock.airlockParts)
			Console.WriteLine("after the player left: " + part.name + " collider enabled " + part.GetComponent<Collider>().enabled);

		Console.WriteLine("== Main menu");
		Engine.Reset();
		MenuMouseover[] entries = BuildMenu();
		Engine.Frame(0);
		// Per the menu tests, this shows only the Options text and sets MenuLocation to 1.
		entries[1].gameObject.SendMessage("ShowText");
		MainMenuController menu = GameObject.Find("Canvas").GetComponent<MainMenuController>();
		foreach (GameObject text in menu.main)
			Console.WriteLine(text.name + " active " + text.activeSelf);
		Console.WriteLine("MenuLocation " + menu.MenuLocation);
		entries[1].ShowAbout();
		Console.WriteLine("ShowAbout: About active " + entries[1].About.activeSelf + ", Return active " + entries[1].Return.activeSelf);
		entries[1].ReturnMenu();
		Console.WriteLine("ReturnMenu: About active " + entries[1].About.activeSelf + ", Return active " + entries[1].Return.activeSelf);
		entries[0].Play();
		Console.WriteLine("Play loads " + Engine.scene);

		Console.WriteLine("== Splash");
		Engine.Reset();
		SplashScreen splash = BuildSplash();
		Text line = splash.GetComponentInChildren<Text>();
		// shown starts null, so the text left by the first frame prints unless it is still null.
		// music and skip hold the last printed state, so only changes print.
		string shown = null;
		bool music = false, skip = false;
		// The first pass uses dt 0, so Start runs at time 0. Later passes step 0.25 s, and 240 of
		// them reach 60 s.
		for (float dt = 0; Time.time < 60; dt = 0.25f) {
			Engine.Frame(dt);
			if (line.text != shown)
				Console.WriteLine(Time.time + " s: line \"" + (shown = line.text) + "\"");
			if (splash.sound.isPlaying != music)
				Console.WriteLine(Time.time + " s: music " + ((music = splash.sound.isPlaying) ? "starts" : "stops"));
			if (splash.skip.activeSelf != skip)
				Console.WriteLine(Time.time + " s: skip prompt " + ((skip = splash.skip.activeSelf) ? "shows" : "hides"));
		}
		// The key counts for the next frame only. The splash tests show a press clears the line,
		// shows the loading text and loads CurrentLevel.
		Engine.Press("space");
		Engine.Frame(0.25f);
		Console.WriteLine("space: line \"" + line.text + "\", loading text active " + splash.loadingtext.activeSelf + ", loads " + Engine.scene);
	}

	/// <summary>
	/// The points are children of the path, each with the same Handle, listed in PathPoints.
	/// </summary>
	public static BezierPath BuildPath(Vector3 handle, params Vector3[] positions) {
		BezierPath path = new GameObject("Path").AddComponent<BezierPath>();
		for (int i = 0; i < positions.Length; i++) {
			GameObject go = new GameObject("Point " + i);
			// Setting parent adds the point to the path's transform children, the list that
			// GetComponentInChildren walks.
			go.transform.parent = path.transform;
			go.transform.position = positions[i];
			// AddComponent runs Awake at once, so PathPoint's Awake sees the position but not yet
			// the Handle set next.
			PathPoint point = go.AddComponent<PathPoint>();
			point.Handle = handle;
			path.PathPoints.Add(point);
		}
		return path;
	}

	/// <summary>
	/// The editor's gizmo pass: the points, then the path.
	/// </summary>
	public static void DrawGizmos(BezierPath path) {
		foreach (PathPoint point in path.PathPoints)
			point.gameObject.SendMessage("OnDrawGizmos");
		path.gameObject.SendMessage("OnDrawGizmos");
	}

	public static BetterPathController BuildFollower(BezierPath path, bool backwards) {
		BetterPathController follower = new GameObject("Follower").AddComponent<BetterPathController>();
		follower.path = path;
		follower.backwards = backwards;
		return follower;
	}

	/// <summary>
	/// Two parts whose Colliders are off: the airlock stands open.
	/// </summary>
	public static AirlockController BuildAirlock() {
		AirlockController airlock = new GameObject("Airlock").AddComponent<AirlockController>();
		airlock.airlockParts = new[] { new GameObject("Door"), new GameObject("Wall") };
		foreach (GameObject part in airlock.airlockParts)
			part.AddComponent<Collider>().enabled = false;
		return airlock;
	}

	/// <summary>
	/// A "Canvas" with MainMenuController and three entries, each with its hidden text and a
	/// MenuMouseover that shares the hidden panels and the menu.
	/// </summary>
	public static MenuMouseover[] BuildMenu() {
		MainMenuController controller = new GameObject("Canvas").AddComponent<MainMenuController>();
		GameObject menu = new GameObject("Menu");
		GameObject about = Hidden("About"), controls = Hidden("Controls"), credits = Hidden("Credits"), back = Hidden("Return");
		string[] names = { "Play", "Options", "Quit" };
		MenuMouseover[] entries = new MenuMouseover[names.Length];
		for (int i = 0; i < names.Length; i++) {
			// Each text joins main before its entry is made, so main[i] is entries[i].myText, and
			// i is the index that hovering stores in MenuLocation.
			controller.main.Add(Hidden(names[i] + " text"));
			entries[i] = new GameObject(names[i]).AddComponent<MenuMouseover>();
			entries[i].myText = controller.main[i];
			entries[i].About = about;
			entries[i].Controls = controls;
			entries[i].Credits = credits;
			entries[i].Return = back;
			entries[i].menu = menu;
		}
		return entries;
	}

	/// <summary>
	/// SplashScreen with its child Text, hidden loading text and skip prompt, and an AudioSource.
	/// </summary>
	public static SplashScreen BuildSplash() {
		GameObject go = new GameObject("Splash");
		GameObject line = new GameObject("Line");
		line.transform.parent = go.transform;
		line.AddComponent<Text>();
		// It is added after the child Text exists. Its Awake runs before loadingtext, skip and
		// sound are set, and its Start on the first frame sees all three.
		SplashScreen splash = go.AddComponent<SplashScreen>();
		splash.loadingtext = Hidden("Loading text");
		splash.skip = Hidden("Skip prompt");
		splash.sound = go.AddComponent<AudioSource>();
		return splash;
	}

	/// <summary>
	/// Inactive objects get no Start or Update from Frame, and GameObject.Find skips them.
	/// </summary>
	private static GameObject Hidden(string name) {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}
}
