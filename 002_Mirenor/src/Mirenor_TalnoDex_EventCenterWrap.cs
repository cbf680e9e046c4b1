/*
 * Binds EventCenter to Lua. Each callback checks the exact argument count, reads self from stack
 * slot 1, converts the remaining slots, then calls the matching EventCenter method. The return
 * value tells Lua how many results were pushed. Any exception is caught and raised as a Lua error,
 * so no exception crosses the native boundary.
 */
using System;
using LuaInterface;

public class Mirenor_TalnoDex_EventCenterWrap
{
	public static void Register(LuaState L)
	{
		// EventCenter is registered with System.Object as its base type and no extra metatable.
		L.BeginClass(typeof(Mirenor.TalnoDex.EventCenter), typeof(System.Object), null);
		L.RegFunction("AddListener", AddListener);
		L.RegFunction("RemoveListener", RemoveListener);
		L.RegFunction("RemoveAllListeners", RemoveAllListeners);
		L.RegFunction("Dispatch", Dispatch);
		// Lua code builds instances by calling New, which this callback only allows with zero
		// arguments.
		L.RegFunction("New", _CreateMirenor_TalnoDex_EventCenter);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMirenor_TalnoDex_EventCenter(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Mirenor.TalnoDex.EventCenter obj = new Mirenor.TalnoDex.EventCenter();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any argument count other than zero raises a Lua error.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Mirenor.TalnoDex.EventCenter.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddListener(IntPtr L)
	{
		try
		{
			// Exactly four slots are needed: the EventCenter, the event id, the listener, and the
			// priority.
			ToLua.CheckArgsCount(L, 4);
			Mirenor.TalnoDex.EventCenter obj = (Mirenor.TalnoDex.EventCenter)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.EventCenter));
			// The event id must be a number and is truncated to int.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			System.Action<System.Object> arg1 = null;
			LuaTypes funcType5 = LuaDLL.lua_type(L, 3);

			// Slot 3 may be an existing Action<object> delegate or a plain Lua function.
			if (funcType5 != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Action<System.Object>)ToLua.CheckObject(L, 3, typeof(System.Action<System.Object>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				// A Lua function is wrapped in an Action<object> so EventCenter can call it like
				// any delegate.
				arg1 = DelegateFactory.CreateDelegate(typeof(System.Action<System.Object>), func) as System.Action<System.Object>;
			}

			// The priority must be an EPriority object, such as one read from the enum's fields or
			// made by IntToEnum.
			Mirenor.TalnoDex.EPriority arg2 = (Mirenor.TalnoDex.EPriority)ToLua.CheckObject(L, 4, typeof(Mirenor.TalnoDex.EPriority));
			obj.AddListener(arg0, arg1, arg2);
			// Zero means nothing is returned to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveListener(IntPtr L)
	{
		try
		{
			// The three slots are self, the event id, and the listener to remove.
			ToLua.CheckArgsCount(L, 3);
			Mirenor.TalnoDex.EventCenter obj = (Mirenor.TalnoDex.EventCenter)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.EventCenter));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			System.Action<System.Object> arg1 = null;
			LuaTypes funcType5 = LuaDLL.lua_type(L, 3);

			if (funcType5 != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Action<System.Object>)ToLua.CheckObject(L, 3, typeof(System.Action<System.Object>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				arg1 = DelegateFactory.CreateDelegate(typeof(System.Action<System.Object>), func) as System.Action<System.Object>;
			}

			// The same conversion used by AddListener is applied here before removal.
			obj.RemoveListener(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAllListeners(IntPtr L)
	{
		try
		{
			// Only self is expected.
			ToLua.CheckArgsCount(L, 1);
			Mirenor.TalnoDex.EventCenter obj = (Mirenor.TalnoDex.EventCenter)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.EventCenter));
			obj.RemoveAllListeners();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispatch(IntPtr L)
	{
		try
		{
			// The three slots are self, the event id, and the payload.
			ToLua.CheckArgsCount(L, 3);
			Mirenor.TalnoDex.EventCenter obj = (Mirenor.TalnoDex.EventCenter)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.EventCenter));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// The payload is converted from any Lua value without a type check and is passed to
			// listeners as object.
			System.Object arg1 = ToLua.ToVarObject(L, 3);
			obj.Dispatch(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
