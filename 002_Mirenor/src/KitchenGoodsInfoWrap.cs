/*
 * Binds the kitchen goods entry for Lua: New picks one of two constructors by argument count and
 * types, and Id, ModelName and TransformInfo get read-write access. Getters read the entry from
 * slot 1 and push one value, while setters take the new value from slot 2 and push nothing.
 * Failures are caught and raised as Lua errors, with a nil-index message when slot 1 held nil.
 */
using System;
using LuaInterface;
using UnityEngine;

public class KitchenGoodsInfoWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(KitchenGoodsInfo), typeof(object), null);
		L.RegFunction("New", new LuaCSFunction(KitchenGoodsInfoWrap._CreateKitchenGoodsInfo));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Id", new LuaCSFunction(KitchenGoodsInfoWrap.get_Id), new LuaCSFunction(KitchenGoodsInfoWrap.set_Id));
		L.RegVar("ModelName", new LuaCSFunction(KitchenGoodsInfoWrap.get_ModelName), new LuaCSFunction(KitchenGoodsInfoWrap.set_ModelName));
		L.RegVar("TransformInfo", new LuaCSFunction(KitchenGoodsInfoWrap.get_TransformInfo), new LuaCSFunction(KitchenGoodsInfoWrap.set_TransformInfo));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateKitchenGoodsInfo(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// With no arguments, the default constructor is used.
			if (num == 0)
			{
				KitchenGoodsInfo o = new KitchenGoodsInfo();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else if (num == 5 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(int),
				typeof(string),
				typeof(Vector3),
				typeof(Vector3),
				typeof(Vector3)
			}))
			{
				// Slots map in order: 1 is the id (truncated toward zero), 2 the model name, 3 the
				// position, 4 the euler angles and 5 the scale, as in New(7, name, pos, rot,
				// scale).
				int id = (int)LuaDLL.luaL_checknumber(L, 1);
				string modelName = ToLua.CheckString(L, 2);
				Vector3 position = ToLua.ToVector3(L, 3);
				Vector3 eulerAngle = ToLua.ToVector3(L, 4);
				Vector3 scale = ToLua.ToVector3(L, 5);
				KitchenGoodsInfo o2 = new KitchenGoodsInfo(id, modelName, position, eulerAngle, scale);
				ToLua.PushObject(L, o2);
				result = 1;
			}
			else
			{
				// Any other argument count, such as three, or five arguments of the wrong types,
				// raises this error.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: KitchenGoodsInfo.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Id(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			KitchenGoodsInfo kitchenGoodsInfo = (KitchenGoodsInfo)obj;
			int id = kitchenGoodsInfo.Id;
			LuaDLL.lua_pushinteger(L, id);
			result = 1;
		}
		catch (Exception e)
		{
			// A nil receiver gets the nil-index message, while any other failure keeps the
			// exception's own text.
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index Id on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ModelName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			KitchenGoodsInfo kitchenGoodsInfo = (KitchenGoodsInfo)obj;
			string modelName = kitchenGoodsInfo.ModelName;
			LuaDLL.lua_pushstring(L, modelName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index ModelName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_TransformInfo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			KitchenGoodsInfo kitchenGoodsInfo = (KitchenGoodsInfo)obj;
			ModelTransformInfo transformInfo = kitchenGoodsInfo.TransformInfo;
			ToLua.PushObject(L, transformInfo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index TransformInfo on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_Id(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			KitchenGoodsInfo kitchenGoodsInfo = (KitchenGoodsInfo)obj;
			// The conversion truncates, so an Id of 4.6 set from Lua becomes 4.
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			kitchenGoodsInfo.Id = id;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index Id on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_ModelName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			KitchenGoodsInfo kitchenGoodsInfo = (KitchenGoodsInfo)obj;
			// CheckString reads slot 2 as a string, and the name is assigned only after that read
			// succeeds.
			string modelName = ToLua.CheckString(L, 2);
			kitchenGoodsInfo.ModelName = modelName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index ModelName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_TransformInfo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			KitchenGoodsInfo kitchenGoodsInfo = (KitchenGoodsInfo)obj;
			// CheckObject requires slot 2 to be a ModelTransformInfo, so a value of another type
			// raises an error and leaves TransformInfo unchanged.
			ModelTransformInfo transformInfo = (ModelTransformInfo)ToLua.CheckObject(L, 2, typeof(ModelTransformInfo));
			kitchenGoodsInfo.TransformInfo = transformInfo;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index TransformInfo on a nil value");
		}
		return result;
	}
}
