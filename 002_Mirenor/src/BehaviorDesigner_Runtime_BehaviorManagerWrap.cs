/*
 * Makes the Behavior Designer BehaviorManager usable from Lua through tolua. Register opens a Lua
 * class for the type with MonoBehaviour as its base and binds each Lua-visible name to a static
 * callback here. Property names get getter/setter pairs. Every callback reads its arguments from
 * the Lua stack, with slot 1 holding the receiver for instance members. It then calls the matching
 * BehaviorManager member, pushes any result and returns how many values it pushed. Exceptions are
 * caught inside each callback and turned into Lua errors. Overloaded members pick a branch from
 * the argument count and types. Delegate-typed members accept plain Lua functions by wrapping them
 * through DelegateFactory.
 */
using System;
using LuaInterface;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static holder of the binding callbacks. It keeps no state of its own; all data lives on the Lua
/// stack or on the BehaviorManager being called.
/// </summary>
public class BehaviorDesigner_Runtime_BehaviorManagerWrap
{
	/// <summary>
	/// Must run against a LuaState before any script touches the type. Every RegFunction and RegVar
	/// call has to sit between BeginClass and EndClass, because they fill in the class that
	/// BeginClass opened.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing MonoBehaviour as the base type links this class to that registration, so members
		// not listed here are resolved through the base class binding.
		L.BeginClass(typeof(BehaviorDesigner.Runtime.BehaviorManager), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Awake", Awake);
		L.RegFunction("OnDestroy", OnDestroy);
		L.RegFunction("OnApplicationQuit", OnApplicationQuit);
		L.RegFunction("EnableBehavior", EnableBehavior);
		L.RegFunction("DisableBehavior", DisableBehavior);
		L.RegFunction("DestroyBehavior", DestroyBehavior);
		L.RegFunction("RestartBehavior", RestartBehavior);
		L.RegFunction("IsBehaviorEnabled", IsBehaviorEnabled);
		L.RegFunction("Update", Update);
		L.RegFunction("LateUpdate", LateUpdate);
		L.RegFunction("FixedUpdate", FixedUpdate);
		L.RegFunction("Tick", Tick);
		L.RegFunction("Interrupt", Interrupt);
		L.RegFunction("StopThirdPartyTask", StopThirdPartyTask);
		L.RegFunction("RemoveActiveThirdPartyTask", RemoveActiveThirdPartyTask);
		L.RegFunction("GetActiveTasks", GetActiveTasks);
		L.RegFunction("BehaviorOnCollisionEnter", BehaviorOnCollisionEnter);
		L.RegFunction("BehaviorOnCollisionExit", BehaviorOnCollisionExit);
		L.RegFunction("BehaviorOnTriggerEnter", BehaviorOnTriggerEnter);
		L.RegFunction("BehaviorOnTriggerExit", BehaviorOnTriggerExit);
		L.RegFunction("BehaviorOnCollisionEnter2D", BehaviorOnCollisionEnter2D);
		L.RegFunction("BehaviorOnCollisionExit2D", BehaviorOnCollisionExit2D);
		L.RegFunction("BehaviorOnTriggerEnter2D", BehaviorOnTriggerEnter2D);
		L.RegFunction("BehaviorOnTriggerExit2D", BehaviorOnTriggerExit2D);
		L.RegFunction("BehaviorOnControllerColliderHit", BehaviorOnControllerColliderHit);
		L.RegFunction("MapObjectToTask", MapObjectToTask);
		L.RegFunction("TaskForObject", TaskForObject);
		L.RegFunction("GetTaskList", GetTaskList);
		// Binds Lua's == metamethod to op_Equality, so comparing two manager values in Lua uses
		// UnityEngine.Object equality rather than raw userdata identity.
		L.RegFunction("__eq", op_Equality);
		// __tostring is shared with other bound types through ToLua.op_ToString rather than
		// defined in this class.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// instance is the one static property here. Its getter and setter ignore the receiver
		// slot.
		L.RegVar("instance", get_instance, set_instance);
		L.RegVar("onEnableBehavior", get_onEnableBehavior, set_onEnableBehavior);
		L.RegVar("onTaskBreakpoint", get_onTaskBreakpoint, set_onTaskBreakpoint);
		L.RegVar("UpdateInterval", get_UpdateInterval, set_UpdateInterval);
		L.RegVar("UpdateIntervalSeconds", get_UpdateIntervalSeconds, set_UpdateIntervalSeconds);
		L.RegVar("ExecutionsPerTick", get_ExecutionsPerTick, set_ExecutionsPerTick);
		L.RegVar("MaxTaskExecutionsPerTick", get_MaxTaskExecutionsPerTick, set_MaxTaskExecutionsPerTick);
		// Passing null as the getter makes OnEnableBehavior write-only from Lua. Scripts that need
		// to read the handler must use the lower-case onEnableBehavior instead.
		L.RegVar("OnEnableBehavior", null, set_OnEnableBehavior);
		L.RegVar("OnTaskBreakpoint", get_OnTaskBreakpoint, set_OnTaskBreakpoint);
		// A null setter makes BehaviorTrees read-only from Lua. Scripts can still change the
		// returned list object through its own bindings.
		L.RegVar("BehaviorTrees", get_BehaviorTrees, null);
		L.RegVar("BreakpointTree", get_BreakpointTree, set_BreakpointTree);
		L.RegVar("Dirty", get_Dirty, set_Dirty);
		// Registered as a function, not a variable. Lua calls it to build a BehaviorManagerHandler
		// delegate from a Lua function, optionally bound to a table.
		L.RegFunction("BehaviorManagerHandler", BehaviorDesigner_Runtime_BehaviorManager_BehaviorManagerHandler);
		L.EndClass();
	}

	/// <summary>
	/// Marks the method as a native callback of the LuaCSFunction shape, which Unity needs for
	/// ahead-of-time compiled builds. Every callback below carries the same attribute for the same
	/// reason.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Awake(IntPtr L)
	{
		try
		{
			// Exactly one argument is accepted, the manager itself, as passed by the colon syntax
			// mgr:Awake(). Any other count raises a Lua error before the call.
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			// Runs the Unity lifecycle method directly. Calling it from Lua repeats whatever it
			// does, on top of Unity's own call.
			obj.Awake();
			// Zero means nothing is pushed, so the Lua call returns no values.
			return 0;
		}
		catch(Exception e)
		{
			// Converts the C# exception into a Lua error. The callback returns whatever
			// toluaL_exception returns, and no exception crosses back into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnDestroy(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			obj.OnDestroy();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnApplicationQuit(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			obj.OnApplicationQuit();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnableBehavior(IntPtr L)
	{
		try
		{
			// Two arguments: the manager in slot 1 and the Behavior to enable in slot 2.
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			// The Behavior goes through CheckUnityObject, the Unity-object variant of the check,
			// while the manager uses CheckObject.
			BehaviorDesigner.Runtime.Behavior arg0 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 2, typeof(BehaviorDesigner.Runtime.Behavior));
			obj.EnableBehavior(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DisableBehavior(IntPtr L)
	{
		try
		{
            // lua_gettop counts every argument, the receiver included. This count is what selects
            // the overload below.
            int count = LuaDLL.lua_gettop(L);

			// Two arguments select DisableBehavior(behavior). For example, mgr:DisableBehavior(b)
			// gives count 2 and takes this branch, provided CheckTypes confirms slot 1 is a
			// manager and slot 2 a Behavior.
			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager), typeof(BehaviorDesigner.Runtime.Behavior)))
			{
				// ToObject is used without a checked conversion because CheckTypes has already
				// verified the types of both slots.
				BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.ToObject(L, 1);
				BehaviorDesigner.Runtime.Behavior arg0 = (BehaviorDesigner.Runtime.Behavior)ToLua.ToObject(L, 2);
				obj.DisableBehavior(arg0);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager), typeof(BehaviorDesigner.Runtime.Behavior), typeof(bool)))
			{
				BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.ToObject(L, 1);
				BehaviorDesigner.Runtime.Behavior arg0 = (BehaviorDesigner.Runtime.Behavior)ToLua.ToObject(L, 2);
				// lua_toboolean follows Lua truthiness, so any value other than nil or false
				// becomes true. CheckTypes has already required a bool here.
				bool arg1 = LuaDLL.lua_toboolean(L, 3);
				obj.DisableBehavior(arg0, arg1);
				return 0;
			}
			
			// Reached when neither overload matches. For example, mgr:DisableBehavior() gives
			// count 1, and a string in slot 2 fails CheckTypes. luaL_throw raises the error and
			// the callback returns its result.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: BehaviorDesigner.Runtime.BehaviorManager.DisableBehavior");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DestroyBehavior(IntPtr L)
	{
		try
		{
			// Same argument shape as EnableBehavior: receiver, then the Behavior to destroy.
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			BehaviorDesigner.Runtime.Behavior arg0 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 2, typeof(BehaviorDesigner.Runtime.Behavior));
			obj.DestroyBehavior(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RestartBehavior(IntPtr L)
	{
		try
		{
			// Receiver plus one Behavior. RestartBehavior has a single overload, so a fixed count
			// check is enough.
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			BehaviorDesigner.Runtime.Behavior arg0 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 2, typeof(BehaviorDesigner.Runtime.Behavior));
			obj.RestartBehavior(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsBehaviorEnabled(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			BehaviorDesigner.Runtime.Behavior arg0 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 2, typeof(BehaviorDesigner.Runtime.Behavior));
			// The bool result is pushed as a Lua boolean, and the return value of 1 tells Lua one
			// value is on the stack.
			bool o = obj.IsBehaviorEnabled(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		try
		{
			// Update, LateUpdate and FixedUpdate take only the receiver. Calling them from Lua
			// adds an extra run of that frame step beyond Unity's own calls.
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			obj.Update();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LateUpdate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			obj.LateUpdate();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FixedUpdate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			obj.FixedUpdate();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Tick(IntPtr L)
	{
		try
		{
            // Tick has two overloads, so dispatch is by argument count, as in DisableBehavior.
            int count = LuaDLL.lua_gettop(L);

			// mgr:Tick() gives count 1 and calls the parameterless Tick.
			if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager)))
			{
				BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.ToObject(L, 1);
				obj.Tick();
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager), typeof(BehaviorDesigner.Runtime.Behavior)))
			{
				BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.ToObject(L, 1);
				BehaviorDesigner.Runtime.Behavior arg0 = (BehaviorDesigner.Runtime.Behavior)ToLua.ToObject(L, 2);
				obj.Tick(arg0);
				return 0;
			}
			
			return LuaDLL.luaL_throw(L, "invalid arguments to method: BehaviorDesigner.Runtime.BehaviorManager.Tick");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Interrupt(IntPtr L)
	{
		try
		{
            int count = LuaDLL.lua_gettop(L);

			// Three arguments call Interrupt(behavior, task). Slot 3 must pass the Task type
			// check.
			if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager), typeof(BehaviorDesigner.Runtime.Behavior), typeof(BehaviorDesigner.Runtime.Tasks.Task)))
			{
				BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.ToObject(L, 1);
				BehaviorDesigner.Runtime.Behavior arg0 = (BehaviorDesigner.Runtime.Behavior)ToLua.ToObject(L, 2);
				BehaviorDesigner.Runtime.Tasks.Task arg1 = (BehaviorDesigner.Runtime.Tasks.Task)ToLua.ToObject(L, 3);
				obj.Interrupt(arg0, arg1);
				return 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager), typeof(BehaviorDesigner.Runtime.Behavior), typeof(BehaviorDesigner.Runtime.Tasks.Task), typeof(BehaviorDesigner.Runtime.Tasks.Task)))
			{
				BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.ToObject(L, 1);
				BehaviorDesigner.Runtime.Behavior arg0 = (BehaviorDesigner.Runtime.Behavior)ToLua.ToObject(L, 2);
				BehaviorDesigner.Runtime.Tasks.Task arg1 = (BehaviorDesigner.Runtime.Tasks.Task)ToLua.ToObject(L, 3);
				BehaviorDesigner.Runtime.Tasks.Task arg2 = (BehaviorDesigner.Runtime.Tasks.Task)ToLua.ToObject(L, 4);
				obj.Interrupt(arg0, arg1, arg2);
				return 0;
			}
			
			return LuaDLL.luaL_throw(L, "invalid arguments to method: BehaviorDesigner.Runtime.BehaviorManager.Interrupt");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopThirdPartyTask(IntPtr L)
	{
		try
		{
			// Three arguments: the manager, a BehaviorTree object (the manager's nested type, not
			// a Behavior) and a number.
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			BehaviorDesigner.Runtime.BehaviorManager.BehaviorTree arg0 = (BehaviorDesigner.Runtime.BehaviorManager.BehaviorTree)ToLua.CheckObject(L, 2, typeof(BehaviorDesigner.Runtime.BehaviorManager.BehaviorTree));
			// luaL_checknumber yields a double, and the int cast drops the fraction. For example,
			// 2.9 from Lua becomes 2 and -1.5 becomes -1.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.StopThirdPartyTask(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveActiveThirdPartyTask(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			// The task in slot 2 is checked with CheckObject against Task, not the Unity-object
			// variant used for Behavior arguments.
			BehaviorDesigner.Runtime.Tasks.Task arg0 = (BehaviorDesigner.Runtime.Tasks.Task)ToLua.CheckObject(L, 2, typeof(BehaviorDesigner.Runtime.Tasks.Task));
			obj.RemoveActiveThirdPartyTask(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetActiveTasks(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			BehaviorDesigner.Runtime.Behavior arg0 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 2, typeof(BehaviorDesigner.Runtime.Behavior));
			// Returns the manager's list for the given Behavior, pushed back to Lua as one object.
			System.Collections.Generic.List<BehaviorDesigner.Runtime.Tasks.Task> o = obj.GetActiveTasks(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BehaviorOnCollisionEnter(IntPtr L)
	{
		try
		{
			// Each physics forwarding method takes three arguments: receiver, the Unity event
			// data, then the Behavior that should receive the event. The order is the reverse of
			// the usual (behavior, data) reading, so scripts must pass the event data first.
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			// Collision is not a UnityEngine.Object, so it is checked with CheckObject. The
			// trigger variants below take a Collider, which is a Component, and therefore use
			// CheckUnityObject.
			UnityEngine.Collision arg0 = (UnityEngine.Collision)ToLua.CheckObject(L, 2, typeof(UnityEngine.Collision));
			BehaviorDesigner.Runtime.Behavior arg1 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 3, typeof(BehaviorDesigner.Runtime.Behavior));
			obj.BehaviorOnCollisionEnter(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BehaviorOnCollisionExit(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			UnityEngine.Collision arg0 = (UnityEngine.Collision)ToLua.CheckObject(L, 2, typeof(UnityEngine.Collision));
			BehaviorDesigner.Runtime.Behavior arg1 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 3, typeof(BehaviorDesigner.Runtime.Behavior));
			obj.BehaviorOnCollisionExit(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BehaviorOnTriggerEnter(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			// Collider argument, checked as a Unity object, unlike the Collision argument of the
			// collision variants.
			UnityEngine.Collider arg0 = (UnityEngine.Collider)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Collider));
			BehaviorDesigner.Runtime.Behavior arg1 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 3, typeof(BehaviorDesigner.Runtime.Behavior));
			obj.BehaviorOnTriggerEnter(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BehaviorOnTriggerExit(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			UnityEngine.Collider arg0 = (UnityEngine.Collider)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Collider));
			BehaviorDesigner.Runtime.Behavior arg1 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 3, typeof(BehaviorDesigner.Runtime.Behavior));
			obj.BehaviorOnTriggerExit(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BehaviorOnCollisionEnter2D(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			// The 2D collision variants mirror the 3D ones. Collision2D is plain data, so it gets
			// CheckObject, and the Collider2D of the 2D trigger variants gets CheckUnityObject.
			UnityEngine.Collision2D arg0 = (UnityEngine.Collision2D)ToLua.CheckObject(L, 2, typeof(UnityEngine.Collision2D));
			BehaviorDesigner.Runtime.Behavior arg1 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 3, typeof(BehaviorDesigner.Runtime.Behavior));
			obj.BehaviorOnCollisionEnter2D(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BehaviorOnCollisionExit2D(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			UnityEngine.Collision2D arg0 = (UnityEngine.Collision2D)ToLua.CheckObject(L, 2, typeof(UnityEngine.Collision2D));
			BehaviorDesigner.Runtime.Behavior arg1 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 3, typeof(BehaviorDesigner.Runtime.Behavior));
			obj.BehaviorOnCollisionExit2D(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BehaviorOnTriggerEnter2D(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			UnityEngine.Collider2D arg0 = (UnityEngine.Collider2D)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Collider2D));
			BehaviorDesigner.Runtime.Behavior arg1 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 3, typeof(BehaviorDesigner.Runtime.Behavior));
			obj.BehaviorOnTriggerEnter2D(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BehaviorOnTriggerExit2D(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			UnityEngine.Collider2D arg0 = (UnityEngine.Collider2D)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Collider2D));
			BehaviorDesigner.Runtime.Behavior arg1 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 3, typeof(BehaviorDesigner.Runtime.Behavior));
			obj.BehaviorOnTriggerExit2D(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BehaviorOnControllerColliderHit(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			// ControllerColliderHit is not a UnityEngine.Object, so it is checked with CheckObject
			// like Collision.
			UnityEngine.ControllerColliderHit arg0 = (UnityEngine.ControllerColliderHit)ToLua.CheckObject(L, 2, typeof(UnityEngine.ControllerColliderHit));
			BehaviorDesigner.Runtime.Behavior arg1 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 3, typeof(BehaviorDesigner.Runtime.Behavior));
			obj.BehaviorOnControllerColliderHit(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int MapObjectToTask(IntPtr L)
	{
		try
		{
			// Four arguments: the manager, any value as the key object, the Task to map it to, and
			// a ThirdPartyObjectType value.
			ToLua.CheckArgsCount(L, 4);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			// ToVarObject accepts any Lua value without a type check and converts it to a C#
			// object. The mapping key is therefore whatever conversion that produces.
			object arg0 = ToLua.ToVarObject(L, 2);
			BehaviorDesigner.Runtime.Tasks.Task arg1 = (BehaviorDesigner.Runtime.Tasks.Task)ToLua.CheckObject(L, 3, typeof(BehaviorDesigner.Runtime.Tasks.Task));
			// The enum is read through CheckObject, so Lua must pass the bound enum value rather
			// than a bare number.
			BehaviorDesigner.Runtime.BehaviorManager.ThirdPartyObjectType arg2 = (BehaviorDesigner.Runtime.BehaviorManager.ThirdPartyObjectType)ToLua.CheckObject(L, 4, typeof(BehaviorDesigner.Runtime.BehaviorManager.ThirdPartyObjectType));
			// The bool result of the mapping is returned to Lua as its single return value.
			bool o = obj.MapObjectToTask(arg0, arg1, arg2);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TaskForObject(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			// Looks up by the same kind of loosely converted key that MapObjectToTask stored. A
			// Lua value converts the same way for both calls only if it converts to an equal C#
			// object.
			object arg0 = ToLua.ToVarObject(L, 2);
			BehaviorDesigner.Runtime.Tasks.Task o = obj.TaskForObject(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTaskList(IntPtr L)
	{
		try
		{
			// Receiver plus a Behavior. The returned task list is pushed as a single value, like
			// GetActiveTasks.
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			BehaviorDesigner.Runtime.Behavior arg0 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 2, typeof(BehaviorDesigner.Runtime.Behavior));
			System.Collections.Generic.List<BehaviorDesigner.Runtime.Tasks.Task> o = obj.GetTaskList(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both sides use unchecked ToObject plus a cast. If either side is not a
			// UnityEngine.Object, the cast throws and the catch reports it as a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This is UnityEngine.Object's overloaded ==, which treats a destroyed object as equal
			// to null. For example, a manager whose GameObject has been destroyed compares equal
			// to nil from Lua.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_instance(IntPtr L)
	{
		try
		{
			// Static getter: no stack slot is read, and the current static instance is pushed,
			// possibly as nil.
			ToLua.Push(L, BehaviorDesigner.Runtime.BehaviorManager.instance);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onEnableBehavior(IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil receiver from other failures.
		object o = null;

		try
		{
			// When slot 1 is nil, ToObject yields null and the cast still succeeds. Only the field
			// access on the next line throws. The catch then sees o == null and reports "attempt
			// to index ... on a nil value" instead of the NullReferenceException text.
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler ret = obj.onEnableBehavior;
			// The stored delegate is pushed as is. If no handler is set, Lua gets nil.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// The message choice is the only difference from the plain exception path. A non-null
			// receiver keeps the original exception message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onEnableBehavior on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onTaskBreakpoint(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler ret = obj.onTaskBreakpoint;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onTaskBreakpoint on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdateInterval(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			// The enum value is pushed with ToLua.Push, so Lua receives the bound enum object
			// rather than a plain number.
			BehaviorDesigner.Runtime.UpdateIntervalType ret = obj.UpdateInterval;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UpdateInterval on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdateIntervalSeconds(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			float ret = obj.UpdateIntervalSeconds;
			// The float is widened to a Lua number, so a value such as 0.1f comes back as
			// 0.100000001490116 in Lua.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UpdateIntervalSeconds on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExecutionsPerTick(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			BehaviorDesigner.Runtime.BehaviorManager.ExecutionsPerTickType ret = obj.ExecutionsPerTick;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ExecutionsPerTick on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaxTaskExecutionsPerTick(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			int ret = obj.MaxTaskExecutionsPerTick;
			// Pushed with lua_pushinteger because the property is an int.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MaxTaskExecutionsPerTick on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnTaskBreakpoint(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			// Reads the capitalised OnTaskBreakpoint property. The lower-case onTaskBreakpoint
			// getter above reads a separate member.
			BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler ret = obj.OnTaskBreakpoint;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnTaskBreakpoint on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BehaviorTrees(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			// The list is pushed with PushObject, and Lua gets the manager's list object.
			System.Collections.Generic.List<BehaviorDesigner.Runtime.BehaviorManager.BehaviorTree> ret = obj.BehaviorTrees;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BehaviorTrees on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BreakpointTree(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			// A null BreakpointTree arrives in Lua as nil.
			BehaviorDesigner.Runtime.Behavior ret = obj.BreakpointTree;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BreakpointTree on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Dirty(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			// The bool flag is pushed as a Lua boolean.
			bool ret = obj.Dirty;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Dirty on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_instance(IntPtr L)
	{
		try
		{
			// The new value is read from slot 2. Slot 1 is not used because the property is
			// static.
			BehaviorDesigner.Runtime.BehaviorManager arg0 = (BehaviorDesigner.Runtime.BehaviorManager)ToLua.CheckUnityObject(L, 2, typeof(BehaviorDesigner.Runtime.BehaviorManager));
			// Assigns the static instance that get_instance returns. The assignment applies no
			// check beyond the type check on the value.
			BehaviorDesigner.Runtime.BehaviorManager.instance = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onEnableBehavior(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler arg0;
			
			// The value's Lua type decides how it becomes a delegate. Functions are wrapped, and
			// everything else must already be a delegate object.
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 // Non-function values must be a BehaviorManagerHandler delegate, for example one
				 // read back through a getter or built with the BehaviorManagerHandler function.
				 // Other values fail the check and raise a Lua error.
				 arg0 = (BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler)ToLua.CheckObject(L, 2, typeof(BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// The Lua function is wrapped in a new delegate of the handler type, so C# code
				// can invoke it like any other handler.
				arg0 = DelegateFactory.CreateDelegate(typeof(BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler), func) as BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler;
			}

			// Plain assignment replaces whatever delegate was stored, including handlers added
			// from C#. It does not append to them.
			obj.onEnableBehavior = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onEnableBehavior on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onTaskBreakpoint(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler arg0;
			
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler)ToLua.CheckObject(L, 2, typeof(BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler));
			}
			else
			{
				// Same conversion as set_onEnableBehavior. A Lua function is wrapped, and any
				// other value must already be a handler delegate.
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler), func) as BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler;
			}

			// Overwrites the breakpoint handler entirely. Earlier subscribers are dropped.
			obj.onTaskBreakpoint = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onTaskBreakpoint on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdateInterval(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			// The enum must come in as the bound UpdateIntervalType value. A bare Lua number fails
			// the check.
			BehaviorDesigner.Runtime.UpdateIntervalType arg0 = (BehaviorDesigner.Runtime.UpdateIntervalType)ToLua.CheckObject(L, 2, typeof(BehaviorDesigner.Runtime.UpdateIntervalType));
			obj.UpdateInterval = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UpdateInterval on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdateIntervalSeconds(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			// The Lua double is narrowed to float, so precision beyond float is lost. For example,
			// 0.1 is stored as 0.1f.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.UpdateIntervalSeconds = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UpdateIntervalSeconds on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ExecutionsPerTick(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			// Same enum rule as UpdateInterval, for ExecutionsPerTickType.
			BehaviorDesigner.Runtime.BehaviorManager.ExecutionsPerTickType arg0 = (BehaviorDesigner.Runtime.BehaviorManager.ExecutionsPerTickType)ToLua.CheckObject(L, 2, typeof(BehaviorDesigner.Runtime.BehaviorManager.ExecutionsPerTickType));
			obj.ExecutionsPerTick = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ExecutionsPerTick on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MaxTaskExecutionsPerTick(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			// The fraction is dropped by the int cast. For example, 3.7 stores 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.MaxTaskExecutionsPerTick = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MaxTaskExecutionsPerTick on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnEnableBehavior(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler arg0;
			
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler)ToLua.CheckObject(L, 2, typeof(BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler), func) as BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler;
			}

			// Writes the capitalised OnEnableBehavior. Its getter is not registered, so this value
			// cannot be read back under this name.
			obj.OnEnableBehavior = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnEnableBehavior on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnTaskBreakpoint(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler arg0;
			
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler)ToLua.CheckObject(L, 2, typeof(BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler), func) as BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler;
			}

			// Replaces the capitalised OnTaskBreakpoint handler. The lower-case onTaskBreakpoint
			// member is set separately through its own setter.
			obj.OnTaskBreakpoint = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnTaskBreakpoint on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BreakpointTree(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			// The Behavior is checked as a Unity object before it is stored as BreakpointTree.
			BehaviorDesigner.Runtime.Behavior arg0 = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckUnityObject(L, 2, typeof(BehaviorDesigner.Runtime.Behavior));
			obj.BreakpointTree = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BreakpointTree on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Dirty(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.BehaviorManager obj = (BehaviorDesigner.Runtime.BehaviorManager)o;
			// Reads slot 2 with luaL_checkboolean instead of lua_toboolean, so the value goes
			// through a checked read rather than Lua truthiness.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.Dirty = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Dirty on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BehaviorDesigner_Runtime_BehaviorManager_BehaviorManagerHandler(IntPtr L)
	{
		try
		{
            // The count decides whether a self table is bound to the delegate.
            int count = LuaDLL.lua_gettop(L);
			// Slot 1 must be a Lua function in both branches. Anything else raises a Lua error
			// through the catch.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			// BehaviorManagerHandler(f) gives count 1, and the delegate calls f directly.
			if (count == 1)
			{
				var d = DelegateFactory.CreateDelegate(typeof(BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler), func);
				ToLua.Push(L, d);
			}
			else
			{
				// With two or more arguments, slot 2 must be a table, bound as self for the calls.
				// For example, BehaviorManagerHandler(obj.OnBreak, obj) builds a delegate that
				// invokes obj.OnBreak with obj as its first argument. Arguments past slot 2 are
				// ignored.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				var d = DelegateFactory.CreateDelegate(typeof(BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler), func, self);
				ToLua.Push(L, d);
			}

            // Both branches push exactly one delegate, so the Lua call returns one value that can
            // be assigned to the handler properties above.
            return 1;

		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
