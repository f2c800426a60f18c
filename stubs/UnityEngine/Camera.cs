// Stand-in for the Unity engine.
namespace UnityEngine
{
	public class Camera : Component
	{
		// The first live camera on an active object tagged "MainCamera".
		public static Camera main => Engine.scene.Find(go => go.activeSelf && go.tag == "MainCamera" && go.GetComponent<Camera>())?.GetComponent<Camera>();
	}
}
