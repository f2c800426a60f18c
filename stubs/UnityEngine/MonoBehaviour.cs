// Stand-in for the Unity engine: a script component; the engine calls its Awake and Update by name.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		// Runs the routine through at once.
		public void StartCoroutine(IEnumerator routine)
		{
			// Yielded values are ignored, so a wait takes no time.
			while (routine.MoveNext())
			{
			}
		}

		internal void Send(string message)
		{
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}
}
