// Stand-in for the Unity engine: the scene's objects and components that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		/// <summary>The loaded scene: every object made since the last load.</summary>
		public static List<GameObject> all = new List<GameObject>();

		public List<Component> components = new List<Component>();

		public bool active = true;

		public string tag = "Untagged";

		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			this.transform = (Transform)this.AddComponent(typeof(Transform));
			GameObject.all.Add(this);
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = this.name;
			this.components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return this.components.Find(type.IsInstanceOfType);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return this.gameObject.transform; } }

		public Rigidbody rigidbody { get { return (Rigidbody)this.GetComponent(typeof(Rigidbody)); } }

		public AudioSource audio { get { return (AudioSource)this.GetComponent(typeof(AudioSource)); } }

		public Camera camera { get { return (Camera)this.GetComponent(typeof(Camera)); } }

		public Component GetComponent(Type type)
		{
			return this.gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine };
			if (coroutine.Step())
			{
				Coroutine.running.Add(coroutine);
			}
			return coroutine;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Coroutine
	{
		[NonSerialized]
		public static List<Coroutine> running = new List<Coroutine>();

		public IEnumerator routine;

		/// <summary>Seconds left before the routine goes on.</summary>
		public float wait;

		/// <summary>Runs the routine to its next yield; false once it has ended.</summary>
		public bool Step()
		{
			if (!this.routine.MoveNext())
			{
				return false;
			}
			WaitForSeconds waitForSeconds = this.routine.Current as WaitForSeconds;
			this.wait = waitForSeconds == null ? 0f : waitForSeconds.seconds;
			return true;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Vector3 localEulerAngles;

		/// <summary>
		/// The angles are added straight onto localEulerAngles, so they grow past 360 without
		/// bound, unlike Unity, which turns by a quaternion and reports angles from 0 to 360.
		/// </summary>
		public void Rotate(float x, float y, float z)
		{
			this.localEulerAngles = this.localEulerAngles + new Vector3(x, y, z);
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;

		public float drag = 0f;

		public bool isKinematic;

		public Vector3 velocity;

		/// <summary>Pushes along the body's own axes, turned by its yaw.</summary>
		public void AddRelativeForce(Vector3 force)
		{
			if (!this.isKinematic)
			{
				float yaw = this.transform.localEulerAngles.y * (float)Math.PI / 180f;
				float sin = (float)Math.Sin(yaw);
				float cos = (float)Math.Cos(yaw);
				this.velocity = this.velocity + new Vector3(force.x * cos + force.z * sin, force.y, force.z * cos - force.x * sin) * (Time.deltaTime / this.mass);
			}
		}
	}

	public class Collider : Component
	{
		/// <summary>Where the collider stands on the screen, in pixels from the bottom left.</summary>
		public Rect area;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// The ray's direction and the distance are ignored: the first active object whose collider
		/// rectangle holds the ray's origin is hit, unlike Unity, which casts through 3D colliders.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject gameObject in GameObject.all)
			{
				Collider collider = (Collider)gameObject.GetComponent(typeof(Collider));
				if (gameObject.active && collider != null && collider.area.Contains(ray.origin))
				{
					hitInfo.collider = collider;
					return true;
				}
			}
			return false;
		}

		/// <summary>One physics step: drag slows each free body, which then moves by its velocity.</summary>
		public static void Simulate(float step)
		{
			foreach (GameObject gameObject in GameObject.all)
			{
				Rigidbody body = (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
				if (!gameObject.active || body == null)
				{
					continue;
				}
				body.velocity = body.isKinematic ? new Vector3() : body.velocity * Math.Max(0f, 1f - body.drag * step);
				gameObject.transform.position = gameObject.transform.position + body.velocity * step;
			}
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera on the object tagged MainCamera.</summary>
		public static Camera mainCamera
		{
			get
			{
				GameObject gameObject = GameObject.all.Find(o => o.tag == "MainCamera");
				return gameObject == null ? null : (Camera)gameObject.GetComponent(typeof(Camera));
			}
		}

		/// <summary>
		/// The ray's origin is the screen point itself, unlike Unity, which starts the ray in world
		/// space at the camera.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = position };
		}
	}
}
