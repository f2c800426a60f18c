// Stand-in for the Unity engine: there is no art, so a resource is a blank, inactive placeholder named after its path.
namespace UnityEngine
{
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			// Never null, unlike Unity, which gives null for a missing path.
			GameObject placeholder = new GameObject(path);
			placeholder.SetActive(false);
			return placeholder as T;
		}
	}
}
