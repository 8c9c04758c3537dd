// Stand-in for the Unity engine API (UnityEngine), which is not on these machines and is not rebuilt.
// It holds only the members that the scripts in src/ and the example call, doing plain work:
// a scene list of GameObjects, components found by type, transforms with a parent (no parent space:
// position and localPosition are one value), rotations composed as Unity does (z, then x, then y),
// rigidbodies whose forces and torques change their velocities. No rendering, no physics solver, no sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);

		public static Vector3 up => new Vector3(0f, 1f, 0f);

		public static Vector3 down => new Vector3(0f, -1f, 0f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion
		{
			w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z,
			x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w
		};

		static Quaternion Axis(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion { x = ax * s, y = ay * s, z = az * s, w = (float)Math.Cos(half) };
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler(Vector3 e) => Axis(e.y, 0f, 1f, 0f) * Axis(e.x, 1f, 0f, 0f) * Axis(e.z, 0f, 0f, 1f);

		public Vector3 eulerAngles
		{
			get
			{
				double ex = Math.Asin(Math.Clamp(2.0 * (w * x - y * z), -1.0, 1.0));
				double ey = Math.Atan2(2.0 * (x * z + w * y), 1.0 - 2.0 * (x * x + y * y));
				double ez = Math.Atan2(2.0 * (x * y + w * z), 1.0 - 2.0 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
			set => this = Euler(value);
		}

		static float Degrees(double radians) => (float)((radians * 180.0 / Math.PI + 360.0) % 360.0);
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts a fixed 0.02 s here; in Update, Unity's deltaTime is the measured
		/// frame time.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) => generator = new System.Random(seed);

		public static int Range(int min, int max) => generator.Next(min, max);

		public static float Range(float min, float max) => min + (float)(generator.Next() / (double)(int.MaxValue - 1)) * (max - min);
	}

	public class Object
	{
		public string name;
		internal float destroyAt = float.PositiveInfinity;

		/// <summary>
		/// Only the object itself is copied: its children are not, unlike Unity, which copies the
		/// whole hierarchy.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components)
			{
				copy.components.Add(component.CopyTo(copy));
			}
			return copy as T;
		}

		/// <summary>
		/// Only GameObjects are ever removed, by Live once Time.time reaches destroyAt; destroying
		/// a component does nothing here, while Unity removes it.
		/// </summary>
		public static void Destroy(Object obj, float t) => obj.destroyAt = Time.time + t;

		public static T[] FindObjectsOfType<T>() where T : Object =>
			GameObject.Live().SelectMany(g => g.components.Cast<Object>().Prepend(g)).OfType<T>().ToArray();
	}

	public class GameObject : Object
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public GameObject gameObject => this;

		internal static List<GameObject> Live()
		{
			scene.RemoveAll(g => g.destroyAt <= Time.time);
			return scene;
		}

		public static GameObject Find(string name) => Live().Find(g => g.name == name);

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		// Calls the method on every component that has it, public or not, as Unity's messages do.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A message that no component handles is silently ignored here; Unity's
				// SendMessage by default logs an error for it.
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(Vector3.zero);
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition
		{
			get => position;
			set => position = value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);

		/// <summary>
		/// Matches only the names of direct children; Unity's Find also takes a path of names
		/// separated by slashes.
		/// </summary>
		public Transform Find(string childName) => children.Find(c => c.gameObject.name == childName);
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public void AddForce(float x, float y, float z) => velocity = velocity + new Vector3(x, y, z) * Time.deltaTime;

		public void AddTorque(float x, float y, float z) => angularVelocity = angularVelocity + new Vector3(x, y, z) * Time.deltaTime;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
