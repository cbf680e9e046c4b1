/*
 * Exposes a set of static C# helpers to Lua scripts as a global table named LuaHelperFunc, through
 * the ToLua binding layer. Register must run on a LuaState before any script calls these names.
 * Each wrapper checks the Lua argument count, converts the stack values into C# types, calls the
 * matching Mirenor.TalnoDex.LuaHelperFunc method and pushes any result back. Callbacks can be
 * given either as Lua functions, which are wrapped into C# delegates, or as existing delegate
 * objects. Any C# exception is turned into a Lua error rather than crossing the native boundary.
 */
using System;

public class Mirenor_TalnoDex_LuaHelperFuncWrap
{
	/// <summary>
	/// All RegFunction calls must sit between BeginStaticLibs and EndStaticLibs to land in the
	/// LuaHelperFunc table. The quoted string is the name Lua scripts use, so renaming it breaks
	/// existing scripts even though the C# side still compiles.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("LuaHelperFunc");
		L.RegFunction("GetCurARScannedTargetName", _GetCurARScannedTargetName);
		L.RegFunction("LoadCurARPageRole", _LoadCurARPageRole);
		L.RegFunction("LoadCurARPageRoleScene", _LoadCurARPageRoleScene);
		L.RegFunction("getCurARPageRoleIntroSound", _getCurARPageRoleIntroSound);
		L.RegFunction("getCurARPageRoleAB", _getCurARPageRoleAB);
		L.RegFunction("LoadRoleByRoleId", _LoadRoleByRoleId);
		L.RegFunction("ARPageClickCapture", _ARPageClickCapture);
		L.RegFunction("ARPageClickGetUV", _ARPageClickGetUV);
		L.RegFunction("ShowCapture", _ShowCapture);
		L.RegFunction("GetUVByImageName", _GetUVByImageName);
		L.RegFunction("GetUVUsedForRole", _GetUVUsedForRole);
		L.RegFunction("GetAllUVForRole", _GetAllUVForRole);
		L.RegFunction("GetAllUVCountForRole", _GetAllUVCountForRole);
		L.RegFunction("FromCreationSceneTo", _FromCreationSceneTo);
		L.RegFunction("GetCurTrackedImageTargetName", _GetCurTrackedImageTargetName);
		L.RegFunction("ShowToast", _ShowToast);
		L.RegFunction("UnloadTextures", _UnloadTextures);
		L.EndStaticLibs();
	}

	/// <summary>
	/// The attribute lets native Lua call this static method as a LuaCSFunction in AOT builds. The
	/// int each wrapper returns is the number of values it left on the Lua stack for the caller.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _GetCurARScannedTargetName(IntPtr L)
	{
		try
		{
			// The count must match exactly, so passing any extra argument fails as well. The
			// failure is raised as an error and caught below.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = Mirenor.TalnoDex.LuaHelperFunc.GetCurARScannedTargetName();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			// One string was pushed, so Lua receives one return value.
			return 1;
		}
		catch (Exception e)
		{
			// Every exception, including argument-check failures, is reported to Lua as an error,
			// so a Lua pcall can catch it.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _LoadCurARPageRole(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Action<UnityEngine.GameObject> arg0 = null;
			// The callback at index 1 can be given in two ways. A Lua function is wrapped by
			// DelegateFactory into an Action<GameObject> that calls back into Lua when invoked.
			// Any other value must already be a C# delegate of exactly that type, or CheckObject
			// raises an error.
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 1);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Action<UnityEngine.GameObject>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Action<UnityEngine.GameObject>));
			}
			else
			{
				LuaInterface.LuaFunction func1 = LuaInterface.ToLua.ToLuaFunction(L, 1);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.GameObject>), func1) as System.Action<UnityEngine.GameObject>;
			}

			Mirenor.TalnoDex.LuaHelperFunc.LoadCurARPageRole(arg0);
			// Returns 0 because nothing is pushed here; any result reaches Lua only when the
			// callback is invoked.
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _LoadCurARPageRoleScene(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Action<string> arg0 = null;
			// The callback follows the same rules as in LoadCurARPageRole, but the delegate type
			// is Action<string>.
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 1);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Action<string>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Action<string>));
			}
			else
			{
				LuaInterface.LuaFunction func1 = LuaInterface.ToLua.ToLuaFunction(L, 1);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<string>), func1) as System.Action<string>;
			}

			Mirenor.TalnoDex.LuaHelperFunc.LoadCurARPageRoleScene(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _getCurARPageRoleIntroSound(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = Mirenor.TalnoDex.LuaHelperFunc.getCurARPageRoleIntroSound();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _getCurARPageRoleAB(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = Mirenor.TalnoDex.LuaHelperFunc.getCurARPageRoleAB();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _LoadRoleByRoleId(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// luaL_checknumber reads a Lua number as a double, and the cast truncates it toward
			// zero. For example, 3.9 becomes role id 3 and -1.5 becomes -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			System.Action<UnityEngine.GameObject> arg1 = null;
			// The callback sits at index 2 because the role id takes index 1.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Action<UnityEngine.GameObject>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<UnityEngine.GameObject>));
			}
			else
			{
				LuaInterface.LuaFunction func2 = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.GameObject>), func2) as System.Action<UnityEngine.GameObject>;
			}

			Mirenor.TalnoDex.LuaHelperFunc.LoadRoleByRoleId(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _ARPageClickCapture(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Takes no arguments and returns none, so Lua sees its effect only through side
			// effects.
			Mirenor.TalnoDex.LuaHelperFunc.ARPageClickCapture();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _ARPageClickGetUV(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Mirenor.TalnoDex.LuaHelperFunc.ARPageClickGetUV();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _ShowCapture(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Action arg0 = null;
			// This callback has no parameters, so the wrapped Lua function is called with no
			// arguments.
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 1);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Action)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func1 = LuaInterface.ToLua.ToLuaFunction(L, 1);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func1) as System.Action;
			}

			Mirenor.TalnoDex.LuaHelperFunc.ShowCapture(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _GetUVByImageName(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Argument 1 is read as a string. Argument 2 follows the same function-or-delegate
			// rule, with type Action<Texture2D>.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.Action<UnityEngine.Texture2D> arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Action<UnityEngine.Texture2D>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<UnityEngine.Texture2D>));
			}
			else
			{
				LuaInterface.LuaFunction func2 = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.Texture2D>), func2) as System.Action<UnityEngine.Texture2D>;
			}

			Mirenor.TalnoDex.LuaHelperFunc.GetUVByImageName(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _GetUVUsedForRole(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// The id is truncated to int in the same way as in LoadRoleByRoleId.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			System.Action<UnityEngine.Texture2D> arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Action<UnityEngine.Texture2D>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<UnityEngine.Texture2D>));
			}
			else
			{
				LuaInterface.LuaFunction func2 = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.Texture2D>), func2) as System.Action<UnityEngine.Texture2D>;
			}

			Mirenor.TalnoDex.LuaHelperFunc.GetUVUsedForRole(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _GetAllUVForRole(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// This wrapper has the same argument shape as GetUVUsedForRole: a truncated int id and
			// an Action<Texture2D> callback.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			System.Action<UnityEngine.Texture2D> arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Action<UnityEngine.Texture2D>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<UnityEngine.Texture2D>));
			}
			else
			{
				LuaInterface.LuaFunction func2 = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.Texture2D>), func2) as System.Action<UnityEngine.Texture2D>;
			}

			Mirenor.TalnoDex.LuaHelperFunc.GetAllUVForRole(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _GetAllUVCountForRole(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// This is the only wrapper here that returns a number. The count is pushed as a Lua
			// integer, and 1 is returned for that single value.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int o = Mirenor.TalnoDex.LuaHelperFunc.GetAllUVCountForRole(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _FromCreationSceneTo(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Argument 1 is a string. Argument 2 is a parameterless callback, converted in the
			// same way as in ShowCapture.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.Action arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func2 = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(System.Action), func2) as System.Action;
			}

			Mirenor.TalnoDex.LuaHelperFunc.FromCreationSceneTo(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _GetCurTrackedImageTargetName(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = Mirenor.TalnoDex.LuaHelperFunc.GetCurTrackedImageTargetName();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _ShowToast(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Takes exactly one string and returns nothing to Lua.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			Mirenor.TalnoDex.LuaHelperFunc.ShowToast(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _UnloadTextures(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Argument 1 must convert to a Texture array. If the conversion fails, an error is
			// raised before UnloadTextures is called.
			UnityEngine.Texture[] arg0 = LuaInterface.ToLua.CheckObjectArray<UnityEngine.Texture>(L, 1);
			Mirenor.TalnoDex.LuaHelperFunc.UnloadTextures(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
