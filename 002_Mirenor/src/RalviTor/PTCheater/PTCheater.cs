/*
 * Hidden cheat panel opened by a tap sequence. Update watches the first touch and, on each
 * release, onTouch maps the release point to a digit on a 3x3 screen grid and appends it to a
 * rolling number; when that number equals the secret key the panel opens. OnGUI then shows a text
 * field and button, and entering a code registered through RegisterCheatFunc runs its actions and
 * closes the panel. CheatFunc and a copy of the singleton base also live in this namespace.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RalviTor.PTCheater
{
	public class PTCheater : PTSingletonComponent<PTCheater> {

		private uint m_serctyKey = 123456789;
		private int m_inputKey = 0;
		private bool justtouchdown = false;
		private bool touchdown = false;
		public string inputstring = string.Empty;
		private Vector2 touchposition = Vector2.zero;
		private bool active = false;

		Dictionary<string , CheatFunc> _cheatFuncs;
		
		/// <summary>
		/// Keys above 10000000000 are ignored and the previous key is kept.
		/// </summary>
		public void Init( uint serctKey = 123456789 ){
			if( serctKey > 10000000000L ){
				return;
			}
			m_serctyKey = serctKey;
		}

		/// <summary>
		/// A tap counts on release: onTouch fires in the frame after touches go from some to none,
		/// with the last position seen for the first touch.
		/// </summary>
		void Update() {
			touchdown = false;

			touchdown = ( Input.touches.Length > 0 );

			if( touchdown )
			{
				touchposition = Input.touches[0].position;
			}

			if( justtouchdown && !touchdown )
			{
				onTouch(touchposition);
			}

			justtouchdown = touchdown;
		}

		void onTouch( Vector3 position )
		{
			float percentx = position.x / Screen.width;
			float percenty = position.y / Screen.height;

			// Columns give x 1 to 3 from the left and rows give y 0 to 2 from the bottom, so num
			// runs 1 to 9: a release at 80% of width and 50% of height gives x 3, y 1, num 6.
			int x = (percentx >= 0.666666) ? 3 : ( ( percentx >= 0.333333 ) ? 2 : 1 );
			int y = (percenty >= 0.666666) ? 2 : ((percenty >= 0.333333)?1:0);

			int num = y * 3 + x;

			// Keeps only the last nine digits: 987654321 becomes 87654321 times 10 plus num, which
			// also stays within int range.
			m_inputKey = ( m_inputKey % 100000000 ) * 10 + num;

			// After a match the key is zeroed; every tap leaves m_inputKey at 1 or more, so the
			// sequence cannot reopen the panel afterwards.
			if( m_serctyKey == m_inputKey )
			{
				active = true;
				m_serctyKey = 0;
				inputstring = string.Empty;
			}
		}

		/// <summary>
		/// A code registered more than once adds to the same CheatFunc, so all its actions run in
		/// order of registration.
		/// </summary>
		public void RegisterCheatFunc(string code, System.Action func)
		{
			if(null == _cheatFuncs){
				_cheatFuncs = new Dictionary<string, CheatFunc>();
			}

			if(_cheatFuncs.ContainsKey(code)){
				_cheatFuncs[code].OnEvent += () => { func(); };
			}else{
				var cheatfunc = new CheatFunc();
				cheatfunc.OnEvent += () => { func(); };
				_cheatFuncs.Add(code,cheatfunc);
			}
		}

		void OnGUI()
		{
			if( !active )
				return;

			inputstring = GUI.TextField( new Rect(0,0, Screen.width-200, 100 ), inputstring );

			if(GUI.Button(new Rect(Screen.width-200,0,200,100), "输入"))
			{
				// A matching code runs and closes the panel, and the field is cleared either way;
				// the error label is drawn only in the GUI pass that handles the button press.
				if( null != _cheatFuncs && _cheatFuncs.ContainsKey(inputstring))
				{
					_cheatFuncs[inputstring].Trigger();
					active = false;
				}else
				{
					GUI.Label(new Rect( 0, 100, Screen.width, 100 ), "Error code" );
				}

				inputstring = string.Empty;
			}
		}
		
	}


	/// <summary>
	/// Multicast event wrapper; Trigger does nothing when no handler is attached.
	/// </summary>
	public class CheatFunc
	{
		public delegate void OnDelegate();

		public event OnDelegate OnEvent;

		public void Trigger()
		{
			if(OnEvent != null)
			{
				OnEvent();
			}
		}
	}

	/// <summary>
	/// Same lazy singleton logic as the Account namespace base, except that a created object is
	/// named "(singleton)" plus T's full name.
	/// </summary>
	public class PTSingletonComponent<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T mInstance;
		private static object mLock = new object();
		private static bool applicationIsQuitting = false;
		
		public static T Instance
		{
			get 
			{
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
							singleton.name = "(singleton)" + (typeof(T)).ToString();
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
