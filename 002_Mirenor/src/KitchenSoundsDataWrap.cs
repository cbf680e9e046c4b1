/*
 * Binds the kitchen sounds data type for Lua with a zero-argument New, a read-only static Instance
 * property, and GetGoodsSoundDataById, which takes the data object in slot 1 and an id in slot 2
 * and pushes the matching sound entry.
 */
using System;
using LuaInterface;

public class KitchenSoundsDataWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(KitchenSoundsData), typeof(object), null);
		L.RegFunction("GetGoodsSoundDataById", new LuaCSFunction(KitchenSoundsDataWrap.GetGoodsSoundDataById));
		L.RegFunction("New", new LuaCSFunction(KitchenSoundsDataWrap._CreateKitchenSoundsData));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Instance", new LuaCSFunction(KitchenSoundsDataWrap.get_Instance), null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateKitchenSoundsData(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Any argument to New falls to the error branch, since only the default constructor is
			// bound.
			if (num == 0)
			{
				KitchenSoundsData o = new KitchenSoundsData();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: KitchenSoundsData.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGoodsSoundDataById(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			KitchenSoundsData kitchenSoundsData = (KitchenSoundsData)ToLua.CheckObject(L, 1, typeof(KitchenSoundsData));
			// The id is truncated toward zero before the lookup, so 5.9 asks for entry 5.
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			KitchenSoundsInfo goodsSoundDataById = kitchenSoundsData.GetGoodsSoundDataById(id);
			ToLua.PushObject(L, goodsSoundDataById);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result;
		try
		{
			// Instance is read statically, so no receiver argument is needed on the stack.
			ToLua.PushObject(L, KitchenSoundsData.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
