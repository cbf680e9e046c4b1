/*
 * Registers Mirenor.TalnoDex.ModelChangeUVToLua as a Lua class. The class has a zero-argument New
 * constructor, a __tostring metamethod and a static GetModelUVTexture function. GetModelUVTexture
 * takes two ints and delivers its texture through an Action<Texture2D> callback instead of a
 * return value.
 */
using System;

public class Mirenor_TalnoDex_ModelChangeUVToLuaWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Registered with System.Object as its base type.
		L.BeginClass(typeof(Mirenor.TalnoDex.ModelChangeUVToLua), typeof(System.Object), null);
		L.RegFunction("GetModelUVTexture", _GetModelUVTexture);
		L.RegFunction("New", _CreateMirenor_TalnoDex_ModelChangeUVToLua);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateMirenor_TalnoDex_ModelChangeUVToLua(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments. Only the empty call New() creates an
			// object; any argument makes it raise an error that names the constructor.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Mirenor.TalnoDex.ModelChangeUVToLua obj = new Mirenor.TalnoDex.ModelChangeUVToLua();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Mirenor.TalnoDex.ModelChangeUVToLua.New");
			}
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _GetModelUVTexture(IntPtr L)
	{
		try
		{
			// The target is static, so the three arguments start at index 1 and there is no self.
			// Calling it with colon syntax on an instance adds a fourth argument and fails this
			// count check.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Action<UnityEngine.Texture2D> arg2 = null;
			// The callback at index 3 is either a Lua function wrapped into a delegate or an
			// existing Action<Texture2D>.
			LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

			if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (System.Action<UnityEngine.Texture2D>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Action<UnityEngine.Texture2D>));
			}
			else
			{
				LuaInterface.LuaFunction func3 = LuaInterface.ToLua.ToLuaFunction(L, 3);
				arg2 = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.Texture2D>), func3) as System.Action<UnityEngine.Texture2D>;
			}

			Mirenor.TalnoDex.ModelChangeUVToLua.GetModelUVTexture(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
