/*
 * Exposes UVCaptureHandler components to Lua scripts through ToLua bindings. Register builds the
 * Lua class table, mapping four methods, an equality metamethod, tostring and four fields onto
 * static callbacks. Each callback reads its arguments from the Lua stack, calls the handler,
 * pushes any result and returns how many values it pushed. Exceptions are caught inside each
 * callback and handed to toluaL_exception, whose return value becomes the callback's result.
 */
using LuaInterface;
using System;
using UnityEngine;

public class UVCaptureHandlerWrap
{
	/// <summary>
	/// Lua can reach UVCaptureHandler members only after this runs against the LuaState; BeginClass
	/// and EndClass bracket every registration, so new entries belong between them.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Naming MonoBehaviour as the base links this class table to that base's table for members
		// not listed here.
		L.BeginClass(typeof(UVCaptureHandler), typeof(MonoBehaviour));
		L.RegFunction("SetRegionCaptureActive", SetRegionCaptureActive);
		L.RegFunction("SetImageTarget", SetImageTarget);
		L.RegFunction("GetUVTexture", GetUVTexture);
		L.RegFunction("GetRegionActive", GetRegionActive);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("_regionCaptureObj", get__regionCaptureObj, set__regionCaptureObj);
		// A null setter makes RegionCapture and MarkerUVIsIN read-only from Lua.
		L.RegVar("RegionCapture", get_RegionCapture, null);
		L.RegVar("MarkerUVIsIN", get_MarkerUVIsIN, null);
		L.RegVar("MaskVisible", get_MaskVisible, set_MaskVisible);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets the static method serve as a native callback under ahead-of-time
	/// compilation such as IL2CPP.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetRegionCaptureActive(IntPtr L)
	{
		int result;
		try
		{
			// The count includes self, so the colon call handler:SetRegionCaptureActive(true)
			// gives 2; any other count throws and goes to the catch.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject validates the type of the first slot, unlike the field accessors below,
			// which only cast.
			UVCaptureHandler uVCaptureHandler = (UVCaptureHandler)ToLua.CheckObject(L, 1, typeof(UVCaptureHandler));
			bool isActive = LuaDLL.luaL_checkboolean(L, 2);
			uVCaptureHandler.SetRegionCaptureActive(isActive);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetImageTarget(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UVCaptureHandler uVCaptureHandler = (UVCaptureHandler)ToLua.CheckObject(L, 1, typeof(UVCaptureHandler));
			GameObject imageTarget = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
			// Rect is a struct, so the unboxing cast needs argument 3 to hold a Rect.
			Rect rect = (Rect)ToLua.CheckObject(L, 3, typeof(Rect));
			uVCaptureHandler.SetImageTarget(imageTarget, rect);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUVTexture(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UVCaptureHandler uVCaptureHandler = (UVCaptureHandler)ToLua.CheckObject(L, 1, typeof(UVCaptureHandler));
			Texture2D uVTexture = uVCaptureHandler.GetUVTexture();
			// Returning 1 tells Lua that one value was pushed; the void methods return 0.
			ToLua.Push(L, uVTexture);
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRegionActive(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UVCaptureHandler uVCaptureHandler = (UVCaptureHandler)ToLua.CheckObject(L, 1, typeof(UVCaptureHandler));
			bool regionActive = uVCaptureHandler.GetRegionActive();
			LuaDLL.lua_pushboolean(L, regionActive);
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check here; a non-Unity operand fails the cast and lands in
			// the catch.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed component compares
			// equal to nil.
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__regionCaptureObj(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Field accessors skip the argument count check and read the instance straight from
			// slot 1.
			obj = ToLua.ToObject(L, 1);
			UVCaptureHandler uVCaptureHandler = (UVCaptureHandler)obj;
			GameObject _regionCaptureObj = uVCaptureHandler._regionCaptureObj;
			ToLua.Push(L, _regionCaptureObj);
			result = 1;
		}
		catch (Exception ex)
		{
			// If slot 1 held nothing, obj stays null, the field read throws, and the message reads
			// as a nil index error; otherwise the exception's own text is used. string.Format with
			// no arguments returns the text unchanged.
			result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : string.Format("attempt to index _regionCaptureObj on a nil value", new object[0]));
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RegionCapture(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UVCaptureHandler uVCaptureHandler = (UVCaptureHandler)obj;
			Region_Capture regionCapture = uVCaptureHandler.RegionCapture;
			ToLua.Push(L, regionCapture);
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : string.Format("attempt to index RegionCapture on a nil value", new object[0]));
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MarkerUVIsIN(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UVCaptureHandler uVCaptureHandler = (UVCaptureHandler)obj;
			bool markerUVIsIN = uVCaptureHandler.MarkerUVIsIN;
			LuaDLL.lua_pushboolean(L, markerUVIsIN);
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : string.Format("attempt to index MarkerUVIsIN on a nil value", new object[0]));
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaskVisible(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UVCaptureHandler uVCaptureHandler = (UVCaptureHandler)obj;
			bool maskVisible = uVCaptureHandler.MaskVisible;
			LuaDLL.lua_pushboolean(L, maskVisible);
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : string.Format("attempt to index MaskVisible on a nil value", new object[0]));
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set__regionCaptureObj(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UVCaptureHandler uVCaptureHandler = (UVCaptureHandler)obj;
			// CheckUnityObject validates argument 2 as a GameObject before the field is replaced.
			GameObject _regionCaptureObj = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
			uVCaptureHandler._regionCaptureObj = _regionCaptureObj;
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : string.Format("attempt to index _regionCaptureObj on a nil value", new object[0]));
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_MaskVisible(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UVCaptureHandler uVCaptureHandler = (UVCaptureHandler)obj;
			// luaL_checkboolean takes the new value from slot 2, the right-hand side in
			// obj.MaskVisible = v.
			bool maskVisible = LuaDLL.luaL_checkboolean(L, 2);
			uVCaptureHandler.MaskVisible = maskVisible;
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : string.Format("attempt to index MaskVisible on a nil value", new object[0]));
		}
		return result;
	}
}
