/*
 * Registers the highlighting renderer for Lua with the highlighting base class named as its parent
 * type, adding only equality and string conversion of its own. op_Equality casts both slots to
 * UnityEngine.Object, so Unity's overloaded == decides the result and a destroyed renderer
 * compares equal to nil.
 */
using System;
using LuaInterface;

public class HighlightingSystem_HighlightingRendererWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(global::HighlightingSystem.HighlightingRenderer), typeof(HighlightingSystem.HighlightingBase), null);
		L.RegFunction("__eq", new LuaCSFunction(HighlightingSystem_HighlightingRendererWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool value = x == y;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
