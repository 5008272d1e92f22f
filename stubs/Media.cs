// Stand-in for the Unity engine: sound, pictures, text and the renderer's calls that the scripts make.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	/// <summary>The speaker's stand-in: what it plays is written on standard output.</summary>
	public class AudioSource : Behaviour
	{
		private float _volume = 1f;

		public AudioClip clip;

		public bool loop;

		public bool playOnAwake = true;

		public bool isPlaying;

		public float volume
		{
			get { return this._volume; }
			set { this._volume = Mathf.Clamp(value, 0f, 1f); }
		}

		public void Play()
		{
			this.isPlaying = true;
			Console.WriteLine("sound: play " + this.clip.name);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: once " + clip.name);
		}

		public void Stop()
		{
			if (this.isPlaying)
			{
				Console.WriteLine("sound: stop " + this.clip.name);
			}
			this.isPlaying = false;
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;

		public Rect pixelInset;

		/// <summary>pixelInset moved by the position's screen fraction, from the bottom left.</summary>
		public Rect GetScreenRect()
		{
			Vector3 position = this.transform.position;
			return new Rect(this.pixelInset.x + position.x * Screen.width, this.pixelInset.y + position.y * Screen.height, this.pixelInset.width, this.pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return this.GetScreenRect().Contains(screenPosition);
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public struct Matrix4x4
	{
	}

	/// <summary>The renderer's calls: nothing is drawn.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix;

		public static void DrawTexture(Rect position, Texture image)
		{
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>The scene that the player loads at the end of this frame, or -1.</summary>
		public static int levelToLoad = -1;

		public static void LoadLevel(int index)
		{
			Application.levelToLoad = index;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		private static System.Collections.Generic.Dictionary<string, int> values = new System.Collections.Generic.Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return PlayerPrefs.values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.values[key] = value;
		}
	}
}
