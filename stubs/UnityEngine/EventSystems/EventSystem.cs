// Stand-in for the Unity engine.
namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get; private set; }

		void Awake()
		{
			current = this;
		}
	}
}
