using UnityEngine;
using Analytics;

namespace Analytics
{
	/// <summary>
	/// MonoSingleton は、1シーン1インスタンスであることを保証するが、
	/// シーンを破棄するまでは、DontDestroyOnload を指定していることにご注意ください。
	/// </summary>
	public class MonoSingleton<T>: MonoBehaviour where T : MonoBehaviour
	{	

		public static T Instance {
			get {


				// Once the live instance is destroyed, this returns null for the rest of the run.
				if (s_IsDestroyed) {
					return null;
				}

				if (s_Instance == null) {
					

					s_Instance = FindObjectOfType (typeof(T)) as T;

					if (s_Instance == null) {
						GameObject obj = new GameObject (typeof(T).Name);

						// Only objects created here are marked to survive scene loads. Instances
						// found in the scene are not.
						DontDestroyOnLoad (obj);

						s_Instance = obj.AddComponent (typeof(T)) as T;
					}

				}
				return s_Instance;
			}
		}

		private static T s_Instance;


		private static bool s_IsDestroyed;

		protected virtual void OnDestroy ()
		{
			// Only the live instance's end clears it; a destroyed duplicate leaves it alone.
			if (s_Instance != this) {
				return;
			}
			if (s_Instance) {
				Destroy (s_Instance);
			}

			s_Instance = null;
			s_IsDestroyed = true;
		}


	}
}
