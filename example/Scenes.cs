/*
 * Player.Load calls Build right after clearing GameObject.all, and before it sends Awake, so every
 * object made here belongs to the new scene and every script field set here is in place when Awake
 * runs. Scene 0 is the splash, 1 the preloader and 2 the level selection; every other number
 * builds the same level. Level creates the HUD, the wheel, the drive colliders, the end screens
 * and the car, then hands the car's Car_parked the objects it switches on and off. Positions are
 * computed from Screen's size at the moment of the build.
 */
using UnityEngine;

/// <summary>
/// Each scene's objects, named after the inspector field that points at them. Clips and textures
/// are blank placeholders named after their field. Buttons are laid out in steps of a fifth of the
/// screen's height.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Any number other than 0, 1 or 2, including a negative one, falls through to Level.
	/// </summary>
	public static void Build(int scene)
	{
		if (scene == 0)
		{
			Scenes.Splash();
		}
		else if (scene == 1)
		{
			new GameObject("preloader").AddComponent(typeof(Preloader));
		}
		else if (scene == 2)
		{
			new GameObject("level_selection").AddComponent(typeof(LevelSelection));
		}
		else
		{
			Scenes.Level();
		}
	}

	/// <summary>
	/// These read Screen each time, so objects follow the size at build time; changing Screen later
	/// moves nothing that is already built.
	/// </summary>
	private static float W { get { return Screen.width; } }

	private static float H { get { return Screen.height; } }

	/// <summary>
	/// On a 480-pixel-high screen S is 96, so a button is 96 pixels square.
	/// </summary>
	private static float S { get { return Screen.height / 5f; } }

	private static T Add<T>(GameObject gameObject) where T : Component
	{
		return (T)gameObject.AddComponent(typeof(T));
	}

	private static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	private static Texture2D Picture(string name)
	{
		return new Texture2D { name = name };
	}

	/// <summary>
	/// The transform stays at the origin, so GetScreenRect equals pixelInset until a script moves
	/// the transform.
	/// </summary>
	private static GUITexture Button(string name, float x, float y, float size)
	{
		GUITexture button = Scenes.Add<GUITexture>(new GameObject(name));
		button.texture = Scenes.Picture(name);
		button.pixelInset = new Rect(x, y, size, size);
		return button;
	}

	/// <summary>
	/// The stub's Physics.Raycast tests screen points against this rectangle, so an Area is what a
	/// touch or tap can hit.
	/// </summary>
	private static GameObject Area(string name, Rect area)
	{
		GameObject gameObject = new GameObject(name);
		Scenes.Add<Collider>(gameObject).area = area;
		return gameObject;
	}

	private static GameObject MainCamera()
	{
		// The tag is what Camera.mainCamera searches for.
		GameObject camera = new GameObject("camera") { tag = "MainCamera" };
		camera.AddComponent(typeof(Camera));
		return camera;
	}

	/// <summary>An object with the script and the AudioSource that its this.audio plays on.</summary>
	private static T WithAudio<T>(string name) where T : Component
	{
		GameObject gameObject = new GameObject(name);
		gameObject.AddComponent(typeof(AudioSource));
		return Scenes.Add<T>(gameObject);
	}

	public static void Splash()
	{
		Scenes.MainCamera();
		// The splash picture covers the whole screen, and Next_Screen 2 is the level selection.
		SPlashScreen splash = Scenes.Add<SPlashScreen>(new GameObject("splash"));
		splash.Splash_screen = Scenes.Add<GUITexture>(new GameObject("Splash_screen"));
		splash.Splash_screen.pixelInset = new Rect(0f, 0f, Scenes.W, Scenes.H);
		splash.Splash_screen.texture = Scenes.Picture("Splash_screen");
		splash.Next_Screen = 2;
		splash.audio_clip = Scenes.Clip("audio_clip");
	}

	public static void Level()
	{
		// At 800 by 480, S is 96, so right is 684.8, top is 364.8 and middle is 192.
		float right = Scenes.W - 1.2f * Scenes.S;
		float top = Scenes.H - 1.2f * Scenes.S;
		float middle = Scenes.H / 2f - 0.5f * Scenes.S;
		GameObject camera = Scenes.MainCamera();
		LevelAudio levelAudio = Scenes.Add<LevelAudio>(camera);
		levelAudio.bg_clip = Scenes.Clip("bg_clip");
		levelAudio.start_clip = Scenes.Clip("start_clip");
		levelAudio.car_crash_clip = Scenes.Clip("car_crash_clip");
		Scenes.Add<Threading>(camera);
		Test test = Scenes.Add<Test>(camera);
		// The hi button is centred horizontally in the top row.
		test.hi = Scenes.Button("hi", Scenes.W / 2f - 0.5f * Scenes.S, top, Scenes.S);
		test.hello = Scenes.Picture("hello");

		// The HUD's pictures of the drive buttons stand where their colliders are.
		TouchControl hud = Scenes.WithAudio<TouchControl>("HUD");
		// The drive buttons form a column at the right edge, at y 249.6, 134.4 and 19.2 on an 800
		// by 480 screen, with 0.2 S between rows; the FWD, stop and RVE colliders below take the
		// same rectangles, so a touch on Acc, brake or gear lands on the matching collider.
		hud.Acc = Scenes.Button("Acc", right, 2.6f * Scenes.S, Scenes.S);
		hud.brake = Scenes.Button("brake", right, 1.4f * Scenes.S, Scenes.S);
		hud.gear = Scenes.Button("gear", right, 0.2f * Scenes.S, Scenes.S);
		hud.camera_change = Scenes.Button("camera_change", right, top, Scenes.S);
		hud.levelselection = Scenes.Button("levelselection", 0.2f * Scenes.S, top, Scenes.S);
		// The joystick's picture starts as a 310-pixel square at the origin.
		hud.joystick_area = Scenes.Button("joystick_area", 0f, 0f, 310f);
		// joystick_area_tran is the button's own transform, so moving it moves the picture's
		// screen rectangle.
		hud.joystick_area_tran = hud.joystick_area.transform;
		hud.forward = Scenes.Picture("forward");
		hud.reverse = Scenes.Picture("reverse");
		hud.audio_clip = Scenes.Clip("audio_clip");

		// The wheel's collider is its touchrect, turned from GUI space to the screen's.
		bool large = Scenes.W > 480f && Scenes.H > 320f;
		GameObject wheel_controller = Scenes.Area("wheel_controller", large ? new Rect(10f, 15f, 300f, 300f) : new Rect(15f, 0f, 175f, 175f));
		SteeringControl steering = Scenes.Add<SteeringControl>(wheel_controller);
		steering.wheel = Scenes.Picture("wheel");
		// wheel_control_arrow has no component of its own; it is the needle that RayCastController
		// turns through the Arrow field.
		GameObject wheel_control_arrow = new GameObject("wheel_control_arrow");
		GameObject control = new GameObject("control");
		RayCastController rayCast = Scenes.Add<RayCastController>(control);
		rayCast.cam1 = (Camera)camera.GetComponent(typeof(Camera));
		rayCast.Arrow = wheel_control_arrow.transform;
		Scenes.Area("FWD", new Rect(right, 2.6f * Scenes.S, Scenes.S, Scenes.S));
		Scenes.Area("stop", new Rect(right, 1.4f * Scenes.S, Scenes.S, Scenes.S));
		Scenes.Area("RVE", new Rect(right, 0.2f * Scenes.S, Scenes.S, Scenes.S));
		GameObject timer = new GameObject("timer");
		timer.AddComponent(typeof(TextMesh));
		timer.AddComponent(typeof(Timer));

		// The end screens' buttons of the same name share a place.
		float first = Scenes.W / 2f + 0.2f * Scenes.S;
		float second = Scenes.W / 2f + 1.4f * Scenes.S;
		WinScreen winscreen = Scenes.WithAudio<WinScreen>("winscreen");
		winscreen.Playagain = Scenes.Button("Playagain", first, middle, Scenes.S);
		winscreen.NextLevel = Scenes.Button("NextLevel", second, middle, Scenes.S);
		winscreen.audio_clip = Scenes.Clip("audio_clip");
		// The lose screen and the time-up screen are two LoseScreen objects, each with its own
		// pair of buttons; _levelselection 2 is the level-selection scene.
		LoseScreen[] loseScreens = new LoseScreen[] { Scenes.WithAudio<LoseScreen>("losescreen"), Scenes.WithAudio<LoseScreen>("timeupscreen") };
		foreach (LoseScreen loseScreen in loseScreens)
		{
			// Because the end screens' buttons share names and places, Player.Find returns
			// whichever one is active, and a tap at that point lands at the same spot whichever
			// screen shows.
			loseScreen.Playagain = Scenes.Button("Playagain", first, middle, Scenes.S);
			loseScreen.Levelselection = Scenes.Button("Levelselection", second, middle, Scenes.S);
			loseScreen._levelselection = 2;
			loseScreen.audio_clip = Scenes.Clip("audio_clip");
		}
		GameWin congscreen = Scenes.WithAudio<GameWin>("congscreen");
		congscreen.Playagain = Scenes.Button("Playagain", first, middle, Scenes.S);
		congscreen.audio_clip = Scenes.Clip("audio_clip");

		// The car, seen below the end screens' buttons.
		GameObject car = Scenes.Area("car", new Rect(first, 0.2f * Scenes.S, Scenes.S, Scenes.S));
		// With the stub's physics, drag 1 and mass 20 make a steady push F settle at F/20 units
		// per second, which is 3 at a maxtorque of 60.
		Rigidbody body = Scenes.Add<Rigidbody>(car);
		body.mass = 20f;
		body.drag = 1f;
		// Car_Controller turns the car by this script's x.
		Scenes.Add<Car_Controller>(car).steering = steering;
		Car_parked parked = Scenes.Add<Car_parked>(car);
		parked.wheel_controller = wheel_controller;
		parked.wheel_control_arrow = wheel_control_arrow;
		parked.winscreen = winscreen.gameObject;
		parked.losescreen = loseScreens[0].gameObject;
		parked.timeupscreen = loseScreens[1].gameObject;
		parked.congscreen = congscreen.gameObject;
		parked.control = control;
		parked.timer = timer;
		parked.car_start = Scenes.Clip("car_start");
		parked.car_crash_clip = Scenes.Clip("car_crash_clip");
		parked.BG_clip = Scenes.Clip("BG_clip");
		parked.Acc = Scenes.Clip("Acc");
		// _Acc is the HUD's accelerator picture itself, not a copy.
		parked._Acc = hud.Acc;
	}
}
