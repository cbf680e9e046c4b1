using System;
using LuaInterface;

public class Mirenor_TalnoDex_CameraSystem_CameraObjectWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Mirenor.TalnoDex.CameraSystem.CameraObject), typeof(System.Object));
		L.RegFunction("SynchroLookAtPosition", new LuaCSFunction(SynchroLookAtPosition));
		L.RegFunction("SetLookAtPosition", new LuaCSFunction(SetLookAtPosition));
		L.RegFunction("SynchroEuler", new LuaCSFunction(SynchroEuler));
		L.RegFunction("SetEulerGoal", new LuaCSFunction(SetEulerGoal));
		L.RegFunction("SynchroViewDistance", new LuaCSFunction(SynchroViewDistance));
		L.RegFunction("SetViewDistanceMax", new LuaCSFunction(SetViewDistanceMax));
		L.RegFunction("SetViewDistance", new LuaCSFunction(SetViewDistance));
		L.RegFunction("SetViewDistanceGoal", new LuaCSFunction(SetViewDistanceGoal));
		L.RegFunction("GetLookAtPosition", new LuaCSFunction(GetLookAtPosition));
		L.RegFunction("GetEyePosition", new LuaCSFunction(GetEyePosition));
		L.RegFunction("GetRotation", new LuaCSFunction(GetRotation));
		L.RegFunction("GetEuler", new LuaCSFunction(GetEuler));
		L.RegFunction("GetViewDistance", new LuaCSFunction(GetViewDistance));
		L.RegFunction("handyFunc_GetEyePosition", new LuaCSFunction(handyFunc_GetEyePosition));
		L.RegFunction("handyFunc_GetRotation", new LuaCSFunction(handyFunc_GetRotation));
		L.RegFunction("UpdateCamera", new LuaCSFunction(UpdateCamera));
		L.RegFunction("New", new LuaCSFunction(_CreateMirenor_TalnoDex_CameraSystem_CameraObject));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("PitMinLimit", new LuaCSFunction(get_PitMinLimit), new LuaCSFunction(set_PitMinLimit));
		L.RegVar("PitMaxLimit", new LuaCSFunction(get_PitMaxLimit), new LuaCSFunction(set_PitMaxLimit));
		L.RegVar("ViewMinLimit", new LuaCSFunction(get_ViewMinLimit), new LuaCSFunction(set_ViewMinLimit));
		L.RegVar("ViewMaxLimit", new LuaCSFunction(get_ViewMaxLimit), new LuaCSFunction(set_ViewMaxLimit));
		L.RegVar("IsBlendingPosition", new LuaCSFunction(get_IsBlendingPosition), new LuaCSFunction(set_IsBlendingPosition));
		L.RegVar("IsBlendingRotation_Yaw", new LuaCSFunction(get_IsBlendingRotation_Yaw), new LuaCSFunction(set_IsBlendingRotation_Yaw));
		L.RegVar("IsBlendingRotation_Pit", new LuaCSFunction(get_IsBlendingRotation_Pit), new LuaCSFunction(set_IsBlendingRotation_Pit));
		L.RegVar("IsBlendingRotation_Rol", new LuaCSFunction(get_IsBlendingRotation_Rol), new LuaCSFunction(set_IsBlendingRotation_Rol));
		L.RegVar("RotBlendSpeed", new LuaCSFunction(get_RotBlendSpeed), new LuaCSFunction(set_RotBlendSpeed));
		L.RegVar("PosBlendSpeed", null, new LuaCSFunction(set_PosBlendSpeed));
		L.RegVar("LockView", new LuaCSFunction(get_LockView), new LuaCSFunction(set_LockView));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMirenor_TalnoDex_CameraSystem_CameraObject(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Mirenor.TalnoDex.CameraSystem.CameraObject obj = new Mirenor.TalnoDex.CameraSystem.CameraObject();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Mirenor.TalnoDex.CameraSystem.CameraObject.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SynchroLookAtPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			obj.SynchroLookAtPosition(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetLookAtPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			obj.SetLookAtPosition(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SynchroEuler(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.SynchroEuler(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetEulerGoal(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.SetEulerGoal(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SynchroViewDistance(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.SynchroViewDistance(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetViewDistanceMax(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.SetViewDistanceMax(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetViewDistance(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.SetViewDistance(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int SetViewDistanceGoal(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.SetViewDistanceGoal(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int GetLookAtPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			UnityEngine.Vector3 o = obj.GetLookAtPosition();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int GetEyePosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			UnityEngine.Vector3 o = obj.GetEyePosition();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int GetRotation(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			UnityEngine.Quaternion o = obj.GetRotation();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int GetEuler(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			UnityEngine.Vector3 o = obj.GetEuler();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int GetViewDistance(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			float o = obj.GetViewDistance();
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int handyFunc_GetEyePosition(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject), typeof(UnityEngine.Vector3)))
			{
				Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.ToObject(L, 1);
				UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
				UnityEngine.Vector3 o = obj.handyFunc_GetEyePosition(arg0);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject), typeof(float)))
			{
				Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.ToObject(L, 1);
				float arg0 = (float)LuaDLL.lua_tonumber(L, 2);
				UnityEngine.Vector3 o = obj.handyFunc_GetEyePosition(arg0);
				ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: Mirenor.TalnoDex.CameraSystem.CameraObject.handyFunc_GetEyePosition");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int handyFunc_GetRotation(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			UnityEngine.Quaternion o = obj.handyFunc_GetRotation(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int UpdateCamera(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)ToLua.CheckObject(L, 1, typeof(Mirenor.TalnoDex.CameraSystem.CameraObject));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.UpdateCamera(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int get_PitMinLimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			float ret = obj.PitMinLimit;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PitMinLimit on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int get_PitMaxLimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			float ret = obj.PitMaxLimit;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PitMaxLimit on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int get_ViewMinLimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			float ret = obj.ViewMinLimit;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ViewMinLimit on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int get_ViewMaxLimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			float ret = obj.ViewMaxLimit;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ViewMaxLimit on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int get_IsBlendingPosition(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			bool ret = obj.IsBlendingPosition;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsBlendingPosition on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int get_IsBlendingRotation_Yaw(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			bool ret = obj.IsBlendingRotation_Yaw;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsBlendingRotation_Yaw on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int get_IsBlendingRotation_Pit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			bool ret = obj.IsBlendingRotation_Pit;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsBlendingRotation_Pit on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int get_IsBlendingRotation_Rol(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			bool ret = obj.IsBlendingRotation_Rol;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsBlendingRotation_Rol on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int get_RotBlendSpeed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			UnityEngine.Vector3 ret = obj.RotBlendSpeed;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RotBlendSpeed on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int get_LockView(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			bool ret = obj.LockView;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LockView on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int set_PitMinLimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.PitMinLimit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PitMinLimit on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int set_PitMaxLimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.PitMaxLimit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PitMaxLimit on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int set_ViewMinLimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ViewMinLimit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ViewMinLimit on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int set_ViewMaxLimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ViewMaxLimit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ViewMaxLimit on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int set_IsBlendingPosition(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsBlendingPosition = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsBlendingPosition on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int set_IsBlendingRotation_Yaw(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsBlendingRotation_Yaw = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsBlendingRotation_Yaw on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int set_IsBlendingRotation_Pit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsBlendingRotation_Pit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsBlendingRotation_Pit on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int set_IsBlendingRotation_Rol(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsBlendingRotation_Rol = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsBlendingRotation_Rol on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int set_RotBlendSpeed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			obj.RotBlendSpeed = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RotBlendSpeed on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int set_PosBlendSpeed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.PosBlendSpeed = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PosBlendSpeed on a nil value" : e.Message);
		}
	}

#if UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_2017 || UNITY_2018
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
#endif
	static int set_LockView(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Mirenor.TalnoDex.CameraSystem.CameraObject obj = (Mirenor.TalnoDex.CameraSystem.CameraObject)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.LockView = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LockView on a nil value" : e.Message);
		}
	}
}
