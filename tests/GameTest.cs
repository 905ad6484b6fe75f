/*
 * Base for the test classes. Every test sends Console output into a buffer and then starts the
 * game, so assertions can search the text the game printed. It also finds scene objects and their
 * components by name.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts the game anew through the example's host and plays typed lines.</summary>
public abstract class GameTest : IDisposable {
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected GameTest () {
		// Redirecting before Game.Start puts the start-up output in the buffer too.
		Console.SetOut (output);
		Game.Start ();
	}
	public void Dispose () { Console.SetOut (console); }

	protected static void Do (params string[] lines) { foreach (string line in lines) Game.Do (line); }
	protected string Out { get { return output.ToString (); } }
	/// <summary>
	/// Escaping makes the text match literally. The count covers non-overlapping occurrences in all
	/// output so far.
	/// </summary>
	protected int Count (string text) { return Regex.Matches (Out, Regex.Escape (text)).Count; }
	protected static GameObject Find (string name) { return Host.Objects.First (o => o.name == name); }
	protected static bool Shown (string name) { return Find (name).activeInHierarchy; }
	protected static T Get<T> (string name) where T : Component { return Find (name).GetComponent<T> (); }
	protected static WheelCollider Wheel (string vehicle, int n) { return Get<WheelCollider> (vehicle + " wheel " + n); }
	protected static GameDialogs Dialogs { get { return Camera.main.GetComponent<GameDialogs> (); } }
}
