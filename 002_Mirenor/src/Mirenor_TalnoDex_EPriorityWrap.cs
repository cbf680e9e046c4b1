/*
 * Exposes the EPriority enum to Lua. Register builds a Lua table whose Low, Middle and High fields
 * each push the matching enum value. IntToEnum turns a Lua number into an EPriority.
 */
using System;
using LuaInterface;

public class Mirenor_TalnoDex_EPriorityWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(Mirenor.TalnoDex.EPriority));
		// A null setter makes the field read-only from Lua.
		L.RegVar("Low", get_Low, null);
		L.RegVar("Middle", get_Middle, null);
		L.RegVar("High", get_High, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Low(IntPtr L)
	{
		ToLua.Push(L, Mirenor.TalnoDex.EPriority.Low);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Middle(IntPtr L)
	{
		ToLua.Push(L, Mirenor.TalnoDex.EPriority.Middle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_High(IntPtr L)
	{
		ToLua.Push(L, Mirenor.TalnoDex.EPriority.High);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The number is not type-checked and is truncated toward zero: 1.9 becomes 1. C# enum
		// casts accept any int, so a value outside the three named members still yields an
		// EPriority.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		Mirenor.TalnoDex.EPriority o = (Mirenor.TalnoDex.EPriority)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
