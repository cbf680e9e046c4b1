/*
 * Exposes the static loading and unloading methods of DranoTecResourceManager to Lua scripts as
 * ToLua bindings. Register has to run on a LuaState before Lua can reach any of them. It builds
 * the class table and maps each Lua name to a static callback here. Each callback reads its
 * arguments from the Lua stack by position, checks their count and types, calls the manager and
 * pushes any result. Exceptions raised inside a callback become Lua errors through
 * toluaL_exception instead of escaping into native code.
 */
using System;
using LuaInterface;
public class DranoTecResourceManagerWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass and EndClass bracket the registrations, so every RegFunction between them
		// lands on the DranoTecResourceManager class table, with System.Object given as the base
		// type.
		L.BeginClass(typeof(DranoTecResourceManager), typeof(System.Object), null);
		L.RegFunction("LoadAssetGameObject", DranoTecResourceManagerWrap.LoadAssetGameObject);
		L.RegFunction("LoadAssetSprite", DranoTecResourceManagerWrap.LoadAssetSprite);
		L.RegFunction("LoadAssetAsyncTexture", DranoTecResourceManagerWrap.LoadAssetAsyncTexture);
		L.RegFunction("LoadAssetAsyncGameObject", DranoTecResourceManagerWrap.LoadAssetAsyncGameObject);
		L.RegFunction("LoadAssetBundleAsync", DranoTecResourceManagerWrap.LoadAssetBundleAsync);
		L.RegFunction("LoadAssetBundle", DranoTecResourceManagerWrap.LoadAssetBundle);
		L.RegFunction("UnLoadAssetBundle", DranoTecResourceManagerWrap.UnLoadAssetBundle);
		// Registering under "New" lets Lua build an instance by calling
		// DranoTecResourceManager.New().
		L.RegFunction("New", _CreateDranoTecResourceManager);
		// Supplies the __tostring metamethod, so Lua's tostring works on instances through ToLua's
		// shared handler.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a LuaCSFunction callback that native Lua code can
	/// invoke.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateDranoTecResourceManager(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed, so only a call with no arguments
			// constructs an object.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				DranoTecResourceManager obj = new DranoTecResourceManager();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any argument at all, for example New(1), ends here as a Lua error rather than
				// being ignored.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DranoTecResourceManager.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadAssetGameObject(IntPtr L)
	{
		try
		{
			// The count must match exactly, so a call with one or three arguments fails before any
			// load is attempted. Arguments are read from stack index 1 upward.
			ToLua.CheckArgsCount(L, 2);
			System.String arg0 = ToLua.CheckString(L, 1);
			System.String arg1 = ToLua.CheckString(L, 2);
			UnityEngine.GameObject o = DranoTecResourceManager.LoadAssetGameObject(arg0,arg1);
			ToLua.Push(L, o);
			// The return value tells Lua how many results were pushed, here the single loaded
			// object.
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadAssetSprite(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			System.String arg0 = ToLua.CheckString(L, 1);
			System.String arg1 = ToLua.CheckString(L, 2);
			UnityEngine.Sprite o = DranoTecResourceManager.LoadAssetSprite(arg0,arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadAssetAsyncTexture(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			System.String arg0 = ToLua.CheckString(L, 1);
			System.String arg1 = ToLua.CheckString(L, 2);
			System.Action<System.Boolean, UnityEngine.Texture> arg2 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

			// The callback slot accepts either a Lua function or an object already of this Action
			// type. A Lua function is wrapped by DelegateFactory into a C# delegate that calls
			// back into Lua.
			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (System.Action<System.Boolean, UnityEngine.Texture>)ToLua.CheckObject(L, 3, typeof(System.Action<System.Boolean, UnityEngine.Texture>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				arg2 = DelegateFactory.CreateDelegate(typeof(System.Action<System.Boolean, UnityEngine.Texture>), func) as System.Action<System.Boolean, UnityEngine.Texture>;
			}

			DranoTecResourceManager.LoadAssetAsyncTexture(arg0,arg1,arg2);
			// Returns 0 because nothing is pushed, and the outcome reaches Lua later through the
			// callback.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadAssetAsyncGameObject(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			System.String arg0 = ToLua.CheckString(L, 1);
			System.String arg1 = ToLua.CheckString(L, 2);
			System.Action<System.Boolean, UnityEngine.GameObject> arg2 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (System.Action<System.Boolean, UnityEngine.GameObject>)ToLua.CheckObject(L, 3, typeof(System.Action<System.Boolean, UnityEngine.GameObject>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				arg2 = DelegateFactory.CreateDelegate(typeof(System.Action<System.Boolean, UnityEngine.GameObject>), func) as System.Action<System.Boolean, UnityEngine.GameObject>;
			}

			DranoTecResourceManager.LoadAssetAsyncGameObject(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadAssetBundleAsync(IntPtr L)
	{
		try
		{
			// Here the callback is the second argument, so the type check and the wrapping both
			// read stack index 2.
			ToLua.CheckArgsCount(L, 2);
			System.String arg0 = ToLua.CheckString(L, 1);
			System.Action<System.Boolean, UnityEngine.AssetBundle> arg1 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<System.Boolean, UnityEngine.AssetBundle>)ToLua.CheckObject(L, 2, typeof(System.Action<System.Boolean, UnityEngine.AssetBundle>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(System.Action<System.Boolean, UnityEngine.AssetBundle>), func) as System.Action<System.Boolean, UnityEngine.AssetBundle>;
			}

			DranoTecResourceManager.LoadAssetBundleAsync(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadAssetBundle(IntPtr L)
	{
		try
		{
			// Takes exactly one string argument and returns nothing to Lua.
			ToLua.CheckArgsCount(L, 1);
			System.String arg0 = ToLua.CheckString(L, 1);
			DranoTecResourceManager.LoadAssetBundle(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnLoadAssetBundle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			System.String arg0 = ToLua.CheckString(L, 1);
			// luaL_checkboolean requires a boolean at index 2, and its value is passed to the
			// manager unchanged.
			System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 2);
			DranoTecResourceManager.UnLoadAssetBundle(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
