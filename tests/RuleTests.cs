/*
 * Tests the rules behind the jobs: clamped and toggled PlayerPrefs values, cash checks, platform
 * and screen settings, steering limits, timing thresholds and failure paths. Each is set up by
 * writing PlayerPrefs, Application, Screen or component fields before typed commands.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest {
	[Fact]
	public void BackKeyShowsTheExitAdOnEveryOtherPress () {
		// Three presses of escape give two exit ads, on the first and third press, and the dialog
		// stays open after the last.
		Do ("key escape", "tap no", "key escape", "tap no", "key escape");
		Assert.Equal (2, Count ("ad: showAd exit"));
		Assert.True (Shown ("dialogexit"));
	}

	[Fact]
	public void LevelOpenIsHeldBetweenOneAndFive () {
		// When the selection scene loads, a stored 6 is lowered to 5 and a stored 0 is raised to
		// 1. Colliders of locked levels are disabled.
		PlayerPrefs.SetInt ("LevelOpen", 6);
		Do ("load 1");
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.True (Get<BoxCollider> ("Level5").enabled);
		PlayerPrefs.SetInt ("LevelOpen", 0);
		Do ("load 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.False (Get<BoxCollider> ("Level2").enabled);
		Do ("key escape");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void ShopWithTooLittleCashOpensTheCashDialog () {
		// 4999 is one below the 5000 price, so buying fails and leaves the cash untouched.
		PlayerPrefs.SetInt ("Cash", 4999);
		Do ("load 7", "tap left", "tap buy");
		Assert.True (Shown ("cashdialog"));
		Assert.Equal (4999, PlayerPrefs.GetInt ("Cash"));
		Do ("tap okbutton", "tap select");
		Assert.False (Shown ("cashdialog"));
		Assert.Equal (7, Application.loadedLevel);
		Do ("tap right", "tap select");
		Assert.Equal (8, Application.loadedLevel);
		Assert.Equal (0, PlayerPrefs.GetInt ("choice"));
		Do ("load 7", "key escape");
		Assert.Equal (6, Application.loadedLevel);
	}

	[Fact]
	public void FourWheelDriveAndTheEditorsMouse () {
		// With four-wheel drive on, holding gas and brake together gives wheel 1 no torque.
		PlayerPrefs.SetInt ("fourwheeldrive", 1);
		Do ("load 2", "down gaspad", "down brakepad");
		Assert.Equal (0, Wheel ("bus", 1).motorTorque);
		Do ("up brakepad", "up gaspad");
		// After switching the platform to the editor and reloading, the gas pad drives wheels 1
		// and 3 at 600.
		Application.platform = RuntimePlatform.WindowsEditor;
		Do ("load 2", "down gaspad");
		Assert.Equal (600, Wheel ("bus", 1).motorTorque);
		Assert.Equal (600, Wheel ("bus", 3).motorTorque);
		Do ("up gaspad", "down brakepad");
		Assert.Equal (4.5f, Wheel ("bus", 3).brakeTorque, 3);
		Do ("up brakepad");
		Assert.Equal (0, Wheel ("bus", 3).brakeTorque);
		Do ("tap horn");
		Assert.Contains ("sound: horn", Out);
	}

	[Fact]
	public void Utils_PlacesPadsFromTheRightEdgeOfAWiderScreen () {
		Screen.width = 1600;
		Do ("load 2");
		Assert.Equal (1600 - 140, Camera.main.WorldToScreenPoint (Find ("gaspad").transform.position).x, 2);
	}

	[Fact]
	public void SteeringWheelHoldsAt270AndTiltSteers () {
		// The touch makes four quarter turns, 360 degrees, but the wheel holds at 270, and 270 /
		// 18 gives the 15-degree steer.
		Do ("load 2", "down wheel 0 60", "slide wheel 60 0", "slide wheel 0 -60", "slide wheel -60 0", "slide wheel 0 60");
		Assert.Equal (15, Wheel ("bus", 1).steerAngle, 3);
		Do ("up wheel");
		PlayerPrefs.SetInt ("steering", 1);
		Do ("tilt 0.5");
		Assert.Equal (10, Wheel ("bus", 2).steerAngle, 3);
	}

	[Fact]
	public void FinalBayHoldsTheBusAndTheTimer () {
		PlayerPrefs.SetInt ("fourwheeldrive", 1);
		Do ("load 2", "down gaspad", "move bus 0 1 20", "move bus 0 1 40", "move bus 0 1 60");
		float left = Get<TimeController> ("Main Camera").levelTime;
		Do ("wait 3");
		Assert.Equal (left, Get<TimeController> ("Main Camera").levelTime);
		// 1500 * 0.9 = 1350 is the brake torque expected on wheel 4 while the bus stands in the
		// final bay.
		Assert.Equal (1500 * 0.9f, Wheel ("bus", 4).brakeTorque, 2);
		Assert.Equal (0, Wheel ("bus", 1).motorTorque);
		Assert.False (Get<Rotation> ("bus").enabled);
	}

	[Fact]
	public void Level5AnyCrashFailsAfterTwoSeconds () {
		// On level 5 the unrealistic notice is up 1.8 seconds after a crash, and failed shows
		// between 1.8 and 2.1 seconds.
		Do ("load 5", "move bus 10 1 10", "wait 1.8");
		Assert.True (Shown ("unrealistic"));
		Assert.False (Shown ("failed"));
		Do ("wait 0.3");
		Assert.True (Shown ("failed"));
	}

	[Fact]
	public void RainStartsAtTheStopBeforeTheLast () {
		Do ("load 3", "move bus 0 1 20", "move bus 0 1 40", "move bus 0 1 60");
		Assert.False (Shown ("rain"));
		Do ("move bus 0 1 80");
		Assert.True (Shown ("rain"));
	}

	[Fact]
	public void RestartFlipsGamePlayAdAndSuccessRaisesTheCashFloor () {
		// Each restart flips GamePlayAd, to 1 and then back to 0, and the second restart shows the
		// exit ad.
		Do ("load 2", "tap pause", "tap restart");
		Assert.Equal (1, PlayerPrefs.GetInt ("GamePlayAd"));
		Do ("tap pause", "tap restart");
		Assert.Equal (0, PlayerPrefs.GetInt ("GamePlayAd"));
		Assert.Contains ("ad: showAd exit", Out);
		// Success lifts 500 cash to 2000 but leaves 7200 unchanged, and it sets timeScale to 0.
		PlayerPrefs.SetInt ("Cash", 500);
		Do ("load 4");
		Dialogs.Dia_Success ();
		Assert.Equal (2000, PlayerPrefs.GetInt ("Cash"));
		PlayerPrefs.SetInt ("Cash", 7200);
		Dialogs.Dia_Success ();
		Assert.Equal (7200, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void TooFewPicksAsksToFillAgain () {
		Do ("load 8");
		// Setting the pick count before tapping makes the load fall short. The notice then rises 3
		// units in one second.
		Get<excavatormovement> ("excavator1").howManyTimesPick = 2;
		Do ("tap joystick", "wait 3");
		Assert.True (Shown ("fillagain"));
		Assert.True (Shown ("joystick"));
		float y = Find ("fillagain").transform.localPosition.y;
		Do ("wait 1");
		Assert.Equal (y + 3, Find ("fillagain").transform.localPosition.y, 2);
	}

	[Fact]
	public void ApplyBreaksReachesTheExcavatorAndTheDumper () {
		Do ("load 8");
		Camera.main.GetComponent<VehicleController> ().ApplyBreaks (true);
		Assert.Contains ("excavator1 breaks", Out);
		Assert.Contains ("dumper breaks", Out);
	}
}
