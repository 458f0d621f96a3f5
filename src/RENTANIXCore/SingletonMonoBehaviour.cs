using UnityEngine;

namespace RENTANIXCore {

	/// <summary>
	/// The one live T, registered when it wakes.
	/// </summary>
	public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T> {

		private static T instance;

		public static T Instance {
			get { return instance; }
		}

		public static bool HasInstance {
			get { return instance != null; }
		}

		public static bool DoesInstanceExist() {
			return HasInstance;
		}

		protected virtual void Awake() {
			instance = (T)this;
		}
	}
}
