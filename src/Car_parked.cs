/*
 * Decides how one parking level ends and drives its engine sound. Start adds four AudioSource
 * components to the main camera and hides the result screens. Update then raises or lowers the
 * looping engine volume from touches on _Acc. It also picks the win, loss or time-up screen from
 * the static _lefttop flag, its own _collision flag and Timer.timeup. OnCollisionEnter sets
 * _collision when the car hits an object tagged "Collision". While any result screen is active,
 * every frame zeroes TouchControl.moveCar, clears cameracontrol and hides the timer and wheel.
 */
using System;
using UnityEngine;

[Serializable]
public class Car_parked : MonoBehaviour
{
	[NonSerialized]
	public static bool _lefttop = false;

	[NonSerialized]
	public static bool _leftbottom = false;

	[NonSerialized]
	public static bool _righttop = false;

	[NonSerialized]
	public static bool _rightbottom = false;

	public bool _collision = false;

	public GameObject wheel_controller;

	public GameObject wheel_control_arrow;

	public GameObject winscreen;

	public GameObject losescreen;

	public GameObject timeupscreen;

	public GameObject congscreen;

	public GameObject control;

	public int last_level = 22;

	public GameObject timer;

	public bool hittedsss;

	[NonSerialized]
	public static bool cameracontrol = true;

	public AudioSource audio_source;

	public AudioSource audio_source1;

	public AudioSource audio_source2;

	public AudioSource audio_source3;

	public AudioClip car_start;

	public AudioClip car_crash_clip;

	public AudioClip BG_clip;

	public AudioClip Acc;

	public GUITexture _Acc;

	public virtual void Awake()
	{
		Input.multiTouchEnabled = true;
		Car_parked._leftbottom = false;
		Car_parked._righttop = false;
		Car_parked._rightbottom = false;
	}

	public virtual void Start()
	{
		Car_parked._lefttop = false;
		this._collision = false;
		// The sources go on the main camera's object, not the car's. audio_source3 starts at
		// volume 0 and only held touches on _Acc make it audible.
		this.audio_source = (AudioSource)Camera.mainCamera.gameObject.AddComponent(typeof(AudioSource));
		this.audio_source.clip = this.car_start;
		this.audio_source.playOnAwake = false;
		this.audio_source.volume = 0.7f;
		this.audio_source1 = (AudioSource)Camera.mainCamera.gameObject.AddComponent(typeof(AudioSource));
		this.audio_source1.clip = this.car_crash_clip;
		this.audio_source1.playOnAwake = false;
		this.audio_source2 = (AudioSource)Camera.mainCamera.gameObject.AddComponent(typeof(AudioSource));
		this.audio_source2.clip = this.BG_clip;
		this.audio_source2.playOnAwake = false;
		this.audio_source2.loop = true;
		this.audio_source2.volume = 0.7f;
		this.audio_source3 = (AudioSource)Camera.mainCamera.gameObject.AddComponent(typeof(AudioSource));
		this.audio_source3.clip = this.Acc;
		this.audio_source3.playOnAwake = false;
		this.audio_source3.loop = true;
		this.audio_source3.volume = 0f;
		this.wheel_controller.active = true;
		this.wheel_control_arrow.active = true;
		this.control.active = true;
		this.timer.active = true;
		this.losescreen.active = false;
		this.winscreen.active = false;
		this.timeupscreen.active = false;
		this.congscreen.active = false;
		// Both looping clips start only when the sound setting is on.
		if (LevelSelection.sound)
		{
			this.audio_source2.Play();
			this.audio_source3.Play();
		}
	}

	public virtual void Update()
	{
		// Each touch held on _Acc adds 0.15, capped at 0.65, and the step below always takes 0.1
		// off. One held finger settles at 0.55, and without touches the volume falls 0.1 per frame
		// to silence.
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary)
			{
				if (this._Acc.GetScreenRect().Contains(touch.position))
				{
					this.audio_source3.volume = this.audio_source3.volume + 0.15f;
					if (!(this.audio_source3.volume <= 0.65f))
					{
						this.audio_source3.volume = .65f;
					}
				}
			}
		}
		this.audio_source3.volume = this.audio_source3.volume - 0.1f;
		if (this.audio_source3.volume == 0f)
		{
			this.audio_source3.volume = 0f;
		}
		// The win branch needs no crash first, and it repeats every frame while _lefttop stays
		// true.
		if (!this._collision)
		{
			if (Car_parked._lefttop)
			{
				this.transform.rigidbody.isKinematic = true;
				this.control.active = false;
				this.losescreen.active = false;
				this.timeupscreen.active = false;
				// With the default last_level of 22, that scene shows the congratulations screen
				// instead of the win screen.
				if (this.last_level == Application.loadedLevel)
				{
					this.congscreen.active = true;
					this.winscreen.active = false;
				}
				else
				{
					this.winscreen.active = true;
					this.congscreen.active = false;
				}
				LevelManager.current_level = PlayerData.getLevelMode(Application.loadedLevel);
				// Progress moves on only when PlayerData.getLevel() equals the loaded scene index,
				// so winning an earlier level again leaves it unchanged.
				if (PlayerData.getLevel() == Application.loadedLevel)
				{
					Debug.Log("Hi value ");
					PlayerData.SetLevel(PlayerData.getCurrentLevel(PlayerData.getCurrentNextLevel(LevelManager.current_level)));
				}
			}
		}
		if (this._collision)
		{
			// hittedsss makes each crash add one death, not one per frame the loss screen stays
			// up.
			if (!this.hittedsss)
			{
				this.hittedsss = true;
				LevelManager.deadamount++;
				// On the third death the count goes back to 0 and the scene at
				// Preloader.perloader_int is loaded.
				if (LevelManager.deadamount >= 3)
				{
					MonoBehaviour.print("show ads");
					LevelManager.deadamount = 0;
					Application.LoadLevel(Preloader.perloader_int);
				}
			}
			this.transform.rigidbody.isKinematic = true;
			this.control.active = false;
			this.losescreen.active = true;
			this.winscreen.active = false;
			this.timeupscreen.active = false;
		}
		// This runs after the crash block, so on the same frame the time-up screen replaces the
		// loss or win screen.
		if (Timer.timeup)
		{
			this.control.active = false;
			this.losescreen.active = false;
			this.winscreen.active = false;
			this.timeupscreen.active = true;
		}
		// The else branch brings back the timer and wheel but not wheel_control_arrow.
		if (this.losescreen.active || this.winscreen.active || this.timeupscreen.active || this.congscreen.active)
		{
			TouchControl.controle_active = true;
			TouchControl.moveCar = 0;
			Car_parked.cameracontrol = false;
			this.timer.active = false;
			this.wheel_controller.active = false;
			this.wheel_control_arrow.active = false;
			this.audio_source2.Stop();
			this.audio_source3.Stop();
		}
		else
		{
			Car_parked.cameracontrol = true;
			this.timer.active = true;
			this.wheel_controller.active = true;
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// _collision is only reset in Start, so after one hit the loss screen stays until the
		// scene reloads. The crash sound is skipped if the win screen is already showing.
		if (collision.gameObject.tag == "Collision")
		{
			if (LevelSelection.sound)
			{
				this.audio_source2.Stop();
				this.audio_source3.Stop();
				if (!this.winscreen.active)
				{
					this.audio_source1.PlayOneShot(this.car_crash_clip);
				}
			}
			this._collision = true;
		}
	}
}
