// Stand-in for the Unity engine: the screen, the touches and the mouse, time, and the maths that the scripts call.
using System;

namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// The screen's size is a settable field that starts at 800 by 480, unlike Unity, which
		/// reports the display's size.
		/// </summary>
		public static int width = 800;

		public static int height = 480;
	}

	public static class Time
	{
		/// <summary>
		/// deltaTime is a fixed, settable field, unlike Unity, which measures each frame.
		/// </summary>
		public static float deltaTime = 1f / 60f;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;

		public Vector2 position;

		public TouchPhase phase;
	}

	/// <summary>What the player hands the scripts this frame.</summary>
	public static class Input
	{
		public static bool multiTouchEnabled;

		public static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition;

		/// <summary>True on the frame the button went down.</summary>
		public static bool mouseButtonDown;

		public static int touchCount
		{
			get { return Input.touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return Input.touches[index];
		}

		/// <summary>
		/// Only button 0 can report a press here; Unity reports each button.
		/// </summary>
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Input.mouseButtonDown;
		}
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator -(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= this.x && point.x < this.x + this.width && point.y >= this.y && point.y < this.y + this.height;
		}
	}

	public static class Mathf
	{
		/// <summary>Degrees in a radian.</summary>
		public const float Rad2Deg = 57.29578f;

		public static float Atan2(float y, float x)
		{
			return (float)Math.Atan2(y, x);
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}
}
