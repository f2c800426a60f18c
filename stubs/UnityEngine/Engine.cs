// Stand-in for the Unity engine: the scene, and the hooks the host (example, tests) calls to play the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();

		// One frame: Update of each live, active MonoBehaviour, then the end of the frame for Input.
		public static void RunFrame()
		{
			foreach (GameObject go in scene.ToArray())
				foreach (Component component in go.components.ToArray())
					if (go.activeSelf && component is MonoBehaviour behaviour && behaviour)
						behaviour.Send("Update");
			Input.EndFrame();
		}

		public static void ClearScene()
		{
			foreach (GameObject go in scene.ToArray())
				Object.Destroy(go);
		}
	}
}
