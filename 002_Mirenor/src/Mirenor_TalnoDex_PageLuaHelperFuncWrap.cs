/*
 * Exposes a global Lua table named PageLuaHelperFunc. Its ShowPage and HidePage functions each
 * take exactly one string and pass it to the static methods of the same name.
 */
using System;

public class Mirenor_TalnoDex_PageLuaHelperFuncWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("PageLuaHelperFunc");
		L.RegFunction("ShowPage", _ShowPage);
		L.RegFunction("HidePage", _HidePage);
		L.EndStaticLibs();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _ShowPage(IntPtr L)
	{
		try
		{
			// A wrong argument count or a non-string argument becomes a Lua error through the
			// catch block.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			Mirenor.TalnoDex.PageLuaHelperFunc.ShowPage(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _HidePage(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			Mirenor.TalnoDex.PageLuaHelperFunc.HidePage(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
