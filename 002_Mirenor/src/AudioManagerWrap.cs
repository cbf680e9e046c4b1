/// <summary>
/// Exposes AudioManager to Lua scripts through ToLua. Register builds a Lua class table for
/// AudioManager on top of SingletonComponent&lt;AudioManager&gt; and binds each Lua-visible name to
/// one of the static functions below. Lua calls each function with a raw state pointer. The
/// function reads its arguments from the Lua stack, converts them to C# values, calls the matching
/// AudioManager member, pushes any result and returns the number of values pushed. Methods and
/// property accessors take the AudioManager from stack slot 1, which is why every argument count
/// includes self. Lua functions passed as callbacks are wrapped into delegates by DelegateFactory,
/// and C# exceptions are caught and reported back to Lua as Lua errors.
/// </summary>
public class AudioManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class table with SingletonComponent<AudioManager> as its base, so name lookups
		// that miss here continue in the base class table; every RegFunction and RegVar call must
		// come after this and before EndClass.
		L.BeginClass(typeof(AudioManager), typeof(SingletonComponent<AudioManager>), null);
		// Each string is the exact key Lua code indexes, so renaming the C# method alone changes
		// nothing for Lua, while changing a string breaks every Lua caller that uses the old key.
		L.RegFunction("PlaySoundCallBack", AudioManagerWrap.PlaySoundCallBack);
		L.RegFunction("PlaySound", AudioManagerWrap.PlaySound);
		L.RegFunction("StopSound", AudioManagerWrap.StopSound);
		L.RegFunction("StopAllSound", AudioManagerWrap.StopAllSound);
		L.RegFunction("PlayExtendDub", AudioManagerWrap.PlayExtendDub);
		L.RegFunction("isPlayingMusic", AudioManagerWrap.isPlayingMusic);
		L.RegFunction("PlayMusic", AudioManagerWrap.PlayMusic);
		L.RegFunction("PlayMusicCallback", AudioManagerWrap.PlayMusicCallback);
		L.RegFunction("PlayMusicLoop", AudioManagerWrap.PlayMusicLoop);
		L.RegFunction("PlayModelSound", AudioManagerWrap.PlayModelSound);
		L.RegFunction("PlayExtendModelSound", AudioManagerWrap.PlayExtendModelSound);
		L.RegFunction("PlayDub", AudioManagerWrap.PlayDub);
		L.RegFunction("PlayDubCallback", AudioManagerWrap.PlayDubCallback);
		L.RegFunction("DubCallback", AudioManagerWrap.DubCallback);
		L.RegFunction("PlayUISound", AudioManagerWrap.PlayUISound);
		L.RegFunction("PlayUISoundSync", AudioManagerWrap.PlayUISoundSync);
		// The Lua key keeps the same spelling as the C# method, so Lua callers must write
		// PlayUISoundAysnc as it stands.
		L.RegFunction("PlayUISoundAysnc", AudioManagerWrap.PlayUISoundAysnc);
		L.RegFunction("PlayReadAudio", AudioManagerWrap.PlayReadAudio);
		L.RegFunction("StopReadAudio", AudioManagerWrap.StopReadAudio);
		L.RegFunction("PlayAudition", AudioManagerWrap.PlayAudition);
		L.RegFunction("StopAudition", AudioManagerWrap.StopAudition);
		L.RegFunction("StopDub", AudioManagerWrap.StopDub);
		L.RegFunction("StopModelSound", AudioManagerWrap.StopModelSound);
		L.RegFunction("StopExtendModelSound", AudioManagerWrap.StopExtendModelSound);
		L.RegFunction("StopMusic", AudioManagerWrap.StopMusic);
		L.RegFunction("StopUISound", AudioManagerWrap.StopUISound);
		L.RegFunction("PauseDub", AudioManagerWrap.PauseDub);
		L.RegFunction("ReadAudioData", AudioManagerWrap.ReadAudioData);
		L.RegFunction("PlayPlatformMusic", AudioManagerWrap.PlayPlatformMusic);
		L.RegFunction("SeekPlatformMusicToPercent", AudioManagerWrap.SeekPlatformMusicToPercent);
		L.RegFunction("PausePlatformMusic", AudioManagerWrap.PausePlatformMusic);
		L.RegFunction("ResumePlatformMusic", AudioManagerWrap.ResumePlatformMusic);
		L.RegFunction("StopPlatformMusic", AudioManagerWrap.StopPlatformMusic);
		// Binding the __eq metamethod makes Lua's == operator on two wrapped objects run
		// op_Equality instead of comparing userdata identity.
		L.RegFunction("__eq", AudioManagerWrap.op_Equality);
		// __tostring uses ToLua's shared op_ToString, so tostring(manager) needs no wrapper of its
		// own.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// RegVar pairs a getter and a setter under one property name; Platform, MusicVolume and
		// SoundVolume are both readable and writable from Lua.
		L.RegVar("Platform", AudioManagerWrap.get_Platform, AudioManagerWrap.set_Platform);
		L.RegVar("MusicVolume", AudioManagerWrap.get_MusicVolume, AudioManagerWrap.set_MusicVolume);
		L.RegVar("SoundVolume", AudioManagerWrap.get_SoundVolume, AudioManagerWrap.set_SoundVolume);
		// Passing null as the setter registers no write function, so Lua can read these status
		// values but this class gives it no way to assign them.
		L.RegVar("CurPlayingMusicPath", AudioManagerWrap.get_CurPlayingMusicPath, null);
		L.RegVar("CurPlayingAuditionName", AudioManagerWrap.get_CurPlayingAuditionName, null);
		L.RegVar("PayingMusicCurTime", AudioManagerWrap.get_PayingMusicCurTime, null);
		L.RegVar("PayingMusicTotalTime", AudioManagerWrap.get_PayingMusicTotalTime, null);
		L.RegVar("CurPlayMusicID", AudioManagerWrap.get_CurPlayMusicID, null);
		L.RegVar("CurMusicPause", AudioManagerWrap.get_CurMusicPause, null);
		// Closes the class table; nothing may be registered for AudioManager after this call.
		L.EndClass();
	}

	/// <summary>
	/// Lua form is manager:PlaySoundCallBack(name, abName, playCount, callback), five stack values
	/// counting self; the integer that AudioManager returns becomes the one Lua result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlaySoundCallBack(System.IntPtr L)
	{
		int result;
		try
		{
			// The count includes self in slot 1, so calling with a dot instead of a colon, or with
			// one argument missing, fails here before AudioManager is touched.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string name = LuaInterface.ToLua.CheckString(L, 2);
			string abName = LuaInterface.ToLua.CheckString(L, 3);
			// luaL_checknumber yields a double, and the cast truncates toward zero, so 2.9 becomes
			// 2 and -1.5 becomes -1.
			int playCount = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			System.Action<bool> action;
			// Slot 5 is either a Lua function or an Action<bool> object that was already pushed
			// from C#; the first branch handles the second case and CheckObject rejects any other
			// type.
			if (LuaInterface.LuaDLL.lua_type(L, 5) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				action = (System.Action<bool>)LuaInterface.ToLua.CheckObject(L, 5, typeof(System.Action<bool>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 5);
				// DelegateFactory builds an Action<bool> around the Lua function so that
				// AudioManager can call it like any C# delegate; the as cast leaves null if the
				// factory returns another delegate type.
				action = (DelegateFactory.CreateDelegate(typeof(System.Action<bool>), func) as System.Action<bool>);
			}
			int i = audioManager.PlaySoundCallBack(name, abName, playCount, action);
			LuaInterface.LuaDLL.lua_pushinteger(L, i);
			// Returning 1 tells Lua that exactly one value, the integer pushed above, is the
			// call's result.
			result = 1;
		}
		catch (System.Exception e)
		{
			// toluaL_exception reports the exception to Lua as an error, and its return value is
			// passed straight back to Lua as this function's result.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same as PlaySoundCallBack without the callback: four stack values, self included, and one
	/// integer result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlaySound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string name = LuaInterface.ToLua.CheckString(L, 2);
			string abName = LuaInterface.ToLua.CheckString(L, 3);
			int playCount = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			int i = audioManager.PlaySound(name, abName, playCount);
			LuaInterface.LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes an integer id from slot 2 (truncated like other numbers here) and returns
	/// AudioManager's boolean result to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			int sourceID = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			bool b = audioManager.StopSound(sourceID);
			// Lua receives a real boolean, so callers can test the result directly with if.
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Lua form is manager:StopAllSound() with no arguments; returning 0 means the Lua call yields
	/// no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopAllSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			audioManager.StopAllSound();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Passes the path and bundle strings from slots 2 and 3 to PlayExtendDub and returns nothing
	/// to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayExtendDub(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			string bundle = LuaInterface.ToLua.CheckString(L, 3);
			audioManager.PlayExtendDub(path, bundle);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Lua form is manager:isPlayingMusic(name, assetBundle); the boolean that AudioManager returns
	/// becomes the Lua result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int isPlayingMusic(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string name = LuaInterface.ToLua.CheckString(L, 2);
			string assetBundle = LuaInterface.ToLua.CheckString(L, 3);
			bool b = audioManager.isPlayingMusic(name, assetBundle);
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Starts music from a name and asset bundle; this wrapper returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayMusic(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string name = LuaInterface.ToLua.CheckString(L, 2);
			string assetBundle = LuaInterface.ToLua.CheckString(L, 3);
			audioManager.PlayMusic(name, assetBundle);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Like PlayMusic, plus a fourth value that must be a Lua function or an existing
	/// Action&lt;float&gt; object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayMusicCallback(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string name = LuaInterface.ToLua.CheckString(L, 2);
			string assetBundle = LuaInterface.ToLua.CheckString(L, 3);
			System.Action<float> musicLength;
			// The same function-or-delegate rule as PlaySoundCallBack applies, here producing an
			// Action<float>; when and with what number it is called is decided inside
			// AudioManager.
			if (LuaInterface.LuaDLL.lua_type(L, 4) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				musicLength = (System.Action<float>)LuaInterface.ToLua.CheckObject(L, 4, typeof(System.Action<float>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
				musicLength = (DelegateFactory.CreateDelegate(typeof(System.Action<float>), func) as System.Action<float>);
			}
			audioManager.PlayMusicCallback(name, assetBundle, musicLength);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same argument shape as PlayMusic but forwards to PlayMusicLoop.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayMusicLoop(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string name = LuaInterface.ToLua.CheckString(L, 2);
			string assetBundle = LuaInterface.ToLua.CheckString(L, 3);
			audioManager.PlayMusicLoop(name, assetBundle);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards a path and bundle to PlayModelSound with no result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayModelSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			string bundle = LuaInterface.ToLua.CheckString(L, 3);
			audioManager.PlayModelSound(path, bundle);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Adds a loop flag in slot 4 to the PlayModelSound argument shape.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayExtendModelSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			string bundle = LuaInterface.ToLua.CheckString(L, 3);
			// luaL_checkboolean reads slot 4 as the loop flag and then passes it on unchanged.
			bool loop = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			audioManager.PlayExtendModelSound(path, bundle, loop);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// PlayDub has two C# overloads, so instead of fixing the argument count this wrapper chooses
	/// one by how many values are on the stack and what types they are.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayDub(System.IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop counts every value on the stack, self included: manager:PlayDub(p, b)
			// gives 3 and manager:PlayDub(p, b, fn) gives 4.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			// CheckTypes only tests slots from 1 onward and raises no error, so a failed match
			// moves on to the next branch instead of failing the call.
			if (num == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(AudioManager), typeof(string), typeof(string)))
			{
				// ToObject and ToString are used in place of the Check variants because CheckTypes
				// has already checked these slots.
				AudioManager audioManager = (AudioManager)LuaInterface.ToLua.ToObject(L, 1);
				string path = LuaInterface.ToLua.ToString(L, 2);
				string bundle = LuaInterface.ToLua.ToString(L, 3);
				audioManager.PlayDub(path, bundle);
				result = 0;
			}
			else
			{
				// The four-value case selects the overload that also takes an Action<float>.
				if (num == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(AudioManager), typeof(string), typeof(string), typeof(System.Action<float>)))
				{
					AudioManager audioManager2 = (AudioManager)LuaInterface.ToLua.ToObject(L, 1);
					string path2 = LuaInterface.ToLua.ToString(L, 2);
					string bundle2 = LuaInterface.ToLua.ToString(L, 3);
					System.Action<float> musicLength;
					if (LuaInterface.LuaDLL.lua_type(L, 4) != LuaInterface.LuaTypes.LUA_TFUNCTION)
					{
						// A value in slot 4 that is not a Lua function already passed CheckTypes
						// as Action<float>, so a plain cast is enough.
						musicLength = (System.Action<float>)LuaInterface.ToLua.ToObject(L, 4);
					}
					else
					{
						LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
						musicLength = (DelegateFactory.CreateDelegate(typeof(System.Action<float>), func) as System.Action<float>);
					}
					audioManager2.PlayDub(path2, bundle2, musicLength);
					result = 0;
				}
				else
				{
					// Reached for any other count or type mix, for example manager:PlayDub(p) with
					// only 2 values, and raises a Lua error with this message.
					result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: AudioManager.PlayDub");
				}
			}
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same layout as PlayMusicCallback, except that slot 4 becomes an Action&lt;string&gt;.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayDubCallback(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			string bundle = LuaInterface.ToLua.CheckString(L, 3);
			System.Action<string> musicUrlCallback;
			if (LuaInterface.LuaDLL.lua_type(L, 4) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				musicUrlCallback = (System.Action<string>)LuaInterface.ToLua.CheckObject(L, 4, typeof(System.Action<string>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
				musicUrlCallback = (DelegateFactory.CreateDelegate(typeof(System.Action<string>), func) as System.Action<string>);
			}
			audioManager.PlayDubCallback(path, bundle, musicUrlCallback);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Unlike the other callbacks, the delegate sits in slot 3, with a number in slot 2 and a
	/// string in slot 4, so the order of arguments in Lua must follow that layout.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DubCallback(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			// The Lua number is a double, and it is narrowed to float before it reaches
			// AudioManager.
			float time = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Action<string> musicUrlCallback;
			if (LuaInterface.LuaDLL.lua_type(L, 3) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				musicUrlCallback = (System.Action<string>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Action<string>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
				musicUrlCallback = (DelegateFactory.CreateDelegate(typeof(System.Action<string>), func) as System.Action<string>);
			}
			string experimentGroup = LuaInterface.ToLua.CheckString(L, 4);
			// DubCallback returns an IEnumerator; the wrapper does not iterate it, so nothing runs
			// it unless the Lua caller drives it.
			System.Collections.IEnumerator o = audioManager.DubCallback(time, musicUrlCallback, experimentGroup);
			// ToLua.Push wraps the enumerator as userdata, making it the single Lua result.
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Passes a name and bundle to PlayUISound with no result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayUISound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string name = LuaInterface.ToLua.CheckString(L, 2);
			string abName = LuaInterface.ToLua.CheckString(L, 3);
			audioManager.PlayUISound(name, abName);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same arguments as PlayUISound, forwarded to PlayUISoundSync.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayUISoundSync(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string name = LuaInterface.ToLua.CheckString(L, 2);
			string abName = LuaInterface.ToLua.CheckString(L, 3);
			audioManager.PlayUISoundSync(name, abName);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same arguments again, forwarded to PlayUISoundAysnc.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayUISoundAysnc(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string name = LuaInterface.ToLua.CheckString(L, 2);
			string abName = LuaInterface.ToLua.CheckString(L, 3);
			audioManager.PlayUISoundAysnc(name, abName);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Passes the one file path string straight to PlayReadAudio; no check on the path is made
	/// here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayReadAudio(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string filePath = LuaInterface.ToLua.CheckString(L, 2);
			audioManager.PlayReadAudio(filePath);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self only and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopReadAudio(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			audioManager.StopReadAudio();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes path, bundle and a boolean loop flag, the same shape as PlayExtendModelSound.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayAudition(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			string bundle = LuaInterface.ToLua.CheckString(L, 3);
			bool loop = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			audioManager.PlayAudition(path, bundle, loop);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self only and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopAudition(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			audioManager.StopAudition();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self only and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopDub(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			audioManager.StopDub();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self only and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopModelSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			audioManager.StopModelSound();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self only and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopExtendModelSound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			audioManager.StopExtendModelSound();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self only and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopMusic(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			audioManager.StopMusic();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self only and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopUISound(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			audioManager.StopUISound();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self only and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PauseDub(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			audioManager.PauseDub();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self only; whatever ReadAudioData does, this wrapper pushes no values, so the Lua call
	/// yields nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ReadAudioData(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			audioManager.ReadAudioData();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The id in slot 2 is truncated to int, so 7.8 reaches PlayPlatformMusic as 7.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayPlatformMusic(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			int uniqueID = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			audioManager.PlayPlatformMusic(uniqueID);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The percent is narrowed to float and passed on unchanged; this wrapper applies no range
	/// check or clamping.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SeekPlatformMusicToPercent(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			float percent = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			audioManager.SeekPlatformMusicToPercent(percent);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self only and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PausePlatformMusic(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			audioManager.PausePlatformMusic();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self only and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResumePlatformMusic(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AudioManager audioManager = (AudioManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioManager));
			audioManager.ResumePlatformMusic();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Overloaded by count like PlayDub: manager:StopPlatformMusic() gives 1 stack value and calls
	/// the parameterless overload, while manager:StopPlatformMusic(id) gives 2 values and calls the
	/// int overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopPlatformMusic(System.IntPtr L)
	{
		int result;
		try
		{
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(AudioManager)))
			{
				AudioManager audioManager = (AudioManager)LuaInterface.ToLua.ToObject(L, 1);
				audioManager.StopPlatformMusic();
				result = 0;
			}
			else
			{
				// CheckTypes with typeof(int) tests whether slot 2 can be read as a number before
				// the branch is taken.
				if (num == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(AudioManager), typeof(int)))
				{
					AudioManager audioManager2 = (AudioManager)LuaInterface.ToLua.ToObject(L, 1);
					// lua_tonumber gives a double, and the cast truncates it to the int id.
					int uniqueID = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
					audioManager2.StopPlatformMusic(uniqueID);
					result = 0;
				}
				else
				{
					// Any other count or type mix ends with a Lua error that names
					// StopPlatformMusic.
					result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: AudioManager.StopPlatformMusic");
				}
			}
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Both operands are read as UnityEngine.Object, so the comparison uses Unity's overloaded ==,
	/// under which a destroyed object compares equal to null.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// The cast throws if a slot holds a non-Unity object; the catch below turns that into
			// a Lua error, not a false result.
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool b = obj == obj2;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Getter for Platform: self is read from slot 1 and the player object is pushed back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Platform(System.IntPtr L)
	{
		// obj is declared outside the try so the catch can tell whether slot 1 produced an object
		// at all.
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AudioManager audioManager = (AudioManager)obj;
			Mirenor.Player.PlatformAudioPlayer platform = audioManager.Platform;
			// Casting to UnityEngine.Object selects ToLua's Push overload for Unity objects.
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)platform);
			result = 1;
		}
		catch (System.Exception e)
		{
			// When slot 1 produced no object, the property access throws and the error is reported
			// as indexing a nil value; otherwise the exception's own message is passed on.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Platform on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The float volume is widened to a double and pushed as a Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MusicVolume(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AudioManager audioManager = (AudioManager)obj;
			float musicVolume = audioManager.MusicVolume;
			LuaInterface.LuaDLL.lua_pushnumber(L, musicVolume);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index MusicVolume on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_MusicVolume, reading SoundVolume.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SoundVolume(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AudioManager audioManager = (AudioManager)obj;
			float soundVolume = audioManager.SoundVolume;
			LuaInterface.LuaDLL.lua_pushnumber(L, soundVolume);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index SoundVolume on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes the current music path as a Lua string; the nil-self error handling is the same as in
	/// get_Platform.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CurPlayingMusicPath(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AudioManager audioManager = (AudioManager)obj;
			string curPlayingMusicPath = audioManager.CurPlayingMusicPath;
			LuaInterface.LuaDLL.lua_pushstring(L, curPlayingMusicPath);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index CurPlayingMusicPath on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes the current audition name as a Lua string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CurPlayingAuditionName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AudioManager audioManager = (AudioManager)obj;
			string curPlayingAuditionName = audioManager.CurPlayingAuditionName;
			LuaInterface.LuaDLL.lua_pushstring(L, curPlayingAuditionName);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index CurPlayingAuditionName on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes the float current-time value as a Lua number under the property name
	/// PayingMusicCurTime.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PayingMusicCurTime(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AudioManager audioManager = (AudioManager)obj;
			float payingMusicCurTime = audioManager.PayingMusicCurTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, payingMusicCurTime);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index PayingMusicCurTime on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes the float total-time value as a Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PayingMusicTotalTime(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AudioManager audioManager = (AudioManager)obj;
			float payingMusicTotalTime = audioManager.PayingMusicTotalTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, payingMusicTotalTime);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index PayingMusicTotalTime on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes the integer id through lua_pushinteger, so Lua receives an integer value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CurPlayMusicID(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AudioManager audioManager = (AudioManager)obj;
			int curPlayMusicID = audioManager.CurPlayMusicID;
			LuaInterface.LuaDLL.lua_pushinteger(L, curPlayMusicID);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index CurPlayMusicID on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes the pause state as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CurMusicPause(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AudioManager audioManager = (AudioManager)obj;
			bool curMusicPause = audioManager.CurMusicPause;
			LuaInterface.LuaDLL.lua_pushboolean(L, curMusicPause);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index CurMusicPause on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// For a property assignment, slot 1 holds the object and slot 2 holds the new value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Platform(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AudioManager audioManager = (AudioManager)obj;
			// CheckUnityObject requires slot 2 to be a PlatformAudioPlayer and raises an error for
			// any other type before the property is changed.
			Mirenor.Player.PlatformAudioPlayer platformAudioPlayer = (Mirenor.Player.PlatformAudioPlayer)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(Mirenor.Player.PlatformAudioPlayer));
			audioManager.Platform = platformAudioPlayer;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Platform on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Assigns the number from slot 2 as a float; no clamping happens here, so any range rule for
	/// the volume would have to live in AudioManager.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_MusicVolume(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AudioManager audioManager = (AudioManager)obj;
			float musicVolume = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			audioManager.MusicVolume = musicVolume;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index MusicVolume on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same as set_MusicVolume but writes SoundVolume; a non-number in slot 2 fails in
	/// luaL_checknumber and leaves the volume unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SoundVolume(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AudioManager audioManager = (AudioManager)obj;
			float soundVolume = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			audioManager.SoundVolume = soundVolume;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index SoundVolume on a nil value" : e.Message);
		}
		return result;
	}
}
