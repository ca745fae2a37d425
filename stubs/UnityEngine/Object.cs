// Stand-in for Unity's engine: objects, components and scripts.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}

		/// <summary>
		/// Only checks for null; Unity's operator also gives false for destroyed objects.
		/// </summary>
		public static implicit operator bool(Object o) {
			return o != null;
		}
	}

	public class GameObject : Object {
		public string tag;
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Adds no components named by RequireComponent, unlike Unity.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			Engine.components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.Find(c => c is T) as T;
		}

		/// <summary>
		/// An undefined tag just finds nothing here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) {
			return Engine.objects.Find(g => g.tag == tag);
		}

		public Camera camera {
			get { return GetComponent<Camera>(); }
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;

		public void Translate(Vector3 translation, Space relativeTo) {
			position = position + translation;
		}
	}

	public enum Space { World }

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(string methodName) {
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			var coroutine = new Coroutine { owner = this, name = methodName, steps = (System.Collections.IEnumerator)method.Invoke(this, null) };
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
		}

		public void StopCoroutine(string methodName) {
			Engine.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
		}
	}
}
