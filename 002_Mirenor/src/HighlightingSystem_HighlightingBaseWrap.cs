/*
 * Exposes the highlighting base component to Lua. Register builds a class table with MonoBehaviour
 * as its base type and binds one method, equality, string conversion and seven read-write fields.
 * Each callback takes the Lua state, reads its arguments from stack slots (slot 1 is the
 * component), reads or writes the component, pushes any result and returns how many values it
 * pushed. Getters push one value and return 1, while setters read the new value from slot 2 and
 * return 0. Exceptions are caught and passed to toluaL_exception, which raises them back into Lua
 * as errors.
 */
using System;
using LuaInterface;

public class HighlightingSystem_HighlightingBaseWrap
{
	public static void Register(LuaState L)
	{
		// MonoBehaviour is named as this class table's base type. Every RegFunction and RegVar
		// call has to sit between BeginClass and EndClass to land in this table.
		L.BeginClass(typeof(global::HighlightingSystem.HighlightingBase), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("CheckInstance", new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.CheckInstance));
		// __eq is Lua's metamethod for ==, so comparing two of these components in Lua routes to
		// op_Equality.
		L.RegFunction("__eq", new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.op_Equality));
		// __tostring uses the shared ToLua helper, so tostring or print in Lua shows the object's
		// string form.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each field gets both a getter and a setter; a null setter in this slot would make the
		// field read-only from Lua.
		L.RegVar("offsetFactor", new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.get_offsetFactor), new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.set_offsetFactor));
		L.RegVar("offsetUnits", new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.get_offsetUnits), new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.set_offsetUnits));
		L.RegVar("downsampleFactor", new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.get_downsampleFactor), new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.set_downsampleFactor));
		L.RegVar("iterations", new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.get_iterations), new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.set_iterations));
		L.RegVar("blurMinSpread", new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.get_blurMinSpread), new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.set_blurMinSpread));
		L.RegVar("blurSpread", new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.get_blurSpread), new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.set_blurSpread));
		L.RegVar("blurIntensity", new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.get_blurIntensity), new LuaCSFunction(HighlightingSystem_HighlightingBaseWrap.set_blurIntensity));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CheckInstance(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument, the component itself, is accepted, and CheckObject rejects a
			// value of another type before the instance call.
			ToLua.CheckArgsCount(L, 1);
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)ToLua.CheckObject(L, 1, typeof(HighlightingSystem.HighlightingBase));
			// The bool returned by the component's own CheckInstance is the single value handed
			// back to Lua.
			bool value = highlightingBase.CheckInstance();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a non-Unity argument fails this cast and is reported
			// through the catch block.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Both operands are typed UnityEngine.Object, so Unity's overloaded == is used rather
			// than plain reference equality, and a destroyed component compares equal to nil.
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

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_offsetFactor(IntPtr L)
	{
		// obj starts as null so the catch block can tell a nil receiver apart from other failures.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// A nil receiver casts to null without error; the field read that follows then throws,
			// and the catch turns that into the nil-index message.
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)obj;
			float offsetFactor = highlightingBase.offsetFactor;
			// The float is widened to double, Lua's number type; for example, 0.5f arrives in Lua
			// as exactly 0.5.
			LuaDLL.lua_pushnumber(L, (double)offsetFactor);
			result = 1;
		}
		catch (Exception e)
		{
			// When obj is non-null, the exception's own text is passed on, for example an
			// InvalidCastException when slot 1 holds some other kind of object.
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index offsetFactor on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_offsetUnits(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)obj;
			float offsetUnits = highlightingBase.offsetUnits;
			LuaDLL.lua_pushnumber(L, (double)offsetUnits);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index offsetUnits on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_downsampleFactor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)obj;
			int downsampleFactor = highlightingBase.downsampleFactor;
			// Integer fields use lua_pushinteger, so Lua sees whole numbers rather than floats.
			LuaDLL.lua_pushinteger(L, downsampleFactor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index downsampleFactor on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_iterations(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)obj;
			int iterations = highlightingBase.iterations;
			LuaDLL.lua_pushinteger(L, iterations);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index iterations on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_blurMinSpread(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)obj;
			float blurMinSpread = highlightingBase.blurMinSpread;
			LuaDLL.lua_pushnumber(L, (double)blurMinSpread);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index blurMinSpread on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_blurSpread(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)obj;
			float blurSpread = highlightingBase.blurSpread;
			LuaDLL.lua_pushnumber(L, (double)blurSpread);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index blurSpread on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_blurIntensity(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)obj;
			float blurIntensity = highlightingBase.blurIntensity;
			LuaDLL.lua_pushnumber(L, (double)blurIntensity);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index blurIntensity on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_offsetFactor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)obj;
			// luaL_checknumber rejects a non-numeric slot 2, and the double is then narrowed to
			// float, so 0.1 from Lua is stored as the nearest float value.
			float offsetFactor = (float)LuaDLL.luaL_checknumber(L, 2);
			highlightingBase.offsetFactor = offsetFactor;
			// Setters push nothing back, so the returned value count is 0.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index offsetFactor on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_offsetUnits(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)obj;
			float offsetUnits = (float)LuaDLL.luaL_checknumber(L, 2);
			highlightingBase.offsetUnits = offsetUnits;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index offsetUnits on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_downsampleFactor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)obj;
			// The cast truncates toward zero, so 2.9 from Lua stores 2 and -1.5 stores -1; no
			// range check is made before assignment.
			int downsampleFactor = (int)LuaDLL.luaL_checknumber(L, 2);
			highlightingBase.downsampleFactor = downsampleFactor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index downsampleFactor on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_iterations(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)obj;
			// This uses the same truncating conversion as downsampleFactor, so 3.7 stores 3.
			int iterations = (int)LuaDLL.luaL_checknumber(L, 2);
			highlightingBase.iterations = iterations;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index iterations on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_blurMinSpread(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)obj;
			float blurMinSpread = (float)LuaDLL.luaL_checknumber(L, 2);
			highlightingBase.blurMinSpread = blurMinSpread;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index blurMinSpread on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_blurSpread(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)obj;
			float blurSpread = (float)LuaDLL.luaL_checknumber(L, 2);
			highlightingBase.blurSpread = blurSpread;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index blurSpread on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_blurIntensity(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HighlightingSystem.HighlightingBase highlightingBase = (HighlightingSystem.HighlightingBase)obj;
			// As with the other float setters, the value is narrowed from double and stored with
			// no range check.
			float blurIntensity = (float)LuaDLL.luaL_checknumber(L, 2);
			highlightingBase.blurIntensity = blurIntensity;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index blurIntensity on a nil value");
		}
		return result;
	}
}
