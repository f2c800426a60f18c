// Stand-in for the Unity engine.
namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}

		// Takes the object out of the scene (with its children) or off its GameObject, at once.
		public static void Destroy(Object obj)
		{
			// No OnDestroy is sent, unlike Unity, which calls it on scripts.
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					Destroy(child.gameObject);
				go.transform.SetParent(null, false);
				foreach (Component component in go.components)
					component.destroyed = true;
				Engine.scene.Remove(go);
			}
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
			if (obj != null)
				obj.destroyed = true;
		}

		public static void DestroyImmediate(Object obj)
		{
			Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
		}

		// The copy of a blank GameObject.
		public static T Instantiate<T>(T original) where T : Object
		{
			return new GameObject(original.name + "(Clone)") as T;
		}
	}
}
