// Plain stand-in of the Unity 4 engine: game objects and the components that the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		/// <summary>
		/// Any string is accepted, unlike Unity, which throws when the tag is not defined.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag: unlike Unity, no Awake or OnEnable runs here, and a newly active
		/// script wakes at the next frame.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b) Engine.Added(b);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			// A method that no script has is skipped without a word, unlike Unity's default, which
			// logs an error when nothing receives the message.
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
		}

		/// <summary>An active object by name, or by a "parent/child" path.</summary>
		public static GameObject Find(string path)
		{
			var parts = path.Split('/');
			foreach (var g in Engine.Objects.Where(o => o.activeInHierarchy))
			{
				var t = g.transform;
				int i = parts.Length - 1;
				while (i >= 0 && t != null && t.name == parts[i]) { t = t.parent; i--; }
				if (i < 0) return g;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	/// <summary>Position is the parent's position plus localPosition; parent rotation and scale are ignored.</summary>
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position { get { return parent == null ? localPosition : parent.position + localPosition; } }
		public void Rotate(float x, float y, float z) { localRotation.eulerAngles += new Vector3(x, y, z); }
		public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }

		/// <summary>Yaw and pitch toward the point.</summary>
		public void LookAt(Vector3 point)
		{
			var d = point - position;
			double deg = 180 / Math.PI;
			localRotation = Quaternion.Euler((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * deg), (float)(Math.Atan2(d.x, d.z) * deg), 0);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.time + time)); }
		public void StartCoroutine(IEnumerator routine) { Engine.Step(new Routine { owner = this, it = routine }); }
		public void StopAllCoroutines() { Engine.routines.RemoveAll(r => r.owner == this); }
	}

	/// <summary>Orthographic, size 5, looking along +z from its position.</summary>
	public class Camera : Behaviour
	{
		float unit { get { return 5f / (Screen.height / 2f); } }

		public static Camera main { get { return Engine.Objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		public Ray ScreenPointToRay(Vector3 point)
		{
			var c = transform.position;
			return new Ray(new Vector3(c.x + (point.x - Screen.width / 2f) * unit, c.y + (point.y - Screen.height / 2f) * unit, c.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			var c = transform.position;
			return new Vector3((point.x - c.x) / unit + Screen.width / 2f, (point.y - c.y) / unit + Screen.height / 2f, point.z - c.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	/// <summary>Holds the torques the car sets; nothing simulates the wheels, so rpm is 0.</summary>
	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque;
		public float rpm { get { return 0; } }
	}

	public struct WheelHit { }

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 centerOfMass;
		public RigidbodyInterpolation interpolation;
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Animation : Behaviour
	{
		public void Play(string animation) { Console.WriteLine("[animation] " + name + " " + animation); }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("[audio] " + clip.name); }
		/// <summary>
		/// Does nothing, unlike Unity's Stop, which halts the source's playback.
		/// </summary>
		public void Stop() { }
	}
}
