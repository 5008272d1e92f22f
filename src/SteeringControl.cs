/*
 * Draws a steering wheel with OnGUI and turns it by the angle one tracked finger sweeps around its
 * centre. Awake sizes the drawn rect and the larger touchrect for the screen. Update follows one
 * fingerid and adds each frame's signed sweep to finalangle, kept within plus or minus 360. When
 * released, finalangle returns toward 0 at 250 degrees per second. OnGUI rotates the texture by
 * finalangle and puts finalangle divided by 360 in x.
 */
using System;
using UnityEngine;

[Serializable]
public class SteeringControl : MonoBehaviour
{
	public Texture2D wheel;

	public Rect rect;

	public Rect touchrect;

	public Vector2 pivotpoint;

	public Vector2 tpos1;

	public Vector2 tpos2;

	public float finalangle = 0f;

	public float angletpos1 = 0f;

	public float angletpos1final = 0f;

	public float angletpos2 = 0f;

	public float angletpos2final = 0f;

	public float angletpos3final = 0f;

	public bool returning = false;

	public float factor = 1f;

	public int fingerid = -1;

	public float x = 0f;

	public virtual void Start()
	{
	}

	public virtual void Awake()
	{
		Input.multiTouchEnabled = true;
		int width = Screen.width;
		int height = Screen.height;
		// Both tests can pass, and the small layout is applied second. So 800 by 300 gets the
		// small wheel.
		if (width > 480 || height > 320)
		{
			this.rect = new Rect(20f, Screen.height - 300f, 280f, 280f);
			this.touchrect = new Rect(10f, Screen.height - 315f, 300f, 300f);
		}
		if (width < 481 || height < 321)
		{
			this.rect = new Rect(20f, Screen.height - 165f, 160f, 160f);
			this.touchrect = new Rect(15f, Screen.height - 175f, 175f, 175f);
		}
	}

	public virtual void Update()
	{
		// The pivot is the centre of rect, in GUI coordinates where y grows downward.
		this.pivotpoint = new Vector2(this.rect.x + this.rect.width / 2f, this.rect.y + this.rect.height / 2f);
		if (this.returning)
		{
			this.finalangle = Mathf.MoveTowards(this.finalangle, 0f, Time.deltaTime * 250f);
		}
		int touchCount = Input.touchCount;
		for (int i = 0; i < touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			// Touch positions start at the bottom-left, so y is flipped to match the GUI rects.
			Vector2 vector = new Vector2(touch.position.x, Screen.height - touch.position.y);
			if (touch.phase == TouchPhase.Began && this.touchrect.Contains(vector))
			{
				this.returning = false;
				this.tpos1 = vector;
				this.fingerid = touch.fingerId;
				Vector2 offset = this.tpos1 - this.pivotpoint;
				// Atan2 gives -180 to 180 degrees, which is shifted into 0 to 360.
				this.angletpos1 = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
				if (!(this.angletpos1 >= 0f))
				{
					this.angletpos1 = 360f + this.angletpos1;
				}
				this.angletpos1final = this.angletpos1;
			}
			if ((touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) && this.touchrect.Contains(vector) && touch.fingerId == this.fingerid)
			{
				this.tpos2 = vector;
				Vector2 offset = this.tpos2 - this.pivotpoint;
				this.angletpos2 = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
				if (!(this.angletpos2 >= 0f))
				{
					this.angletpos2 = 360f + this.angletpos2;
				}
				this.angletpos2final = this.angletpos2;
				// The difference is wrapped into -180 to 180 so crossing 0 does not jump. Going
				// from 350 to 10 gives -340, which becomes +20.
				this.angletpos3final = this.angletpos2final - this.angletpos1final;
				if (!(this.angletpos3final <= 180f))
				{
					this.angletpos3final -= 360f;
				}
				if (!(this.angletpos3final >= -180f))
				{
					this.angletpos3final += 360f;
				}
				// The new angle becomes the reference, so each frame adds only the sweep since the
				// last frame.
				this.finalangle += this.angletpos3final * this.factor;
				this.angletpos1final = this.angletpos2final;
				this.finalangle = Mathf.Clamp(this.finalangle, -360f, 360f);
			}
			// This test is true for every phase, so each touch passes through it.
			if (touch.phase != TouchPhase.Ended || touch.phase != TouchPhase.Canceled)
			{
				// The tracked finger leaving touchrect lets go of the wheel, and the wheel starts
				// returning.
				if (touch.fingerId == this.fingerid && !this.touchrect.Contains(vector))
				{
					this.fingerid = -1;
					this.returning = true;
				}
				if (this.fingerid < 0 && this.touchrect.Contains(vector))
				{
					this.returning = false;
					this.fingerid = touch.fingerId;
					// A finger that slides in turns the wheel from where it enters, as one that begins there.
					Vector2 offset = vector - this.pivotpoint;
					this.angletpos1final = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
					if (!(this.angletpos1final >= 0f))
					{
						this.angletpos1final = 360f + this.angletpos1final;
					}
				}
			}
			// Any touch that ends inside touchrect releases the wheel, whether or not it is the
			// tracked finger.
			if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && ((touch.fingerId == this.fingerid && this.touchrect.Contains(vector)) || this.touchrect.Contains(vector)))
			{
				this.fingerid = -1;
				this.returning = true;
			}
		}
	}

	public virtual void OnGUI()
	{
		// The matrix is saved and restored so the rotation affects only the wheel, not later GUI
		// drawing.
		Matrix4x4 matrix4x = GUI.matrix;
		GUIUtility.RotateAroundPivot(this.finalangle, this.pivotpoint);
		GUI.DrawTexture(this.rect, this.wheel);
		GUI.matrix = matrix4x;
		// x runs from -1 to 1. A finalangle of 180 gives 0.5.
		this.x = this.finalangle / 360f;
	}
}
