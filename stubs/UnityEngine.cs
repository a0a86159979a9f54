// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI), which is not rebuilt here: only the
// members that the scripts call, doing the engine's part of creating components and delivering
// messages by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class MonoBehaviour {
		public GameObject gameObject { get; internal set; }
	}

	public class GameObject {
		private static readonly List<GameObject> sceneObjects = new List<GameObject>();
		private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

		public string name;

		public GameObject(string name) {
			this.name = name;
			sceneObjects.Add(this);
		}

		/// <summary>
		/// Creates the component on this object and wakes it, as the engine does.
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			invoke(component, "Awake", null);
			return component;
		}

		/// <summary>
		/// The newest object of that name, or null.
		/// </summary>
		public static GameObject Find(string name) {
			return sceneObjects.FindLast(sceneObject => sceneObject.name == name);
		}

		/// <summary>
		/// Calls the method of that name, public or private, on each component that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour component in components.ToArray()) {
				invoke(component, methodName, value);
			}
		}

		private static void invoke(MonoBehaviour component, string methodName, object value) {
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public struct Color {
		public static readonly Color green = new Color(0f, 1f, 0f, 1f);

		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() {
			return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.UI {

	public class Image : MonoBehaviour {
		public Color color;
	}
}
