/*
 * Exposes Unity's DeviceOrientation enum to Lua through ToLua. Register opens an enum table, binds
 * each named member to a getter callback that pushes that value, adds IntToEnum for numeric
 * conversion, then closes the table.
 */
using System;
using LuaInterface;
using UnityEngine;

public class UnityEngine_DeviceOrientationWrap
{
	/// <summary>
	/// Each getter is a Lua C callback: it pushes one enum value onto the Lua stack and returns 1,
	/// the count of results handed back to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Unknown(IntPtr L)
	{
		ToLua.Push(L, DeviceOrientation.Unknown);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Portrait(IntPtr L)
	{
		ToLua.Push(L, DeviceOrientation.Portrait);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_PortraitUpsideDown(IntPtr L)
	{
		ToLua.Push(L, DeviceOrientation.PortraitUpsideDown);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_LandscapeLeft(IntPtr L)
	{
		ToLua.Push(L, DeviceOrientation.LandscapeLeft);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_LandscapeRight(IntPtr L)
	{
		ToLua.Push(L, DeviceOrientation.LandscapeRight);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_FaceUp(IntPtr L)
	{
		ToLua.Push(L, DeviceOrientation.FaceUp);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_FaceDown(IntPtr L)
	{
		ToLua.Push(L, DeviceOrientation.FaceDown);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// Reads argument 1 as a Lua number, and the int cast truncates it, so 3.7 becomes 3. No
		// range check is made, so a number matching no named member still yields a
		// DeviceOrientation value.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		DeviceOrientation o = (DeviceOrientation)num;
		ToLua.Push(L, o);
		return 1;
	}

	public static void Register(LuaState L)
	{
		// Registrations must sit between BeginEnum and EndEnum. Each RegVar passes null as the
		// setter, so only a getter is bound.
		L.BeginEnum(typeof(DeviceOrientation));
		L.RegVar("Unknown", new LuaCSFunction(UnityEngine_DeviceOrientationWrap.get_Unknown), null);
		L.RegVar("Portrait", new LuaCSFunction(UnityEngine_DeviceOrientationWrap.get_Portrait), null);
		L.RegVar("PortraitUpsideDown", new LuaCSFunction(UnityEngine_DeviceOrientationWrap.get_PortraitUpsideDown), null);
		L.RegVar("LandscapeLeft", new LuaCSFunction(UnityEngine_DeviceOrientationWrap.get_LandscapeLeft), null);
		L.RegVar("LandscapeRight", new LuaCSFunction(UnityEngine_DeviceOrientationWrap.get_LandscapeRight), null);
		L.RegVar("FaceUp", new LuaCSFunction(UnityEngine_DeviceOrientationWrap.get_FaceUp), null);
		L.RegVar("FaceDown", new LuaCSFunction(UnityEngine_DeviceOrientationWrap.get_FaceDown), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(UnityEngine_DeviceOrientationWrap.IntToEnum));
		L.EndEnum();
	}
}
