/*
 * Generic base that gives each MonoBehaviour type T one lazily found or created instance. Instance
 * looks the component up in the scene under a lock, and when none exists creates a GameObject
 * named after T, adds the component and keeps it across scene loads. The result is cached in a
 * static field per T.
 */
using UnityEngine;

namespace RalviTor.Account
{
	public class PTSingletonComponent<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T mInstance;
		private static object mLock = new object();
		private static bool applicationIsQuitting = false;
		
		public static T Instance
		{
			get 
			{
				// Once the quitting flag is set, callers get null instead of a new object.
				if (applicationIsQuitting) {
					Debug.LogWarning("[SingletonComponent] Instance '"+ typeof(T) +
					                 "' already destroyed on application quit." +
					                 " Won't create again - returning null.");
					return null;
				}
				
				lock(mLock)
				{
					if(mInstance == null)
					{
						mInstance = (T)FindObjectOfType(typeof(T));
						
						// With more than one instance in the scene it logs an error and returns
						// whichever one FindObjectOfType found; that one stays cached, so later
						// calls return it without the check.
						if(FindObjectsOfType(typeof(T)).Length>1)
						{
							Debug.LogError("[SingletonComponent] Something went really wrong "+
							               " - there should never be more than 1 singleton!"+
							               " Reopening the scene might fix it.");
							return mInstance;
						}
						
						if(mInstance == null)
						{
							GameObject singleton = new GameObject();
							mInstance = singleton.AddComponent<T>();
							singleton.name = (typeof(T)).Name;
							DontDestroyOnLoad(singleton);
							
							Debug.Log("[SingletonComponent] An instance of " + typeof(T) + " is needed in the scene, so '" +
							          singleton + "' was created with DontDestroyOnLoad.");
						}
						else 
						{
							Debug.Log("[SingletonComponent] Using instance already created: " +
							          mInstance.gameObject.name);
						}
					}
					
					return mInstance;
				}
			}
		}

		public void OnDestroy()
		{
			Debug.Log(">>>>>>>>> destroy singleton component: "+typeof(T));
		}
	}
}
