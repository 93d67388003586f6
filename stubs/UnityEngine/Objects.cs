// Stand-in for the Unity engine (UnityEngine): game objects, their components and transforms.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>Base of everything in a scene.</summary>
	public class Object {
		public string name { get; set; }
	}

	/// <summary>
	/// An object in the scene: a transform and a list of components. A new one joins the scene.
	/// </summary>
	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Player.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		/// <summary>Calls the named method on every component that has it, with value if it takes one.</summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) Player.Call(c, methodName, value);
		}
	}

	/// <summary>A part of a game object.</summary>
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	/// <summary>A component that can be switched off.</summary>
	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	/// <summary>Base of the scripts, whose messages the player calls.</summary>
	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>Runs the routine to its first yield now, and on from there when what it waits for is due.</summary>
		public void StartCoroutine(IEnumerator routine) { Player.Resume(routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>
	/// Position and rotation. Every transform is a root here, so local and world values are the same.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 point) { return position + rotation * point; }
		public Vector3 InverseTransformPoint(Vector3 point) { return Quaternion.Inverse(rotation) * (point - position); }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

		/// <summary>Turns by the given Euler angles about the transform's own axes.</summary>
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
	}
}
