/*
 * Plays the example's scenes through typed commands (tap, key, load, down, up, slide, wait, move)
 * and then checks shown objects, the loaded level, saved PlayerPrefs values, wheel torques and
 * angles, and printed lines. Some tests write PlayerPrefs or call dialog methods directly to reach
 * a state quickly.
 */
using UnityEngine;
using Xunit;

/// <summary>One test a job, driven by typed lines through the example's scenes.</summary>
public class JobTests : GameTest {
	[Fact]
	public void MainMenuOpensLinksAndTheExitDialog () {
		Do ("tap moreapps", "tap PrivacyPolicy", "tap feedback", "tap exit");
		Assert.Contains ("ad: showBanner", Out);
		Assert.Contains ("url: market://", Out);
		Assert.Contains ("url: http://", Out);
		Assert.Contains ("url: mailto:?subject=Feedback", Out);
		Assert.True (Shown ("dialogexit"));
		Assert.False (Shown ("play"));
		Do ("tap no");
		Assert.False (Shown ("dialogexit"));
		Assert.True (Shown ("play"));
		Do ("key escape", "tap yes");
		Assert.True (Host.quit);
	}

	[Fact]
	public void PlayOpensSelectionAndTheGameEndAdShowsOnReturn () {
		// Counting before the taps means the assertion measures only the ad added by returning to
		// the menu, whatever start-up printed.
		int ads = Count ("ad: showAd gameplay-end");
		Do ("tap play");
		Assert.Equal (1, Application.loadedLevel);
		Do ("key escape");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (ads + 1, Count ("ad: showAd gameplay-end"));
	}

	[Fact]
	public void LevelSelectionOpensUnlockedLevelsByName () {
		// With LevelOpen at 2, Level3 is locked and the scene stays at 1, while Level2 loads scene
		// 3.
		PlayerPrefs.SetInt ("LevelOpen", 2);
		Do ("load 1", "tap Level3");
		Assert.Equal (1, Application.loadedLevel);
		Do ("tap Level2");
		Assert.Equal (3, Application.loadedLevel);
		Do ("load 1", "tap back");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void ShopSellsTheSecondVehicleForCash () {
		// Worked numbers: 7200 cash minus the 5000 price leaves the 2200 shown after buying.
		PlayerPrefs.SetInt ("Cash", 7200);
		Do ("load 7", "tap left");
		Assert.Equal ("5000$", Get<TextMesh> ("price").text);
		Do ("tap buy");
		Assert.Equal ("2200$", Get<TextMesh> ("cash").text);
		Assert.Equal (1, PlayerPrefs.GetInt ("redtruckstatus"));
		Assert.False (Shown ("buy"));
		Do ("tap select");
		Assert.Equal (8, Application.loadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("choice"));
	}

	[Fact]
	public void PadsDriveTheWheels () {
		Do ("load 2", "down gaspad");
		// RuleTests checks the same pad at 1600 - 140 on a 1600-wide screen.
		Assert.Equal (730, Camera.main.WorldToScreenPoint (Find ("gaspad").transform.position).x, 2);
		Assert.Equal (600, Wheel ("bus", 3).motorTorque);
		Assert.Equal (600, Wheel ("bus", 4).motorTorque);
		Assert.Equal (0, Wheel ("bus", 1).motorTorque);
		Do ("wait 3");
		Assert.True (Get<CarController> ("bus").carIdle_audio.pitch > 1);
		Do ("up gaspad", "tap gearpad", "down gaspad");
		Assert.Equal (-600, Wheel ("bus", 3).motorTorque);
		Do ("up gaspad", "down brakepad");
		Assert.Equal (4.5f, Wheel ("bus", 1).brakeTorque, 3);
		Assert.Equal (0, Wheel ("bus", 3).motorTorque);
		Do ("up brakepad", "tap horn");
		Assert.Contains ("sound: horn", Out);
	}

	[Fact]
	public void SteeringWheelTurnsTheFrontWheels () {
		Do ("load 2", "down wheel 0 60", "slide wheel 60 0");
		// The touch goes from (0, 60) to (60, 0), a quarter turn. The expected steer is 90 / 18 =
		// 5 degrees, and releasing returns it to zero.
		Assert.Equal (90 / 18f, Wheel ("bus", 1).steerAngle, 3);
		Assert.Equal (90 / 18f, Wheel ("bus", 2).steerAngle, 3);
		Do ("up wheel");
		Assert.Equal (0, Wheel ("bus", 1).steerAngle);
	}

	[Fact]
	public void ExcavatorLoadsSandThenTheDumperTakesOver () {
		Do ("load 8", "tap joystick", "wait 3");
		Assert.True (Shown ("dumperarrow"));
		Assert.False (Shown ("joystick"));
		Assert.False (Get<CarController> ("excavator1").enabled);
		Assert.True (Get<CarController> ("dumper").enabled);
		Do ("move dumper 0 1 -20");
		// Moving the dumper to z = -20 puts the camera at z = -30, ten units behind it. No
		// SendMessage along the way may lack a receiver.
		Assert.Equal (-30, Camera.main.transform.position.z, 3);
		Assert.DoesNotContain ("no receiver", Out);
		Do ("wait 2");
		Assert.True (Shown ("sand"));
	}

	[Fact]
	public void LevelShowsOnlyTheChosenExcavator () {
		PlayerPrefs.SetInt ("choice", 1);
		Do ("load 8", "wait 0.1");
		Assert.True (Shown ("excavator2"));
		Assert.False (Shown ("excavator1"));
	}

	[Fact]
	public void DumperSnapsIntoParkingOnce () {
		Do ("load 8", "tap joystick", "wait 3", "move dumper 0 1 30");
		// Moved to z = 30, the dumper snaps to 31 and becomes kinematic. A second move to 29 stays
		// at 29 because the snap happens once.
		Assert.Equal (31, Find ("dumper").transform.position.z, 3);
		Assert.True (Shown ("parked"));
		Assert.True (Find ("dumper").rigidbody.isKinematic);
		Do ("move dumper 0 1 29");
		Assert.Equal (29, Find ("dumper").transform.position.z, 3);
	}

	[Fact]
	public void BusStopsTakePassengersAndLeadToTheFinalBay () {
		Do ("load 2", "move bus 0 1 20");
		// Driving to z = 20 snaps the bus to 21 at the first stop, starts the waiting passenger
		// and points the arrow at the next stop.
		Assert.Equal (21, Find ("bus").transform.position.z, 3);
		Assert.True (Get<movemwnt> ("waiting1").enabled);
		Assert.True (Shown ("stop2"));
		Assert.Equal (Find ("stop2"), Get<TargetPod> ("arrow").arrowTarget);
		Do ("wait 7");
		Assert.False (Shown ("waiting1"));
		Do ("move bus 0 1 40");
		Assert.True (Shown ("Parking2"));
		Assert.Equal (Find ("Parking2"), Get<TargetPod> ("arrow").arrowTarget);
	}

	[Fact]
	public void FinalBayEndsTheLevelWithSuccess () {
		// The success dialog appears between 6.8 and 7.1 seconds after the third move, and
		// LevelOpen rises to 2.
		Do ("load 2", "move bus 0 1 20", "move bus 0 1 40", "move bus 0 1 60", "wait 6.8");
		Assert.True (Get<movemwnt> ("rider2").enabled);
		Assert.False (Shown ("success"));
		Do ("wait 0.3");
		Assert.True (Shown ("success"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelOpen"));
	}

	[Fact]
	public void EachCrashCostsALifeAndTheLastFails () {
		// Each move to x = 10 is a crash, and each move back to x = 0 separates them. Lives hide
		// from life3 down, and failed shows only after the third crash.
		Do ("load 2", "move bus 10 1 10");
		Assert.False (Shown ("life3"));
		Assert.Contains ("sound: collides", Out);
		Do ("move bus 0 1 0", "move bus 10 1 20", "move bus 0 1 0");
		Assert.False (Shown ("life2"));
		Assert.False (Shown ("failed"));
		Do ("move bus 10 1 30");
		Assert.False (Shown ("life1"));
		Assert.True (Shown ("failed"));
	}

	[Fact]
	public void LightsSwapAndRunningARedLightFails () {
		// After 1.1 seconds the light is green. Twenty more seconds turn it red, and moving to x =
		// -10 then fails the level.
		Do ("load 2", "wait 1.1");
		Assert.True (Shown ("green"));
		Assert.False (Shown ("red"));
		Assert.False (Shown ("signal"));
		Do ("wait 20");
		Assert.True (Shown ("red"));
		Do ("move bus -10 1 10");
		Assert.True (Shown ("failed"));
	}

	[Fact]
	public void DialogsPauseResumeAndMoveOn () {
		Do ("load 2");
		Assert.True (Shown ("title"));
		Do ("wait 3.1");
		Assert.False (Shown ("title"));
		Do ("tap pause");
		Assert.True (Shown ("paused"));
		Assert.False (Shown ("gaspad"));
		Do ("tap resume");
		Assert.False (Shown ("paused"));
		Assert.True (Shown ("gaspad"));
		Dialogs.Dia_Success ();
		Do ("tap next", "wait 0.1", "down gaspad");
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (600, Wheel ("bus", 3).motorTorque);
		Dialogs.Dia_GameOver ();
		Do ("up gaspad", "tap main");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void TimerShowsTimesUpAtZero () {
		// A 59.9-second wait leaves the timer short of zero, and 0.2 more crosses it.
		Do ("load 2", "wait 59.9");
		Assert.False (Shown ("timesup"));
		Do ("wait 0.2");
		Assert.True (Shown ("timesup"));
		Assert.True (TimeController.isTimeOver);
		Assert.False (Shown ("gaspad"));
	}

	[Fact]
	public void SmallParts () {
		Do ("load 0");
		// The menu scene loads again here, and only one music object may exist afterwards.
		Assert.Single (Host.Objects, o => o.name == "music");
		Do ("load 7", "wait 1");
		// Only the y component of the rotation is compared, to two places, against an 18-degree
		// turn about y after one second.
		Assert.Equal (Quaternion.Euler (0, 18, 0).y, Find ("yellow").transform.rotation.y, 2);
		Do ("load 2", "wait 0.1");
		Host.DrawGizmos ();
		Assert.Equal (2, Gizmos.lines.Count);
	}
}
