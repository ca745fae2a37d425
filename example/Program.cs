// The host's part of Unity: the Menu and Game scenes, and a frame loop fed from stdin.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scenes.Menu and Scenes.Game each empty the engine first, so a scene switch never keeps objects,
/// scripts, coroutines or trigger contacts from the scene before.
/// </summary>
public static class Scenes {
	public static void Menu() {
		Engine.Clear();
		new GameObject("Menu").AddComponent<MenuManager>();
	}

	public static void Game() {
		Engine.Clear();
		var cam = Place("Main Camera", "MainCamera", 0f, 3f, -10f);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		var manager = cam.AddComponent<GameManager>();
		cam.AddComponent<GameCamera>();
		cam.AddComponent<TextDisplay>();
		var player = Place("Player", "Player", 0f, 1f, 0f);
		player.AddComponent<BoxCollider>();
		player.AddComponent<Animator>();
		var physics = player.AddComponent<PlayerPhysics>();
		// Bit 8 matches the layer that Box gives solid boxes, so the player's ray casts see ground
		// and block but never the trigger boxes on layer 0.
		physics.collisionMask = 1 << 8;
		physics.playerModel = player;
		player.AddComponent<PlayerController>();
		manager.player = player;
		manager.jumpSound = new AudioClip { name = "jump" };
		manager.screamSounds = new[] { new AudioClip { name = "scream1" }, new AudioClip { name = "scream2" } };
		Place("Respawn", "Respawn", 0f, 1f, 0f);
		Place("Finish", "Finish", 55f, 0f, 0f);
		// Box takes edges, not a centre: left -5 and right 20 give a box centred at x 7.5, 25
		// wide, with its top at y 0. The run meets a hole between x 20 and x 26.
		Box("Ground", -5f, 20f, -10f, 0f, false);
		Box("Ground", 26f, 80f, -10f, 0f, false);
		Box("Block", 39.5f, 40.5f, 0f, 1f, false);
		// The gap trigger lies below the ground top (y -3 to -1), so only a runner that has
		// dropped into the hole overlaps it.
		Box("Gap", 20.1f, 25.9f, -3f, -1f, true).AddComponent<FallenDetection>();
		Box("Patter", 7.5f, 8.5f, 0.1f, 4f, true).AddComponent<Patter>().patterList = new[] { "NICE RUNNING.", "KEEP GOING." };
	}

	static GameObject Place(string name, string tag, float x, float y, float z) {
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Edges become a centre and a size, e.g. block 39.5..40.5 by 0..1 gives centre (40, 0.5) and
	/// size (1, 1). Solid boxes go on layer 8 and triggers on layer 0.
	/// </summary>
	static GameObject Box(string name, float left, float right, float bottom, float top, bool trigger) {
		var go = Place(name, null, (left + right) / 2f, (bottom + top) / 2f, 0f);
		go.layer = trigger ? 0 : 8;
		var box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(right - left, top - bottom, 1f);
		box.isTrigger = trigger;
		return go;
	}
}

public static class Program {
	/// <summary>
	/// Each stdin line either sets one frame's input and runs one frame, or gives a number of
	/// frames to run with no input. It then prints positions (or "menu") and any label, sound or
	/// URL seen during those frames.
	/// </summary>
	public static void Main() {
		Screen.width = 800;
		Screen.height = 600;
		Engine.levels["Game"] = Scenes.Game;
		Scenes.Menu();
		// A label is printed once it has stayed the same for two frames in a row, and not again
		// until it changes.
		string line, label = "";
		bool labelShown = false;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			// Input commands run one frame, because Engine.Frame clears Input and GUI.click at the
			// end of each frame.
			int frames = 1;
			if (words[0] == "jump") {
				Input.down.Add("Jump");
			} else if (words[0] == "tap") {
				Input.touchCount = 1;
			} else if (words[0] == "escape") {
				Input.down.Add("Escape");
			} else if (words[0] == "click" && words.Length == 3) {
				GUI.click = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
			} else if (!int.TryParse(words[0], out frames)) {
				Console.Error.WriteLine("unknown command: " + line);
				continue;
			}
			var events = new List<string>();
			// The run stops early if a frame calls Application.Quit.
			for (int i = 0; i < frames && !Application.quit; i++) {
				Engine.Frame(1f / 60f);
				string drawn = string.Concat(GUI.labels);
				if (drawn != label) {
					labelShown = false;
				} else if (!labelShown && drawn != "") {
					events.Add("  label: " + drawn);
					labelShown = true;
				}
				label = drawn;
				// The menu scene has no camera. Played clips are cleared each frame, so each clip
				// is reported once.
				var cam = GameObject.FindWithTag("MainCamera");
				if (cam) {
					var played = cam.GetComponent<AudioSource>().played;
					events.AddRange(played.ConvertAll(clip => "  sound: " + clip.name));
					played.Clear();
				}
				if (Application.openedURL != null) {
					events.Add("  url: " + Application.openedURL);
					Application.openedURL = null;
				}
			}
			var player = GameObject.FindWithTag("Player");
			// Finding a Player means the game scene is loaded; otherwise the menu is showing.
			Console.WriteLine(player ? line + ": player " + player.transform.position + " camera " + GameObject.FindWithTag("MainCamera").transform.position : line + ": menu");
			events.ForEach(Console.WriteLine);
			if (Application.quit) {
				Console.WriteLine("quit");
			}
		}
	}
}
