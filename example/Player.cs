using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The Unity player's part: builds a scene, runs its frames and hands the scripts the touches and taps.
/// </summary>
public static class Player
{
	/// <summary>The fingers on the screen, as the next frame reports them.</summary>
	public static List<Touch> fingers = new List<Touch>();

	private static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	public static void Load(int scene)
	{
		GameObject.all.Clear();
		Coroutine.running.Clear();
		Player.started.Clear();
		Application.loadedLevel = scene;
		Application.levelToLoad = -1;
		Scenes.Build(scene);
		Player.Send("Awake", s => true);
	}

	/// <summary>Calls a message by name on each script of an active object that passes the filter.</summary>
	public static void Send(string message, Func<MonoBehaviour, bool> which, params object[] args)
	{
		foreach (GameObject gameObject in GameObject.all.ToArray())
		{
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				if (gameObject.active && which(script))
				{
					script.GetType().GetMethod(message)?.Invoke(script, args);
				}
			}
		}
	}

	public static void Frame()
	{
		Input.touches = Player.fingers.ToArray();
		Player.Send("Start", s => Player.started.Add(s));
		Physics.Simulate(Time.deltaTime);
		Player.Send("Update", Player.started.Contains);
		Player.Send("OnGUI", Player.started.Contains);
		foreach (Coroutine coroutine in Coroutine.running.ToArray())
		{
			coroutine.wait -= Time.deltaTime;
			if (coroutine.wait <= 0f && !coroutine.Step())
			{
				Coroutine.running.Remove(coroutine);
			}
		}
		Input.mouseButtonDown = false;
		Player.fingers = Player.fingers.Where(t => t.phase < TouchPhase.Ended).Select(t => new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary }).ToList();
		if (Application.levelToLoad >= 0)
		{
			Player.Load(Application.levelToLoad);
		}
	}

	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds * 60f); i > 0; i--)
		{
			Player.Frame();
		}
	}

	public static void Tap(Vector2 position)
	{
		Input.mousePosition = position;
		Input.mouseButtonDown = true;
		Player.Frame();
	}

	public static void Touch(int id, TouchPhase phase, Vector2 position)
	{
		Player.fingers.RemoveAll(t => t.fingerId == id);
		Player.fingers.Add(new Touch { fingerId = id, phase = phase, position = position });
		Player.Frame();
	}

	/// <summary>The car reaches its parking spot, as the level's spot trigger would tell it.</summary>
	public static void Park()
	{
		Car_parked._lefttop = true;
		Player.Frame();
	}

	public static void Hit(string tag)
	{
		Collision collision = new Collision { gameObject = new GameObject(tag) { tag = tag } };
		Player.Send("OnCollisionEnter", s => s.name == "car", collision);
		Player.Frame();
	}

	public static GameObject Find(string name)
	{
		return GameObject.all.Find(o => o.name == name && o.active) ?? GameObject.all.Find(o => o.name == name);
	}

	/// <summary>The centre of a named object's picture or collider, else null.</summary>
	public static Vector2? Centre(string name)
	{
		GameObject gameObject = Player.Find(name);
		GUITexture picture = gameObject == null ? null : (GUITexture)gameObject.GetComponent(typeof(GUITexture));
		Collider collider = gameObject == null ? null : (Collider)gameObject.GetComponent(typeof(Collider));
		Rect? rect = picture != null ? picture.GetScreenRect() : collider?.area;
		return rect == null ? null : new Vector2(rect.Value.x + rect.Value.width / 2f, rect.Value.y + rect.Value.height / 2f);
	}
}
