using UnityEngine;

namespace Bigfoot {
	/// <summary>
	/// The scene's T, or a new GameObject holding a T where the scene has none.
	/// </summary>
	public static class Singleton<T> where T : Component {
		public static T Instance {
			get {
				T found = Object.FindObjectOfType<T>();
				return found != null ? found : new GameObject(typeof(T).Name).AddComponent<T>();
			}
		}
	}
}
