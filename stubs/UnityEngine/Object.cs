// Stand-in for the game engine's Object and MonoBehaviour: only the members the scripts in src/ call.
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		public static void DestroyImmediate(Object obj)
		{
			obj.destroyed = true;
			Engine.scene.Remove(obj as MonoBehaviour);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.scene.OfType<T>().FirstOrDefault();
		}
	}

	public class MonoBehaviour : Object
	{
	}
}
