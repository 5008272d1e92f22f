/*
 * Holds drive state shared as statics: moveCar, handbrake and controle_active. Start places and
 * sizes joystick_area for the screen resolution. Each frame, Update sets controle_active from
 * whether touches fall on the joystick, camera-change or level-selection textures. A click on
 * levelselection loads scene 2 after 0.5 seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TouchControl : MonoBehaviour
{
	public GUITexture Acc;

	public GUITexture brake;

	public GUITexture gear;

	public GUITexture camera_change;

	public GUITexture levelselection;

	public Texture forward;

	public Texture reverse;

	public GUITexture joystick_area;

	[NonSerialized]
	public static int moveCar;

	[NonSerialized]
	public static bool handbrake;

	[NonSerialized]
	public static bool controle_active = false;

	public Transform joystick_area_tran;

	public AudioClip audio_clip;

	public virtual void Awake()
	{
		Input.multiTouchEnabled = true;
	}

	public virtual void Start()
	{
		// Static fields keep their values across scene loads, so Start clears them for the new
		// level.
		TouchControl.controle_active = false;
		TouchControl.moveCar = 0;
		int width = Screen.width;
		int height = Screen.height;
		Vector3 position;
		Rect pixelInset;
		// The resolution bands are tested in order, and later matches overwrite earlier ones. 800
		// by 480 gets 0.09, 1024 by 600 gets 0.075, and 1280 by 800 gets 0.06 and 0.065.
		if (width > 480 || height > 320)
		{
			if (width < 855 || height < 481)
			{
				position = this.joystick_area_tran.position;
				position.x = 0.09f;
				position.y = 0.09f;
				this.joystick_area_tran.position = position;
				pixelInset = this.joystick_area.pixelInset;
				pixelInset.width = 310f;
				pixelInset.height = 310f;
				this.joystick_area.pixelInset = pixelInset;
			}
		}
		if (width > 854 || height > 480)
		{
			if (width < 1025 || height < 601)
			{
				position = this.joystick_area_tran.position;
				position.x = 0.075f;
				position.y = 0.075f;
				this.joystick_area_tran.position = position;
				pixelInset = this.joystick_area.pixelInset;
				pixelInset.width = 310f;
				pixelInset.height = 310f;
				this.joystick_area.pixelInset = pixelInset;
			}
		}
		if (width > 1024 || height > 600)
		{
			if (width < 1281 || height < 801)
			{
				position = this.joystick_area_tran.position;
				position.x = 0.06f;
				position.y = 0.065f;
				this.joystick_area_tran.position = position;
				pixelInset = this.joystick_area.pixelInset;
				pixelInset.width = 310f;
				pixelInset.height = 310f;
				this.joystick_area.pixelInset = pixelInset;
			}
		}
		// This small-screen block comes last, so it wins whenever either side is small. 1280 by
		// 300 ends with the 180-pixel joystick.
		if (width < 481 || height < 321)
		{
			position = this.joystick_area_tran.position;
			position.x = 0.15f;
			position.y = 0.11f;
			this.joystick_area_tran.position = position;
			pixelInset = this.joystick_area.pixelInset;
			pixelInset.width = 180f;
			pixelInset.height = 180f;
			this.joystick_area.pixelInset = pixelInset;
		}
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0) && this.levelselection.HitTest(Input.mousePosition))
		{
			if (LevelSelection.sound)
			{
				this.audio.PlayOneShot(this.audio_clip);
			}
			this.StartCoroutine(this.LoadGamePlay(0.5f));
		}
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			// A touch on any of the three textures sets controle_active. A Began touch outside all
			// three clears it. Touches elsewhere that are moving or held leave it unchanged. With
			// several touches, the later ones in the array decide.
			if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
			{
				if (this.joystick_area.GetScreenRect().Contains(touch.position) || this.camera_change.GetScreenRect().Contains(touch.position) || this.levelselection.GetScreenRect().Contains(touch.position))
				{
					TouchControl.controle_active = true;
				}
				if (touch.phase == TouchPhase.Began)
				{
					if (!this.joystick_area.GetScreenRect().Contains(touch.position))
					{
						if (!this.camera_change.GetScreenRect().Contains(touch.position))
						{
							if (!this.levelselection.GetScreenRect().Contains(touch.position))
							{
								TouchControl.controle_active = false;
							}
						}
					}
				}
			}
		}
	}

	public virtual IEnumerator LoadGamePlay(float time)
	{
		yield return new WaitForSeconds(time);
		// The level-selection button always goes to scene 2.
		Application.LoadLevel(2);
	}
}
