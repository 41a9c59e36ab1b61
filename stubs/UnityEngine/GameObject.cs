// A plain stand-in for the Unity engine, which cannot run here: game objects, their components and the
// transforms that hold them together.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class GameObject {

		public string name;
		public string tag = "Untagged";
		public Transform transform { get; }

		readonly List<Component> components = new List<Component>();
		bool activeSelf = true;

		/// <summary>Creates the object in the running scene.</summary>
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is Behaviour behaviour)
				Engine.behaviours.Add(behaviour);
			return component;
		}

		public T GetComponent<T>() where T : class {
			foreach (Component component in components) {
				if (component is T found)
					return found;
			}
			return null;
		}

		/// <summary>Looks at the object itself first, then down its children.</summary>
		public T GetComponentInChildren<T>() where T : class {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children) {
				if (found != null)
					break;
				found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		/// <summary>Calls the method of that name, public or private, on each component that has one.</summary>
		public void SendMessage(string methodName) {
			foreach (Component component in components.ToArray())
				component.Call(methodName);
		}

		/// <summary>The active object of that name in the running scene, else null.</summary>
		public static GameObject Find(string name) {
			return Engine.objects.Find(found => found.name == name && found.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(found => found.tag == tag && found.activeInHierarchy).ToArray();
		}
	}

	public class Component {

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;

		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();

		/// <summary>Switches the whole GameObject on and off.</summary>
		public bool active {
			get { return gameObject.activeInHierarchy; }
			set { gameObject.SetActive(value); }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class {
			return gameObject.GetComponentInChildren<T>();
		}

		internal void Call(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool started;

		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {

		public Vector3 position;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		/// <summary>The direct child of that name, else null.</summary>
		public Transform FindChild(string name) {
			return children.Find(child => child.name == name);
		}
	}
}
