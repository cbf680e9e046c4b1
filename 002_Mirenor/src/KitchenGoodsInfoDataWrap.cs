/*
 * Binds the kitchen goods data type for Lua: a zero-argument New, a static Instance property, and
 * a lookup that maps an id to a goods entry, taking the data object in slot 1 and the id in slot
 * 2.
 */
using System;
using LuaInterface;

public class KitchenGoodsInfoDataWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(KitchenGoodsInfoData), typeof(object), null);
		L.RegFunction("GetGyroModelDataById", new LuaCSFunction(KitchenGoodsInfoDataWrap.GetGyroModelDataById));
		L.RegFunction("New", new LuaCSFunction(KitchenGoodsInfoDataWrap._CreateKitchenGoodsInfoData));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// No setter is registered for Instance, so Lua can read it but not assign it.
		L.RegVar("Instance", new LuaCSFunction(KitchenGoodsInfoDataWrap.get_Instance), null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateKitchenGoodsInfoData(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Only the parameterless constructor is bound, so passing any argument at all falls to
			// the error branch.
			if (num == 0)
			{
				KitchenGoodsInfoData o = new KitchenGoodsInfoData();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: KitchenGoodsInfoData.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGyroModelDataById(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			KitchenGoodsInfoData kitchenGoodsInfoData = (KitchenGoodsInfoData)ToLua.CheckObject(L, 1, typeof(KitchenGoodsInfoData));
			// A fractional id is truncated toward zero, so 12.8 looks up entry 12.
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			KitchenGoodsInfo gyroModelDataById = kitchenGoodsInfoData.GetGyroModelDataById(id);
			// The lookup result is pushed without any check here.
			ToLua.PushObject(L, gyroModelDataById);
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
			ToLua.PushObject(L, KitchenGoodsInfoData.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
