/*
 * Each test resets the shared static state in the constructor, loads a scene with Player, drives
 * it with touches, taps, hits and waits, and then asserts on the game's static fields and on the
 * scene objects' fields. Parallel runs are turned off because every test shares the same statics:
 * GameObject.all, Input, PlayerPrefs and the game's own static fields. Heard redirects Console,
 * where the stub's AudioSource and Debug.Log write, so that sound can be checked as text.
 * TapAndWait checks a delayed scene load by watching the first object in GameObject.all change.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scenes with the example's scene functions and runs them through the
/// example's frame loop, touching and tapping as the program does.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this constructor runs before every test and
	/// undoes what earlier tests left in the statics.
	/// </summary>
	public GameTests()
	{
		Screen.width = 800;
		Screen.height = 480;
		Time.deltaTime = 1f / 60f;
		LevelSelection.sound = true;
		LevelManager.deadamount = 0;
		PlayerData.SetLevel(3);
		Preloader.level_int = 3;
		TouchControl.handbrake = false;
		Player.fingers.Clear();
	}

	/// <summary>
	/// The extra Frame runs Start and one Update on every script, so the level's initial state is
	/// in place before the test touches anything.
	/// </summary>
	private static void Load(int scene)
	{
		Player.Load(scene);
		Player.Frame();
	}

	/// <summary>
	/// This throws a NullReferenceException when no object has the name, and an
	/// InvalidCastException when the component found is not a T.
	/// </summary>
	private static T Get<T>(string name) where T : Component
	{
		return (T)Player.Find(name).GetComponent(typeof(T));
	}

	private static Car_parked Car
	{
		get { return Get<Car_parked>("car"); }
	}

	/// <summary>
	/// Centre(name).Value throws InvalidOperationException when the named object has neither a
	/// picture nor a collider.
	/// </summary>
	private static void Touch(int id, TouchPhase phase, string name)
	{
		Player.Touch(id, phase, Player.Centre(name).Value);
	}

	private static void Tap(string name)
	{
		Player.Tap(Player.Centre(name).Value);
	}

	/// <summary>What the speaker and the log wrote while the action ran.</summary>
	private static string Heard(Action action)
	{
		// Console is restored in finally, so a failing action does not leave output redirected for
		// later tests.
		TextWriter console = Console.Out;
		StringWriter heard = new StringWriter();
		Console.SetOut(heard);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return heard.ToString();
	}

	/// <summary>Taps the button and checks that the scene is loaded anew half a second later.</summary>
	private static void TapAndWait(string name, int scene)
	{
		// Player.Load clears GameObject.all and rebuilds it, so a different first object means the
		// scene was loaded again. Wait turns seconds into seconds times 60 frames, so 0.4 s is 24
		// frames and 0.2 s is 12, which puts the two checks about 0.42 s and 0.62 s after the
		// tap's frame.
		GameObject first = GameObject.all[0];
		Tap(name);
		Player.Wait(0.4f);
		Assert.Same(first, GameObject.all[0]);
		Player.Wait(0.2f);
		Assert.NotSame(first, GameObject.all[0]);
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Fact]
	public void SplashTapLoadsNextScreenHalfASecondLaterAndATapBesideDoesNothing()
	{
		Load(0);
		// x 900 lies past the right edge of an 800-pixel screen, so it is outside the full-screen
		// splash picture.
		Player.Tap(new Vector2(900f, 100f));
		Player.Wait(1f);
		Assert.Equal(0, Application.loadedLevel);
		TapAndWait("Splash_screen", 2);
	}

	[Fact]
	public void WheelTurnsWithTheDragStopsAt360AndSpringsBack()
	{
		Load(3);
		SteeringControl wheel = Get<SteeringControl>("wheel_controller");
		// The wheel's pivot stands at 160, 160; the points lie at 0, 90, 180 and 270 degrees round it.
		Vector2 p0 = new Vector2(260f, 160f), p90 = new Vector2(160f, 60f), p180 = new Vector2(60f, 160f), p270 = new Vector2(160f, 260f);
		Player.Touch(1, TouchPhase.Began, p0);
		Player.Touch(1, TouchPhase.Moved, p90);
		// A quarter turn, from 0 to 90 degrees, is expected to give x 0.25.
		Assert.Equal(90f, wheel.finalangle, 2);
		Assert.Equal(0.25f, wheel.x, 3);
		// From 270 to 0 the step crosses the seam as +90; the turn stops at 360.
		foreach (Vector2 point in new[] { p180, p270, p0, p90 })
		{
			Player.Touch(1, TouchPhase.Moved, point);
		}
		// The four quarter steps would reach 450 degrees, and the turn is expected to stop at 360.
		Assert.Equal(360f, wheel.finalangle, 2);
		// From 0 back to 270 the step crosses the seam as -90.
		Player.Touch(1, TouchPhase.Moved, p0);
		// Going from p90 to p0 takes 90 off 360, and p0 to p270 takes another 90, which leaves
		// 180.
		Player.Touch(1, TouchPhase.Moved, p270);
		Assert.Equal(180f, wheel.finalangle, 2);
		Player.Touch(1, TouchPhase.Ended, p270);
		// After release the wheel is still above 0 after half a second and back at x 0 after one
		// second.
		Player.Wait(0.5f);
		Assert.True(wheel.finalangle > 0f);
		Player.Wait(0.5f);
		Assert.Equal(0f, wheel.x);
		// A finger that slides onto the free wheel takes it from where it enters, with no jump.
		Player.Touch(2, TouchPhase.Began, new Vector2(360f, 160f));
		Player.Touch(2, TouchPhase.Moved, p90);
		Player.Touch(2, TouchPhase.Moved, p90);
		Assert.Equal(0f, wheel.finalangle);
	}
	[Fact]
	public void DriveButtonsSetTheControlsAndTheNeedleFollowsTheSpeed()
	{
		Load(3);
		Touch(1, TouchPhase.Began, "FWD");
		Assert.Equal(new object[] { 1, false, 45, true }, new object[] { TouchControl.moveCar, TouchControl.handbrake, Car_Controller.maxtorque, TouchControl.controle_active });
		Player.Frame();
		Assert.Equal(60, Car_Controller.maxtorque);
		Touch(1, TouchPhase.Ended, "FWD");
		Touch(2, TouchPhase.Began, "RVE");
		Assert.Equal(new object[] { -1, 48 }, new object[] { TouchControl.moveCar, Car_Controller.maxtorque });
		Player.Frame();
		Assert.Equal(62, Car_Controller.maxtorque);
		Touch(2, TouchPhase.Ended, "RVE");
		// The joystick marks the controls, then the car's collider clears them.
		Touch(3, TouchPhase.Began, "car");
		// At 800 by 480 the joystick covers x 72 to 382 and y 43.2 to 353.2, so (350, 330) lies
		// inside it.
		Player.Touch(4, TouchPhase.Began, new Vector2(350f, 330f));
		Assert.False(TouchControl.controle_active);
		Touch(5, TouchPhase.Began, "stop");
		Assert.Equal(new object[] { 0, true, true }, new object[] { TouchControl.moveCar, TouchControl.handbrake, TouchControl.controle_active });
		// Deactivating the car stops Player.Send and Physics.Simulate from reaching its scripts
		// and body, so Car_Controller cannot overwrite the speed set next.
		Player.Find("car").active = false;
		Car_Controller.currentspeed = 2.5f;
		Player.Frame();
		Assert.Equal(62f, Player.Find("wheel_control_arrow").transform.localEulerAngles.y, 3);
	}

	[Fact]
	public void ForwardDrivesTheCarTheWheelTurnsItAndStopOrKinematicHoldsIt()
	{
		Load(3);
		Transform car = Player.Find("car").transform;
		Touch(1, TouchPhase.Began, "FWD");
		Player.Wait(3f);
		// The steady speed is 60/20 = 3, and after 3 s the car has covered about 1 - e^-3 ≈ 0.95
		// of the way there, about 2.85.
		Assert.InRange(Car_Controller.currentspeed, 2f, 4f);
		Player.Wait(10f);
		float settled = Car_Controller.currentspeed;
		Player.Wait(1f);
		Assert.Equal(settled, Car_Controller.currentspeed, 2);
		Assert.Equal(0f, car.localEulerAngles.y);
		// A quarter turn gives x 0.25, so at speed 3 the car yaws by 0.25 × 30 × 3 = 22.5 degrees
		// a second.
		Player.Touch(2, TouchPhase.Began, new Vector2(260f, 160f));
		Player.Touch(2, TouchPhase.Moved, new Vector2(160f, 60f));
		Player.Wait(1f);
		Assert.True(car.localEulerAngles.y > 10f);
		Touch(3, TouchPhase.Began, "stop");
		Assert.Equal(0f, Car_Controller.currentspeed);
		// A kinematic body ignores AddRelativeForce, and Simulate sets its velocity to zero, so
		// its position cannot change.
		car.rigidbody.isKinematic = true;
		Vector3 parked = car.position;
		Touch(4, TouchPhase.Began, "FWD");
		Player.Wait(1f);
		Assert.Equal(parked, car.position);
	}

	[Fact]
	public void HudLevelSelectLoadsScene2AndTheJoystickMarksTheControls()
	{
		Load(3);
		// Inside the joystick's area, outside every collider.
		Player.Touch(1, TouchPhase.Began, new Vector2(350f, 330f));
		Assert.True(TouchControl.controle_active);
		// (400, 240) lies right of the joystick, which ends at x 382, and it is outside every
		// collider.
		Player.Touch(2, TouchPhase.Began, new Vector2(400f, 240f));
		Assert.False(TouchControl.controle_active);
		TapAndWait("levelselection", 2);
	}

	[Theory]
	[InlineData(480, 320, 0.15f, 0.11f, 180f)]
	[InlineData(800, 480, 0.09f, 0.09f, 310f)]
	[InlineData(1024, 600, 0.075f, 0.075f, 310f)]
	public void JoystickAreaFollowsTheScreenBands(int width, int height, float x, float y, float size)
	{
		Screen.width = width;
		Screen.height = height;
		Load(3);
		GUITexture joystick = Get<GUITexture>("joystick_area");
		Assert.Equal(new Vector3(x, y, 0f), joystick.transform.position);
		Assert.Equal(size, joystick.pixelInset.width);
	}

	[Fact]
	public void StartHidesTheEndScreensAndParkingShowsWinUnlocksAndStopsEverything()
	{
		Load(3);
		Car_parked car = Car;
		// The predicate form passes only when none of the four screens is active.
		Assert.DoesNotContain(new[] { car.winscreen, car.losescreen, car.timeupscreen, car.congscreen }, o => o.active);
		Assert.True(car.audio_source2.isPlaying && car.audio_source3.isPlaying);
		Player.Park();
		Assert.True(car.winscreen.active);
		// Parking in scene 3 while the unlock is 3 raises it to scene 4.
		Assert.Equal(4, PlayerData.getLevel());
		Assert.DoesNotContain(new[] { car.control, car.timer, car.wheel_controller }, o => o.active);
		Assert.False(car.audio_source2.isPlaying || car.audio_source3.isPlaying);
		// Scene 22 is the last level, so parking there shows the congratulations screen instead of
		// the win screen.
		Load(22);
		Player.Park();
		Assert.True(Car.congscreen.active && !Car.winscreen.active);
	}

	[Fact]
	public void ACrashShowsLoseCountsOneDeathAndTheThirdLoadsThePreloader()
	{
		Load(3);
		// Player.Hit reaches every script on the car, since all of them carry the car's name; only
		// the "Collision" tag counts as a crash.
		Player.Hit("Wall");
		Assert.False(Car.losescreen.active);
		Assert.Contains("car_crash_clip", Heard(() => Player.Hit("Collision")));
		Player.Wait(1f);
		Assert.True(Car.losescreen.active);
		Assert.Equal(1, LevelManager.deadamount);
		// With two deaths already counted, the third crash sets scene 1 to load, and the Frame
		// inside Hit loads it at its end, so the check sees scene 1 and zero deaths at once.
		LevelManager.deadamount = 2;
		Load(3);
		Player.Hit("Collision");
		Assert.Equal(new[] { 1, 0 }, new[] { Application.loadedLevel, LevelManager.deadamount });
	}

	[Fact]
	public void TimeUpReplacesTheLoseScreen()
	{
		Load(3);
		Player.Hit("Collision");
		// Setting the flag directly skips two minutes of frames.
		Timer.timeup = true;
		Player.Frame();
		Assert.True(Car.timeupscreen.active && !Car.losescreen.active);
	}

	[Fact]
	public void HoldingTheAcceleratorRaisesTheEngineUnderItsCapAndReleaseFadesIt()
	{
		Load(3);
		AudioSource engine = Car.audio_source3;
		Touch(1, TouchPhase.Began, "Acc");
		Assert.Equal(0.05f, engine.volume, 3);
		Player.Wait(1f);
		Assert.Equal(0.55f, engine.volume, 3);
		Touch(1, TouchPhase.Ended, "Acc");
		Player.Wait(0.5f);
		Assert.Equal(0f, engine.volume);
	}

	[Fact]
	public void TimerRunsMinutesSecondsHundredthsAndTimesUpAtTwoMinutes()
	{
		Load(3);
		TextMesh timer = Get<TextMesh>("timer");
		// Counting the Load frame, 59.9 s is 3595 frames, about 59.92 s, and 0.3 s more makes 3613
		// frames, about 60.22 s. Another 59.6 s gives about 119.82 s, still under two minutes, and
		// the last 0.4 s passes 120.
		Player.Wait(59.9f);
		Assert.StartsWith("0:59:", timer.text);
		Player.Wait(0.3f);
		Assert.StartsWith("1:0:", timer.text);
		Player.Wait(59.6f);
		Assert.False(Timer.timeup);
		Player.Wait(0.4f);
		Assert.True(Timer.timeup && Car.timeupscreen.active);
	}

	[Fact]
	public void WinScreenPlayAgainReloadsAndNextLevelGoesThroughThePreloader()
	{
		// The tap on Playagain reloads scene 5. NextLevel loads the preloader, scene 1, with
		// level_int set to 6, and the preloader then waits its own half second before loading
		// scene 6.
		Load(5);
		Player.Park();
		TapAndWait("Playagain", 5);
		Assert.False(Car.winscreen.active);
		Player.Park();
		TapAndWait("NextLevel", 1);
		Assert.Equal(6, Preloader.level_int);
		Player.Wait(0.6f);
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void LoseScreenPlayAgainReloadsAndLevelSelectionLoadsIt()
	{
		Load(4);
		Player.Hit("Collision");
		TapAndWait("Playagain", 4);
		Player.Hit("Collision");
		TapAndWait("Levelselection", 2);
	}

	[Fact]
	public void FinalScreenPlayAgainLoadsTheSplash()
	{
		Load(22);
		Player.Park();
		TapAndWait("Playagain", 0);
	}

	[Fact]
	public void WinningAReplayedLevelKeepsTheUnlock()
	{
		// The unlock already stands at scene 6, so winning scene 4 must leave it there.
		PlayerData.SetLevel(6);
		Load(4);
		Player.Park();
		Assert.Equal(6, PlayerData.getLevel());
	}

	[Fact]
	public void SoundOffPlaysNoLoopNoCrashAndNoClick()
	{
		// The stub's AudioSource prints a "sound:" line for each Play, PlayOneShot and Stop, so no
		// such line means nothing was played.
		LevelSelection.sound = false;
		string heard = Heard(() =>
		{
			Load(3);
			Player.Hit("Collision");
			TapAndWait("Playagain", 3);
		});
		Assert.DoesNotContain("sound:", heard);
	}

	[Fact]
	public void LevelAudioAddsTwoSourcesTheFirstHoldingBgClip()
	{
		Load(3);
		LevelAudio levelAudio = Get<LevelAudio>("camera");
		// OfType keeps the order in which the components were added, so the first two are the ones
		// added first.
		AudioSource[] sources = levelAudio.gameObject.components.OfType<AudioSource>().ToArray();
		Assert.Equal(new[] { levelAudio.audio_source, levelAudio.audio_source1 }, sources.Take(2));
		Assert.Same(levelAudio.bg_clip, sources[0].clip);
	}

	[Fact]
	public void ThreadingSleepsLongerWhileFramesAreFastAndStopsWhenSlow()
	{
		Load(3);
		Threading threading = Get<Threading>("camera");
		// millisecondsToWait is private, so it is read through reflection.
		FieldInfo counter = typeof(Threading).GetField("millisecondsToWait", BindingFlags.NonPublic | BindingFlags.Instance);
		try
		{
			// 1/120 s frames count as fast, so after 20 of them a single Frame is expected to
			// sleep for at least 16 ms; 40 slow frames of 1/30 s then bring the counter down to 0
			// or below. The finally block puts deltaTime back even when an assertion fails.
			Time.deltaTime = 1f / 120f;
			for (int i = 0; i < 20; i++)
			{
				Player.Frame();
			}
			Stopwatch clock = Stopwatch.StartNew();
			Player.Frame();
			Assert.True(clock.ElapsedMilliseconds >= 16);
			Time.deltaTime = 1f / 30f;
			for (int i = 0; i < 40; i++)
			{
				Player.Frame();
			}
			Assert.True((int)counter.GetValue(threading) <= 0);
		}
		finally
		{
			Time.deltaTime = 1f / 60f;
		}
	}

	[Fact]
	public void RelativeOffsetsAreNegatedFromTheRightAndBottomOnly()
	{
		// 10 % of 800 is 80 and 10 % of 480 is 48; only the Right and Bottom anchors come out
		// negative.
		Assert.Equal(new[] { 80f, -80f, 48f, -48f }, new[] { GUIRelative.xPercentFrom(MUIxAnchor.Left, 800f, 0.1f), GUIRelative.xPercentFrom(MUIxAnchor.Right, 800f, 0.1f), GUIRelative.yPercentFrom(MUIyAnchor.Top, 480f, 0.1f), GUIRelative.yPercentFrom(MUIyAnchor.Bottom, 480f, 0.1f) });
	}

	[Fact]
	public void TappingHiSwapsItsTextureForHello()
	{
		Load(3);
		Test test = Get<Test>("camera");
		// The tap lands on the centre of the hi button's picture.
		Tap("hi");
		Assert.Same(test.hello, test.hi.texture);
	}
}
