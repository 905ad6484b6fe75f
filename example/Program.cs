// The start: a console host that plays the Unity engine's part. It loads scene 0 and turns each
// typed line into touches, keys or moves, then runs frames at 30 a second.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static partial class Game {
	/// <summary>The fingers on the screen, by the name of the object each came down on.</summary>
	static List<KeyValuePair<string, Touch>> fingers = new List<KeyValuePair<string, Touch>> ();
	static int nextFinger;

	static void Main () {
		Start ();
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			Do (line);
		}
	}

	/// <summary>A new start of the game: the scene table, then scene 0.</summary>
	public static void Start () {
		Host.Reset ();
		fingers.Clear ();
		AddScenes ();
		Host.Load (0);
		Frame ();
	}

	/// <summary>One typed line: tap, down, slide, up, key escape, tilt, wait, move, load or look.</summary>
	public static void Do (string line) {
		string[] w = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		Func<int, float> number = i => w.Length > i ? float.Parse (w [i], CultureInfo.InvariantCulture) : 0;
		GameObject target = w.Length > 1 ? GameObject.Find (w [1]) : null;
		bool touch = w [0] == "tap" || w [0] == "down" || w [0] == "move";
		if (touch && target == null) {
			Console.WriteLine ("nothing named " + w [1] + " on the screen");
			return;
		}
		switch (w [0]) {
		case "tap":
			Press (w [1], 0, 0);
			Lift (w [1]);
			break;
		case "down":
			Press (w [1], number (2), number (3));
			break;
		case "slide":
			Finger (w [1], TouchPhase.Moved, number (2), number (3));
			Frames (2);
			break;
		case "up":
			Lift (w [1]);
			break;
		case "key":
			Host.PressKey (KeyCode.Escape);
			Frames (2);
			break;
		case "tilt":
			Input.acceleration = new Vector3 (number (1), 0, 0);
			Frames (2);
			break;
		case "wait":
			Frames ((int)Math.Round (number (1) / Host.FrameSeconds));
			break;
		case "move":
			target.transform.position = new Vector3 (number (2), number (3), number (4));
			Frames (2);
			break;
		case "load":
			int index;
			if (int.TryParse (w [1], out index)) Application.LoadLevel (index);
			else Application.LoadLevel (w [1]);
			Frames (2);
			break;
		case "look":
			Look ();
			break;
		default:
			Console.WriteLine ("unknown command: " + w [0]);
			break;
		}
	}

	static Vector2 ScreenPoint (string name, float dx, float dy) {
		GameObject o = GameObject.Find (name);
		Vector3 p = o ? Camera.main.WorldToScreenPoint (o.transform.position) : Vector3.zero;
		return new Vector2 (p.x + dx, p.y + dy);
	}
	static void Press (string name, float dx, float dy) {
		fingers.Add (new KeyValuePair<string, Touch> (name, new Touch { fingerId = nextFinger++, position = ScreenPoint (name, dx, dy), phase = TouchPhase.Began }));
		Frames (2);
	}
	static void Lift (string name) {
		Finger (name, TouchPhase.Ended, 0, 0);
		Frames (2);
	}
	/// <summary>Gives the finger on that object a phase, and for a slide its new offset.</summary>
	static void Finger (string name, TouchPhase phase, float dx, float dy) {
		int i = fingers.FindIndex (f => f.Key == name);
		if (i < 0) {
			Console.WriteLine ("no finger on " + name);
			return;
		}
		Touch t = fingers [i].Value;
		t.phase = phase;
		if (phase == TouchPhase.Moved) t.position = ScreenPoint (name, dx, dy);
		fingers [i] = new KeyValuePair<string, Touch> (name, t);
	}

	static void Frames (int count) {
		for (int i = 0; i < count && !Host.quit; i++) Frame ();
	}
	/// <summary>One frame with the fingers as they are; then a new or moved finger stays still, and a lifted one is gone.</summary>
	static void Frame () {
		Host.SetTouches (fingers.Select (f => f.Value).ToArray ());
		Host.Step ();
		fingers.RemoveAll (f => f.Value.phase == TouchPhase.Ended);
		for (int i = 0; i < fingers.Count; i++) {
			Touch t = fingers [i].Value;
			t.phase = TouchPhase.Stationary;
			fingers [i] = new KeyValuePair<string, Touch> (fingers [i].Key, t);
		}
	}

	/// <summary>The plain screen: the level, each visible sprite or text, each active wheel.</summary>
	static void Look () {
		Console.WriteLine ("level " + Application.loadedLevel);
		foreach (GameObject o in Host.Objects.Where (o => o.activeInHierarchy)) {
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer> ();
			TextMesh text = o.GetComponent<TextMesh> ();
			WheelCollider wheel = o.GetComponent<WheelCollider> ();
			if (sprite && sprite.enabled) Console.WriteLine ("sprite " + o.name + " [" + sprite.sprite.name + "]");
			if (text && text.text != "") Console.WriteLine ("text " + o.name + ": " + text.text);
			if (wheel) Console.WriteLine ("wheel " + o.name + ": motor " + wheel.motorTorque + ", brake " + wheel.brakeTorque + ", steer " + wheel.steerAngle);
		}
	}
}
