// Stand-in for the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Awake runs here at once even on an inactive object, unlike Unity, which waits to call
		/// Awake until the object is activated.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			(component as MonoBehaviour)?.Send("Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find(c => c is T) as T;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				found ??= child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(go => go.activeSelf && go.name == name);
		}
	}
}
