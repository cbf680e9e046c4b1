/*
 * Exposes a BehaviorDesigner Behavior component to Lua through ToLua. Register binds each
 * Lua-visible method, property and event name of the class to a static callback. Each callback
 * reads its arguments off the Lua stack, calls the matching Behavior member, pushes any result and
 * returns how many values it pushed. Instance methods take the component as argument 1 (a colon
 * call from Lua), and property accessors take it at index 1 with the new value at index 2. Each
 * callback catches its exceptions and turns them into Lua errors through toluaL_exception, so they
 * do not unwind into native code. Event properties trade EventObject values, and their setters
 * subscribe or unsubscribe Lua functions wrapped as BehaviorHandler delegates.
 */
using System;
using LuaInterface;

/// <summary>
/// A static holder with no fields. All state lives either on the Lua stack passed to each callback
/// or inside the Behavior instances being called, so the callbacks can run in any order and share
/// nothing between calls.
/// </summary>
public class BehaviorDesigner_Runtime_BehaviorWrap
{
	/// <summary>
	/// Builds the Lua-side class table for Behavior. Every RegFunction and RegVar call sits between
	/// BeginClass and EndClass, and the string passed to each is the exact key Lua code indexes.
	/// Renaming a string changes the Lua API, while renaming a C# callback only changes which
	/// method the key points at.
	/// </summary>
	public static void Register(LuaState L)
	{
		// The second type names MonoBehaviour as the parent binding, so the class table for
		// Behavior is set up as a child of the MonoBehaviour one rather than as a standalone
		// class.
		L.BeginClass(typeof(BehaviorDesigner.Runtime.Behavior), typeof(UnityEngine.MonoBehaviour));
		// Each RegFunction pairs a Lua key with a callback whose signature matches LuaCSFunction:
		// it takes the stack pointer and returns the number of values it left on the stack as
		// results.
		L.RegFunction("GetBehaviorSource", new LuaCSFunction(GetBehaviorSource));
		L.RegFunction("SetBehaviorSource", new LuaCSFunction(SetBehaviorSource));
		L.RegFunction("GetObject", new LuaCSFunction(GetObject));
		L.RegFunction("GetOwnerName", new LuaCSFunction(GetOwnerName));
		L.RegFunction("Start", new LuaCSFunction(Start));
		L.RegFunction("EnableBehavior", new LuaCSFunction(EnableBehavior));
		L.RegFunction("DisableBehavior", new LuaCSFunction(DisableBehavior));
		L.RegFunction("OnEnable", new LuaCSFunction(OnEnable));
		L.RegFunction("OnDisable", new LuaCSFunction(OnDisable));
		L.RegFunction("OnDestroy", new LuaCSFunction(OnDestroy));
		L.RegFunction("GetVariable", new LuaCSFunction(GetVariable));
		L.RegFunction("SetVariable", new LuaCSFunction(SetVariable));
		L.RegFunction("SetVariableValue", new LuaCSFunction(SetVariableValue));
		L.RegFunction("GetAllVariables", new LuaCSFunction(GetAllVariables));
		// CheckForSerialization and the lifecycle names around it are exposed as ordinary callable
		// functions, so Lua can invoke them directly on any Behavior it holds.
		L.RegFunction("CheckForSerialization", new LuaCSFunction(CheckForSerialization));
		// The physics callbacks below let Lua forward collision and trigger data into the
		// component by hand. The 3D variants take Collision or Collider, and the 2D variants take
		// Collision2D or Collider2D.
		L.RegFunction("OnCollisionEnter", new LuaCSFunction(OnCollisionEnter));
		L.RegFunction("OnCollisionExit", new LuaCSFunction(OnCollisionExit));
		L.RegFunction("OnTriggerEnter", new LuaCSFunction(OnTriggerEnter));
		L.RegFunction("OnTriggerExit", new LuaCSFunction(OnTriggerExit));
		L.RegFunction("OnCollisionEnter2D", new LuaCSFunction(OnCollisionEnter2D));
		L.RegFunction("OnCollisionExit2D", new LuaCSFunction(OnCollisionExit2D));
		L.RegFunction("OnTriggerEnter2D", new LuaCSFunction(OnTriggerEnter2D));
		L.RegFunction("OnTriggerExit2D", new LuaCSFunction(OnTriggerExit2D));
		L.RegFunction("OnControllerColliderHit", new LuaCSFunction(OnControllerColliderHit));
		L.RegFunction("OnDrawGizmos", new LuaCSFunction(OnDrawGizmos));
		L.RegFunction("OnDrawGizmosSelected", new LuaCSFunction(OnDrawGizmosSelected));
		L.RegFunction("FindTaskWithName", new LuaCSFunction(FindTaskWithName));
		L.RegFunction("FindTasksWithName", new LuaCSFunction(FindTasksWithName));
		L.RegFunction("GetActiveTasks", new LuaCSFunction(GetActiveTasks));
		L.RegFunction("StartTaskCoroutine", new LuaCSFunction(StartTaskCoroutine));
		L.RegFunction("StopTaskCoroutine", new LuaCSFunction(StopTaskCoroutine));
		L.RegFunction("StopAllTaskCoroutines", new LuaCSFunction(StopAllTaskCoroutines));
		L.RegFunction("TaskCoroutineEnded", new LuaCSFunction(TaskCoroutineEnded));
		L.RegFunction("OnBehaviorStarted", new LuaCSFunction(OnBehaviorStarted));
		L.RegFunction("OnBehaviorRestarted", new LuaCSFunction(OnBehaviorRestarted));
		L.RegFunction("OnBehaviorEnded", new LuaCSFunction(OnBehaviorEnded));
		L.RegFunction("RegisterEvent", new LuaCSFunction(RegisterEvent));
		L.RegFunction("SendEvent", new LuaCSFunction(SendEvent));
		L.RegFunction("UnregisterEvent", new LuaCSFunction(UnregisterEvent));
		L.RegFunction("SaveResetValues", new LuaCSFunction(SaveResetValues));
		// This ToString key calls the component's own ToString. The __tostring metamethod
		// registered two lines down goes through ToLua's shared converter instead.
		L.RegFunction("ToString", new LuaCSFunction(ToString));
		L.RegFunction("CreateBehaviorManager", new LuaCSFunction(CreateBehaviorManager));
		// Maps Lua's == between two Behavior userdata to op_Equality, so the comparison uses
		// UnityEngine.Object's overloaded operator rather than raw userdata identity.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar pairs a getter and a setter. Reading b.gizmoViewMode in Lua calls
		// get_gizmoViewMode, and assigning to it calls set_gizmoViewMode with the new value at
		// index 2.
		L.RegVar("gizmoViewMode", new LuaCSFunction(get_gizmoViewMode), new LuaCSFunction(set_gizmoViewMode));
		L.RegVar("showBehaviorDesignerGizmo", new LuaCSFunction(get_showBehaviorDesignerGizmo), new LuaCSFunction(set_showBehaviorDesignerGizmo));
		L.RegVar("StartWhenEnabled", new LuaCSFunction(get_StartWhenEnabled), new LuaCSFunction(set_StartWhenEnabled));
		L.RegVar("PauseWhenDisabled", new LuaCSFunction(get_PauseWhenDisabled), new LuaCSFunction(set_PauseWhenDisabled));
		L.RegVar("RestartWhenComplete", new LuaCSFunction(get_RestartWhenComplete), new LuaCSFunction(set_RestartWhenComplete));
		L.RegVar("LogTaskChanges", new LuaCSFunction(get_LogTaskChanges), new LuaCSFunction(set_LogTaskChanges));
		L.RegVar("Group", new LuaCSFunction(get_Group), new LuaCSFunction(set_Group));
		L.RegVar("ResetValuesOnRestart", new LuaCSFunction(get_ResetValuesOnRestart), new LuaCSFunction(set_ResetValuesOnRestart));
		L.RegVar("ExternalBehavior", new LuaCSFunction(get_ExternalBehavior), new LuaCSFunction(set_ExternalBehavior));
		L.RegVar("HasInheritedVariables", new LuaCSFunction(get_HasInheritedVariables), new LuaCSFunction(set_HasInheritedVariables));
		L.RegVar("BehaviorName", new LuaCSFunction(get_BehaviorName), new LuaCSFunction(set_BehaviorName));
		L.RegVar("BehaviorDescription", new LuaCSFunction(get_BehaviorDescription), new LuaCSFunction(set_BehaviorDescription));
		L.RegVar("ExecutionStatus", new LuaCSFunction(get_ExecutionStatus), new LuaCSFunction(set_ExecutionStatus));
		// HasEvent is registered with a null setter, so Lua can read it but has no callback to
		// reach on assignment.
		L.RegVar("HasEvent", new LuaCSFunction(get_HasEvent), null);
		// The three behavior events are registered as properties, not functions. Reading one
		// yields an EventObject. Writing one must pass the result of += or -= on that object,
		// which set_OnBehaviorStart and its siblings then apply to the real C# event.
		L.RegVar("OnBehaviorStart", new LuaCSFunction(get_OnBehaviorStart), new LuaCSFunction(set_OnBehaviorStart));
		L.RegVar("OnBehaviorRestart", new LuaCSFunction(get_OnBehaviorRestart), new LuaCSFunction(set_OnBehaviorRestart));
		L.RegVar("OnBehaviorEnd", new LuaCSFunction(get_OnBehaviorEnd), new LuaCSFunction(set_OnBehaviorEnd));
		// Registers a constructor-like function under the delegate's name, letting Lua build a
		// BehaviorHandler from a Lua function (and optionally a self table) before handing it to
		// C#.
		L.RegFunction("BehaviorHandler", BehaviorDesigner_Runtime_Behavior_BehaviorHandler);
		// Closes the class table opened at BeginClass above.
		L.EndClass();
	}

	/// <summary>
	/// Takes exactly one argument, the component. CheckArgsCount rejects any other count, and
	/// CheckObject rejects a value that is not a Behavior before the call runs. The BehaviorSource
	/// is returned to Lua as generic userdata through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBehaviorSource(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			BehaviorDesigner.Runtime.BehaviorSource behaviorSource = behavior.GetBehaviorSource();
			ToLua.PushObject(L, behaviorSource);
			// Returning 1 tells Lua that exactly one value, the pushed BehaviorSource, is the
			// result of the call.
			result = 1;
		}
		catch (Exception e)
		{
			// Any exception from argument checks or from the Behavior call ends up here.
			// toluaL_exception raises it as a Lua error, and its return value becomes the
			// callback's result.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes the component and a BehaviorSource. Both are type-checked before SetBehaviorSource
	/// runs, so a wrong value at index 2 fails before the component is touched. Nothing is pushed,
	/// so the call returns no values to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetBehaviorSource(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			BehaviorDesigner.Runtime.BehaviorSource behaviorSource = (BehaviorDesigner.Runtime.BehaviorSource)ToLua.CheckObject(L, 2, typeof(BehaviorDesigner.Runtime.BehaviorSource));
			behavior.SetBehaviorSource(behaviorSource);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the object Behavior.GetObject reports. ToLua.Push is used with a UnityEngine.Object
	/// static type, unlike the PushObject calls used for plain CLR results elsewhere in this class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetObject(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			UnityEngine.Object @object = behavior.GetObject();
			ToLua.Push(L, @object);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the owner name as a Lua string with lua_pushstring, so Lua receives a native string
	/// rather than a wrapped CLR object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetOwnerName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			string ownerName = behavior.GetOwnerName();
			LuaDLL.lua_pushstring(L, ownerName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Calls Behavior.Start on demand from Lua, independent of when Unity itself would invoke it.
	/// The component must be the only argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Start(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			behavior.Start();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes only the component and returns nothing. Lua can turn the behavior on without going
	/// through the enabled property inherited from MonoBehaviour.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnableBehavior(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			behavior.EnableBehavior();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Behavior has two DisableBehavior overloads, so this callback picks one by argument count
	/// instead of using CheckArgsCount. With one argument (the component) it calls the
	/// parameterless version; with two it passes a boolean through. Any other count raises an error
	/// naming the method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DisableBehavior(IntPtr L)
	{
		int result;
		try
		{
			// The count includes the component itself. For example, b:DisableBehavior() gives 1
			// and b:DisableBehavior(true) gives 2.
			int num = LuaDLL.lua_gettop(L);
			bool flag = num == 1;
			if (flag)
			{
				// CheckTypes only reports whether the stack matches the listed types and does not
				// raise. A mismatch is therefore turned into an error explicitly on the next
				// lines.
				flag = TypeChecker.CheckTypes(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
				bool flag2 = !flag;
				if (flag2)
				{
					result = LuaDLL.luaL_throw(L, "invalid arguments to method: BehaviorDesigner.Runtime.Behavior.DisableBehavior");
				}
				else
				{
					// ToObject is used without a further check because CheckTypes has already
					// confirmed that index 1 holds a Behavior.
					BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.ToObject(L, 1);
					behavior.DisableBehavior();
					result = 0;
				}
			}
			else
			{
				bool flag3 = num == 2;
				if (flag3)
				{
					// Both positions are verified together. A call such as b:DisableBehavior("x")
					// reaches the throw below instead of being coerced.
					flag3 = TypeChecker.CheckTypes(L, 1, typeof(BehaviorDesigner.Runtime.Behavior), typeof(bool));
					bool flag4 = !flag3;
					if (flag4)
					{
						result = LuaDLL.luaL_throw(L, "invalid arguments to method: BehaviorDesigner.Runtime.Behavior.DisableBehavior");
					}
					else
					{
						BehaviorDesigner.Runtime.Behavior behavior2 = (BehaviorDesigner.Runtime.Behavior)ToLua.ToObject(L, 1);
						// Reads index 2 with lua_toboolean. The preceding CheckTypes has already
						// required a boolean there, so the value passes through as given.
						bool flag5 = LuaDLL.lua_toboolean(L, 2);
						behavior2.DisableBehavior(flag5);
						result = 0;
					}
				}
				else
				{
					// Reached for counts other than 1 or 2. For example, calling with no arguments
					// or with three arguments ends here.
					result = LuaDLL.luaL_throw(L, "invalid arguments to method: BehaviorDesigner.Runtime.Behavior.DisableBehavior");
				}
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Runs the component's OnEnable handler on request from Lua. Only the component argument is
	/// accepted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnEnable(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			behavior.OnEnable();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Runs the component's OnDisable handler from Lua. Like the other lifecycle wrappers, it
	/// pushes nothing and returns zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDisable(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			behavior.OnDisable();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Runs OnDestroy on the component without destroying the GameObject or the component itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDestroy(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			behavior.OnDestroy();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Looks up a shared variable by name. Index 2 must be a Lua string, checked by CheckString,
	/// and the SharedVariable returned by Behavior.GetVariable is pushed as userdata.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVariable(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			string name = ToLua.CheckString(L, 2);
			BehaviorDesigner.Runtime.SharedVariable variable = behavior.GetVariable(name);
			ToLua.PushObject(L, variable);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes three arguments: the component, a name string, and a SharedVariable userdata. The
	/// third is type-checked, so passing a plain Lua number here fails; SetVariableValue is the
	/// entry for raw values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetVariable(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			string name = ToLua.CheckString(L, 2);
			BehaviorDesigner.Runtime.SharedVariable sharedVariable = (BehaviorDesigner.Runtime.SharedVariable)ToLua.CheckObject(L, 3, typeof(BehaviorDesigner.Runtime.SharedVariable));
			behavior.SetVariable(name, sharedVariable);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Unlike SetVariable, index 3 is not type-checked. ToVarObject converts whatever Lua value
	/// sits there into a CLR object, and matching it to the variable's type is left to
	/// Behavior.SetVariableValue.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetVariableValue(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			string name = ToLua.CheckString(L, 2);
			object varObject = ToLua.ToVarObject(L, 3);
			behavior.SetVariableValue(name, varObject);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the returned List as a single userdata object through PushObject, without copying its
	/// elements into a Lua table. Changes made through the list in Lua therefore act on that list
	/// object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllVariables(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			System.Collections.Generic.List<BehaviorDesigner.Runtime.SharedVariable> allVariables = behavior.GetAllVariables();
			ToLua.PushObject(L, allVariables);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// A one-argument wrapper that forwards to Behavior.CheckForSerialization and returns no
	/// values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CheckForSerialization(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			behavior.CheckForSerialization();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Collision is not a UnityEngine.Object subclass, so it is checked with CheckObject. The
	/// trigger wrappers below use CheckUnityObject for Collider.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnCollisionEnter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			UnityEngine.Collision collision_ = (UnityEngine.Collision)ToLua.CheckObject(L, 2, typeof(UnityEngine.Collision));
			behavior.OnCollisionEnter(collision_);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Mirrors OnCollisionEnter for the exit case, with the same two-argument shape and the same
	/// Collision check at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnCollisionExit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			UnityEngine.Collision collision_ = (UnityEngine.Collision)ToLua.CheckObject(L, 2, typeof(UnityEngine.Collision));
			behavior.OnCollisionExit(collision_);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Collider is a UnityEngine.Object, so index 2 goes through CheckUnityObject, the checker
	/// ToLua uses for Unity objects.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnTriggerEnter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			UnityEngine.Collider collider = (UnityEngine.Collider)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Collider));
			behavior.OnTriggerEnter(collider);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same shape as OnTriggerEnter, forwarding a Collider to the component's OnTriggerExit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnTriggerExit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			UnityEngine.Collider collider = (UnityEngine.Collider)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Collider));
			behavior.OnTriggerExit(collider);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The 2D collision data type Collision2D is checked with CheckObject, matching the treatment
	/// of its 3D counterpart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnCollisionEnter2D(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			UnityEngine.Collision2D collision2D_ = (UnityEngine.Collision2D)ToLua.CheckObject(L, 2, typeof(UnityEngine.Collision2D));
			behavior.OnCollisionEnter2D(collision2D_);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Exit counterpart of OnCollisionEnter2D: it takes a Collision2D at index 2 and returns
	/// nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnCollisionExit2D(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			UnityEngine.Collision2D collision2D_ = (UnityEngine.Collision2D)ToLua.CheckObject(L, 2, typeof(UnityEngine.Collision2D));
			behavior.OnCollisionExit2D(collision2D_);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Collider2D is a Unity object, so like the 3D trigger wrappers it uses CheckUnityObject at
	/// index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnTriggerEnter2D(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			UnityEngine.Collider2D collider2D_ = (UnityEngine.Collider2D)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Collider2D));
			behavior.OnTriggerEnter2D(collider2D_);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards a Collider2D to OnTriggerExit2D after both arguments pass their type checks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnTriggerExit2D(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			UnityEngine.Collider2D collider2D_ = (UnityEngine.Collider2D)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Collider2D));
			behavior.OnTriggerExit2D(collider2D_);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// ControllerColliderHit is checked with CheckObject, the same path used for the collision data
	/// types.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnControllerColliderHit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			UnityEngine.ControllerColliderHit hit = (UnityEngine.ControllerColliderHit)ToLua.CheckObject(L, 2, typeof(UnityEngine.ControllerColliderHit));
			behavior.OnControllerColliderHit(hit);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Calls the gizmo drawing method directly. Outside Unity's own gizmo pass, what the call draws
	/// depends on Behavior.OnDrawGizmos.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDrawGizmos(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			behavior.OnDrawGizmos();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The selected-object variant of the gizmo call above, with the same one-argument shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDrawGizmosSelected(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			behavior.OnDrawGizmosSelected();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Finds a single task by its friendly name (a Lua string at index 2) and pushes the resulting
	/// Task as userdata.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FindTaskWithName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			string friendlyName = ToLua.CheckString(L, 2);
			BehaviorDesigner.Runtime.Tasks.Task task = behavior.FindTaskWithName(friendlyName);
			ToLua.PushObject(L, task);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Like FindTaskWithName, but pushes the whole List of matching tasks as one userdata object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FindTasksWithName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			string friendlyName = ToLua.CheckString(L, 2);
			System.Collections.Generic.List<BehaviorDesigner.Runtime.Tasks.Task> o = behavior.FindTasksWithName(friendlyName);
			ToLua.PushObject(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes only the component and pushes the List from GetActiveTasks as one userdata object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetActiveTasks(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			System.Collections.Generic.List<BehaviorDesigner.Runtime.Tasks.Task> activeTasks = behavior.GetActiveTasks();
			ToLua.PushObject(L, activeTasks);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Dispatches between two StartTaskCoroutine overloads by argument count. With 3 arguments it
	/// passes (task, methodName); with 4 it also passes an extra value. Either way the resulting
	/// UnityEngine.Coroutine is pushed so Lua can hold on to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartTaskCoroutine(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			bool flag = num == 3;
			if (flag)
			{
				// The three-argument form requires the component, a Task, and a string method
				// name. For example, b:StartTaskCoroutine(t, "Run") matches here.
				flag = TypeChecker.CheckTypes(L, 1, typeof(BehaviorDesigner.Runtime.Behavior), typeof(BehaviorDesigner.Runtime.Tasks.Task), typeof(string));
				bool flag2 = !flag;
				if (flag2)
				{
					result = LuaDLL.luaL_throw(L, "invalid arguments to method: BehaviorDesigner.Runtime.Behavior.StartTaskCoroutine");
				}
				else
				{
					BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.ToObject(L, 1);
					BehaviorDesigner.Runtime.Tasks.Task task = (BehaviorDesigner.Runtime.Tasks.Task)ToLua.ToObject(L, 2);
					string methodName = ToLua.ToString(L, 3);
					UnityEngine.Coroutine coroutine = behavior.StartTaskCoroutine(task, methodName);
					ToLua.PushObject(L, coroutine);
					result = 1;
				}
			}
			else
			{
				bool flag3 = num == 4;
				if (flag3)
				{
					// typeof(object) places no restriction on index 4, so any Lua value is
					// accepted as the coroutine's extra argument.
					flag3 = TypeChecker.CheckTypes(L, 1, typeof(BehaviorDesigner.Runtime.Behavior), typeof(BehaviorDesigner.Runtime.Tasks.Task), typeof(string), typeof(object));
					bool flag4 = !flag3;
					if (flag4)
					{
						result = LuaDLL.luaL_throw(L, "invalid arguments to method: BehaviorDesigner.Runtime.Behavior.StartTaskCoroutine");
					}
					else
					{
						BehaviorDesigner.Runtime.Behavior behavior2 = (BehaviorDesigner.Runtime.Behavior)ToLua.ToObject(L, 1);
						BehaviorDesigner.Runtime.Tasks.Task task2 = (BehaviorDesigner.Runtime.Tasks.Task)ToLua.ToObject(L, 2);
						string methodName2 = ToLua.ToString(L, 3);
						// ToVarObject converts the Lua value at index 4 into a CLR object before
						// it reaches StartTaskCoroutine.
						object obj = ToLua.ToVarObject(L, 4);
						UnityEngine.Coroutine coroutine2 = behavior2.StartTaskCoroutine(task2, methodName2, obj);
						ToLua.PushObject(L, coroutine2);
						result = 1;
					}
				}
				else
				{
					// Any count other than 3 or 4 is rejected. A call with only the component and
					// a task, for example, ends here.
					result = LuaDLL.luaL_throw(L, "invalid arguments to method: BehaviorDesigner.Runtime.Behavior.StartTaskCoroutine");
				}
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Stops task coroutines by method name only. Index 2 must be a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopTaskCoroutine(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			string methodName = ToLua.CheckString(L, 2);
			behavior.StopTaskCoroutine(methodName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes just the component and stops its task coroutines through StopAllTaskCoroutines.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopAllTaskCoroutines(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			behavior.StopAllTaskCoroutines();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Requires all three arguments: the component, a TaskCoroutine userdata, and the method name
	/// string. It forwards them to TaskCoroutineEnded.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TaskCoroutineEnded(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			BehaviorDesigner.Runtime.TaskCoroutine taskCoroutine = (BehaviorDesigner.Runtime.TaskCoroutine)ToLua.CheckObject(L, 2, typeof(BehaviorDesigner.Runtime.TaskCoroutine));
			string methodName = ToLua.CheckString(L, 3);
			behavior.TaskCoroutineEnded(taskCoroutine, methodName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Invokes OnBehaviorStarted directly on the component. Note that this is a method; the
	/// OnBehaviorStart event is handled by the property accessors further down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnBehaviorStarted(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			behavior.OnBehaviorStarted();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Direct Lua entry to OnBehaviorRestarted, taking only the component.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnBehaviorRestarted(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			behavior.OnBehaviorRestarted();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Direct Lua entry to OnBehaviorEnded, taking only the component.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnBehaviorEnded(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			behavior.OnBehaviorEnded();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Registers an event listener by name. The third argument may be either a Lua function, which
	/// is wrapped into a System.Action here, or an existing System.Action userdata passed through
	/// unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RegisterEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			string eventName = ToLua.CheckString(L, 2);
			System.Action action = null;
			// The Lua type at index 3 picks the path. For example, b:RegisterEvent("Hit",
			// function() end) takes the wrapping branch, while a delegate object created on the C#
			// side takes the CheckObject branch.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			bool flag = luaTypes != LuaTypes.LUA_TFUNCTION;
			if (flag)
			{
				action = (System.Action)ToLua.CheckObject(L, 3, typeof(System.Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				// DelegateFactory builds an Action that calls back into the Lua function. The
				// as-cast yields null only if the factory returns a different delegate type.
				action = (DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action);
			}
			behavior.RegisterEvent(eventName, action);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Sends a named event with no payload. Index 2 must be a string, and nothing is returned to
	/// Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			string eventName = ToLua.CheckString(L, 2);
			behavior.SendEvent(eventName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Uses the same two-way conversion of index 3 as RegisterEvent before handing the name and
	/// Action to UnregisterEvent.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UnregisterEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			string eventName = ToLua.CheckString(L, 2);
			System.Action action = null;
			// Chooses between the userdata path and the Lua-function path exactly as RegisterEvent
			// does.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			bool flag = luaTypes != LuaTypes.LUA_TFUNCTION;
			if (flag)
			{
				action = (System.Action)ToLua.CheckObject(L, 3, typeof(System.Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				action = (DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action);
			}
			behavior.UnregisterEvent(eventName, action);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes only the component and calls SaveResetValues on it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SaveResetValues(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			behavior.SaveResetValues();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the result of the component's own ToString as a Lua string. The name here is a static
	/// overload taking the stack pointer, separate from object.ToString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			string value = behavior.ToString();
			LuaDLL.lua_pushstring(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// A static member: CheckArgsCount(L, 0) requires a dot call such as
	/// Behavior.CreateBehaviorManager(). A colon call would pass the class table as argument 1, so
	/// the count check would fail. The manager is pushed through ToLua.Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateBehaviorManager(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			BehaviorDesigner.Runtime.BehaviorManager o = BehaviorDesigner.Runtime.Behavior.CreateBehaviorManager();
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Backs the __eq metamethod. Both sides are read with ToObject and cast to UnityEngine.Object
	/// without CheckObject, so a non-Unity userdata makes the cast throw and the catch reports it.
	/// The comparison itself uses Unity's overloaded == operator.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object's == operator is used here because both operands are statically
			// typed as UnityEngine.Object, not as object.
			bool value = lhs == rhs;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Property getters read the component from index 1 with ToObject and no type check. The object
	/// is kept in a variable declared outside the try so that the catch can tell a nil receiver
	/// apart from any other failure.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gizmoViewMode(IntPtr L)
	{
		// Starts as null so that, if ToObject itself throws, the catch still sees null and reports
		// the nil-index message.
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			BehaviorDesigner.Runtime.Behavior.GizmoViewMode gizmoViewMode = behavior.gizmoViewMode;
			// The GizmoViewMode enum value is pushed through ToLua.Push rather than as a plain
			// integer.
			ToLua.Push(L, gizmoViewMode);
			result = 1;
		}
		catch (Exception e)
		{
			// If index 1 was nil, the cast yields null and the field read throws. In that case Lua
			// sees "attempt to index gizmoViewMode on a nil value"; any other exception passes its
			// own message.
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index gizmoViewMode on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same getter shape, pushing a bool as a native Lua boolean via lua_pushboolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showBehaviorDesignerGizmo(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool showBehaviorDesignerGizmo = behavior.showBehaviorDesignerGizmo;
			LuaDLL.lua_pushboolean(L, showBehaviorDesignerGizmo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index showBehaviorDesignerGizmo on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Reads StartWhenEnabled and returns it as a Lua boolean. A nil receiver gets the
	/// property-specific nil-index message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StartWhenEnabled(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool startWhenEnabled = behavior.StartWhenEnabled;
			LuaDLL.lua_pushboolean(L, startWhenEnabled);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index StartWhenEnabled on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Boolean getter for PauseWhenDisabled, following the same nil handling as the other
	/// accessors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PauseWhenDisabled(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool pauseWhenDisabled = behavior.PauseWhenDisabled;
			LuaDLL.lua_pushboolean(L, pauseWhenDisabled);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index PauseWhenDisabled on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Boolean getter for RestartWhenComplete.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RestartWhenComplete(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool restartWhenComplete = behavior.RestartWhenComplete;
			LuaDLL.lua_pushboolean(L, restartWhenComplete);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index RestartWhenComplete on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Boolean getter for LogTaskChanges.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LogTaskChanges(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool logTaskChanges = behavior.LogTaskChanges;
			LuaDLL.lua_pushboolean(L, logTaskChanges);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index LogTaskChanges on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Group is an int and is pushed with lua_pushinteger, so Lua receives it as an integer value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Group(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			int group = behavior.Group;
			LuaDLL.lua_pushinteger(L, group);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index Group on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Boolean getter for ResetValuesOnRestart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ResetValuesOnRestart(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool resetValuesOnRestart = behavior.ResetValuesOnRestart;
			LuaDLL.lua_pushboolean(L, resetValuesOnRestart);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index ResetValuesOnRestart on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// ExternalBehavior is pushed through ToLua.Push, the same path used for other Unity objects in
	/// this class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ExternalBehavior(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			BehaviorDesigner.Runtime.ExternalBehavior externalBehavior = behavior.ExternalBehavior;
			ToLua.Push(L, externalBehavior);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index ExternalBehavior on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Boolean getter for HasInheritedVariables.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasInheritedVariables(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool hasInheritedVariables = behavior.HasInheritedVariables;
			LuaDLL.lua_pushboolean(L, hasInheritedVariables);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index HasInheritedVariables on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Returns the behavior name as a native Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BehaviorName(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			string behaviorName = behavior.BehaviorName;
			LuaDLL.lua_pushstring(L, behaviorName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index BehaviorName on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Returns the description as a native Lua string, like the name getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BehaviorDescription(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			string behaviorDescription = behavior.BehaviorDescription;
			LuaDLL.lua_pushstring(L, behaviorDescription);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index BehaviorDescription on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The TaskStatus enum is pushed through ToLua.Push, so Lua receives the enum value rather than
	/// a bare number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ExecutionStatus(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			BehaviorDesigner.Runtime.Tasks.TaskStatus executionStatus = behavior.ExecutionStatus;
			ToLua.Push(L, executionStatus);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index ExecutionStatus on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes the bool array from HasEvent through ToLua.Push's array handling. This is the only
	/// getter with no matching setter, as registered in Register.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasEvent(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool[] hasEvent = behavior.HasEvent;
			ToLua.Push(L, hasEvent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index HasEvent on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Neither reads the stack nor touches any component. It returns a fresh EventObject holding
	/// only the event's qualified name, so reading the property never exposes current subscribers.
	/// The Lua += or -= on that object produces the value the setter expects.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnBehaviorStart(IntPtr L)
	{
		ToLua.Push(L, new EventObject("BehaviorDesigner.Runtime.Behavior.OnBehaviorStart"));
		return 1;
	}

	/// <summary>
	/// Same as the OnBehaviorStart getter, tagged with the OnBehaviorRestart name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnBehaviorRestart(IntPtr L)
	{
		ToLua.Push(L, new EventObject("BehaviorDesigner.Runtime.Behavior.OnBehaviorRestart"));
		return 1;
	}

	/// <summary>
	/// Same as the OnBehaviorStart getter, tagged with the OnBehaviorEnd name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnBehaviorEnd(IntPtr L)
	{
		ToLua.Push(L, new EventObject("BehaviorDesigner.Runtime.Behavior.OnBehaviorEnd"));
		return 1;
	}

	/// <summary>
	/// Setters read the receiver with ToObject and the value from index 2. Here the value must be a
	/// GizmoViewMode userdata, verified by CheckObject, so assigning a plain number is rejected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gizmoViewMode(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			BehaviorDesigner.Runtime.Behavior.GizmoViewMode gizmoViewMode = (BehaviorDesigner.Runtime.Behavior.GizmoViewMode)ToLua.CheckObject(L, 2, typeof(BehaviorDesigner.Runtime.Behavior.GizmoViewMode));
			behavior.gizmoViewMode = gizmoViewMode;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index gizmoViewMode on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// luaL_checkboolean requires an actual Lua boolean at index 2. Assigning 1 or a string does
	/// not pass as true.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showBehaviorDesignerGizmo(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool showBehaviorDesignerGizmo = LuaDLL.luaL_checkboolean(L, 2);
			behavior.showBehaviorDesignerGizmo = showBehaviorDesignerGizmo;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index showBehaviorDesignerGizmo on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Boolean setter for StartWhenEnabled. A wrong-typed receiver makes the cast throw, and the
	/// catch reports either the nil-index message or the exception's own text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_StartWhenEnabled(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool startWhenEnabled = LuaDLL.luaL_checkboolean(L, 2);
			behavior.StartWhenEnabled = startWhenEnabled;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index StartWhenEnabled on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Boolean setter for PauseWhenDisabled, with the same checks as the other boolean setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PauseWhenDisabled(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool pauseWhenDisabled = LuaDLL.luaL_checkboolean(L, 2);
			behavior.PauseWhenDisabled = pauseWhenDisabled;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index PauseWhenDisabled on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Boolean setter for RestartWhenComplete.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RestartWhenComplete(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool restartWhenComplete = LuaDLL.luaL_checkboolean(L, 2);
			behavior.RestartWhenComplete = restartWhenComplete;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index RestartWhenComplete on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Boolean setter for LogTaskChanges.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LogTaskChanges(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool logTaskChanges = LuaDLL.luaL_checkboolean(L, 2);
			behavior.LogTaskChanges = logTaskChanges;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index LogTaskChanges on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// luaL_checknumber returns a double, and the cast to int drops the fraction toward zero. For
	/// example, b.Group = 2.9 stores 2 and b.Group = -1.5 stores -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Group(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			int group = (int)LuaDLL.luaL_checknumber(L, 2);
			behavior.Group = group;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index Group on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Boolean setter for ResetValuesOnRestart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ResetValuesOnRestart(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool resetValuesOnRestart = LuaDLL.luaL_checkboolean(L, 2);
			behavior.ResetValuesOnRestart = resetValuesOnRestart;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index ResetValuesOnRestart on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The new value must be an ExternalBehavior, verified with CheckUnityObject because it is a
	/// Unity object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ExternalBehavior(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			BehaviorDesigner.Runtime.ExternalBehavior externalBehavior = (BehaviorDesigner.Runtime.ExternalBehavior)ToLua.CheckUnityObject(L, 2, typeof(BehaviorDesigner.Runtime.ExternalBehavior));
			behavior.ExternalBehavior = externalBehavior;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index ExternalBehavior on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Boolean setter for HasInheritedVariables.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HasInheritedVariables(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			bool hasInheritedVariables = LuaDLL.luaL_checkboolean(L, 2);
			behavior.HasInheritedVariables = hasInheritedVariables;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index HasInheritedVariables on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// CheckString requires a string at index 2 before BehaviorName is replaced.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_BehaviorName(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			string behaviorName = ToLua.CheckString(L, 2);
			behavior.BehaviorName = behaviorName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index BehaviorName on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same as the name setter, writing BehaviorDescription.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_BehaviorDescription(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			string behaviorDescription = ToLua.CheckString(L, 2);
			behavior.BehaviorDescription = behaviorDescription;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index BehaviorDescription on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Requires a TaskStatus userdata at index 2, checked by CheckObject, before ExecutionStatus is
	/// overwritten.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ExecutionStatus(IntPtr L)
	{
		object @object = null;
		int result;
		try
		{
			@object = ToLua.ToObject(L, 1);
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)@object;
			BehaviorDesigner.Runtime.Tasks.TaskStatus executionStatus = (BehaviorDesigner.Runtime.Tasks.TaskStatus)ToLua.CheckObject(L, 2, typeof(BehaviorDesigner.Runtime.Tasks.TaskStatus));
			behavior.ExecutionStatus = executionStatus;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (@object == null) ? "attempt to index ExecutionStatus on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Applies a Lua += or -= to the OnBehaviorStart event. Index 2 must be the EventObject
	/// produced by that operator, carrying an op and a Lua function. Add wraps the function in a
	/// new BehaviorHandler and subscribes it. Sub searches the current subscribers for one wrapping
	/// the same function and removes it. Any other op leaves the event unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnBehaviorStart(IntPtr L)
	{
		int result;
		try
		{
			// Unlike the property setters, the receiver here goes through CheckObject, so a
			// non-Behavior at index 1 fails with a type error, not a cast exception.
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			EventObject eventObject;
			// Only userdata can be an EventObject. A plain assignment such as b.OnBehaviorStart =
			// f puts a function here and falls into the error branch.
			bool flag = LuaDLL.lua_isuserdata(L, 2) != 0;
			if (flag)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				// The error is returned straight away, so none of the subscription code runs for a
				// plain assignment.
				result = LuaDLL.luaL_throw(L, "The event 'BehaviorDesigner.Runtime.Behavior.OnBehaviorStart' can only appear on the left hand side of += or -= when used outside of the type 'BehaviorDesigner.Runtime.Behavior'");
				return result;
			}
			bool flag2 = eventObject.op == EventOp.Add;
			if (flag2)
			{
				// Each += creates a separate delegate wrapping the same Lua function. Adding the
				// same function twice therefore subscribes it twice.
				BehaviorDesigner.Runtime.Behavior.BehaviorHandler behaviorHandler = (BehaviorDesigner.Runtime.Behavior.BehaviorHandler)DelegateFactory.CreateDelegate(typeof(BehaviorDesigner.Runtime.Behavior.BehaviorHandler), eventObject.func);
				behavior.OnBehaviorStart += behaviorHandler;
			}
			else
			{
				flag2 = (eventObject.op == EventOp.Sub);
				if (flag2)
				{
					// The current multicast delegate is fetched by reflection through
					// LuaMisc.GetEventHandler, because a C# event cannot be read from outside its
					// declaring type. If the returned handler is null, the GetInvocationList call
					// throws and the catch reports it.
					BehaviorDesigner.Runtime.Behavior.BehaviorHandler behaviorHandler2 = (BehaviorDesigner.Runtime.Behavior.BehaviorHandler)LuaMisc.GetEventHandler(behavior, typeof(BehaviorDesigner.Runtime.Behavior), "OnBehaviorStart");
					Delegate[] invocationList = behaviorHandler2.GetInvocationList();
					LuaState luaState = LuaState.Get(L);
					// Walks the subscribers in invocation order. Only handlers whose Target is a
					// LuaDelegate can match, so delegates subscribed from C# are skipped.
					for (int i = 0; i < invocationList.Length; i++)
					{
						behaviorHandler2 = (BehaviorDesigner.Runtime.Behavior.BehaviorHandler)invocationList[i];
						LuaDelegate luaDelegate = behaviorHandler2.Target as LuaDelegate;
						// A match requires the wrapped Lua function to compare equal, through ==,
						// to the function carried by the EventObject.
						bool flag3 = luaDelegate != null && luaDelegate.func == eventObject.func;
						if (flag3)
						{
							behavior.OnBehaviorStart -= behaviorHandler2;
							// The subscriber's own function reference is disposed through
							// DelayDispose rather than immediately, deferring the release to the
							// LuaState's own timing.
							luaState.DelayDispose(luaDelegate.func);
							// Stops after the first match, so one -= removes one subscription. For
							// example, a function added twice needs two -= operations to be
							// removed fully.
							break;
						}
					}
					// Disposes the function reference the EventObject brought in, whether or not a
					// matching subscriber was found.
					eventObject.func.Dispose();
				}
			}
			result = 0;
		}
		catch (Exception e)
		{
			// Unlike the property accessors, the event setters pass no custom message, so Lua sees
			// the exception's own text.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Mirrors set_OnBehaviorStart for the OnBehaviorRestart event. Only the event accessed and the
	/// name in the error message differ, including the first-match removal and the two dispose
	/// steps on -=.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnBehaviorRestart(IntPtr L)
	{
		int result;
		try
		{
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			EventObject eventObject;
			bool flag = LuaDLL.lua_isuserdata(L, 2) != 0;
			if (flag)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'BehaviorDesigner.Runtime.Behavior.OnBehaviorRestart' can only appear on the left hand side of += or -= when used outside of the type 'BehaviorDesigner.Runtime.Behavior'");
				return result;
			}
			bool flag2 = eventObject.op == EventOp.Add;
			if (flag2)
			{
				BehaviorDesigner.Runtime.Behavior.BehaviorHandler behaviorHandler = (BehaviorDesigner.Runtime.Behavior.BehaviorHandler)DelegateFactory.CreateDelegate(typeof(BehaviorDesigner.Runtime.Behavior.BehaviorHandler), eventObject.func);
				behavior.OnBehaviorRestart += behaviorHandler;
			}
			else
			{
				flag2 = (eventObject.op == EventOp.Sub);
				if (flag2)
				{
					BehaviorDesigner.Runtime.Behavior.BehaviorHandler behaviorHandler2 = (BehaviorDesigner.Runtime.Behavior.BehaviorHandler)LuaMisc.GetEventHandler(behavior, typeof(BehaviorDesigner.Runtime.Behavior), "OnBehaviorRestart");
					Delegate[] invocationList = behaviorHandler2.GetInvocationList();
					LuaState luaState = LuaState.Get(L);
					for (int i = 0; i < invocationList.Length; i++)
					{
						behaviorHandler2 = (BehaviorDesigner.Runtime.Behavior.BehaviorHandler)invocationList[i];
						LuaDelegate luaDelegate = behaviorHandler2.Target as LuaDelegate;
						bool flag3 = luaDelegate != null && luaDelegate.func == eventObject.func;
						if (flag3)
						{
							behavior.OnBehaviorRestart -= behaviorHandler2;
							luaState.DelayDispose(luaDelegate.func);
							break;
						}
					}
					eventObject.func.Dispose();
				}
			}
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Mirrors set_OnBehaviorStart for the OnBehaviorEnd event, with the same Add and Sub handling
	/// and the same disposal of function references.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnBehaviorEnd(IntPtr L)
	{
		int result;
		try
		{
			BehaviorDesigner.Runtime.Behavior behavior = (BehaviorDesigner.Runtime.Behavior)ToLua.CheckObject(L, 1, typeof(BehaviorDesigner.Runtime.Behavior));
			EventObject eventObject;
			bool flag = LuaDLL.lua_isuserdata(L, 2) != 0;
			if (flag)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'BehaviorDesigner.Runtime.Behavior.OnBehaviorEnd' can only appear on the left hand side of += or -= when used outside of the type 'BehaviorDesigner.Runtime.Behavior'");
				return result;
			}
			bool flag2 = eventObject.op == EventOp.Add;
			if (flag2)
			{
				BehaviorDesigner.Runtime.Behavior.BehaviorHandler behaviorHandler = (BehaviorDesigner.Runtime.Behavior.BehaviorHandler)DelegateFactory.CreateDelegate(typeof(BehaviorDesigner.Runtime.Behavior.BehaviorHandler), eventObject.func);
				behavior.OnBehaviorEnd += behaviorHandler;
			}
			else
			{
				flag2 = (eventObject.op == EventOp.Sub);
				if (flag2)
				{
					BehaviorDesigner.Runtime.Behavior.BehaviorHandler behaviorHandler2 = (BehaviorDesigner.Runtime.Behavior.BehaviorHandler)LuaMisc.GetEventHandler(behavior, typeof(BehaviorDesigner.Runtime.Behavior), "OnBehaviorEnd");
					Delegate[] invocationList = behaviorHandler2.GetInvocationList();
					LuaState luaState = LuaState.Get(L);
					for (int i = 0; i < invocationList.Length; i++)
					{
						behaviorHandler2 = (BehaviorDesigner.Runtime.Behavior.BehaviorHandler)invocationList[i];
						LuaDelegate luaDelegate = behaviorHandler2.Target as LuaDelegate;
						bool flag3 = luaDelegate != null && luaDelegate.func == eventObject.func;
						if (flag3)
						{
							behavior.OnBehaviorEnd -= behaviorHandler2;
							luaState.DelayDispose(luaDelegate.func);
							break;
						}
					}
					eventObject.func.Dispose();
				}
			}
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Builds a BehaviorHandler delegate from Lua. Argument 1 must be a Lua function. With exactly
	/// one argument the delegate calls it directly; with two or more, argument 2 must be a table
	/// that the delegate is created with as self. The delegate is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BehaviorDesigner_Runtime_Behavior_BehaviorHandler(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The function is checked before the count is inspected, so BehaviorHandler() or
			// BehaviorHandler(42) fails here whatever else is passed.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			// The count decides the form. For example, Behavior.BehaviorHandler(f) builds the
			// plain delegate, while Behavior.BehaviorHandler(f, obj) takes the else branch.
			bool flag = num == 1;
			if (flag)
			{
				Delegate o = DelegateFactory.CreateDelegate(typeof(BehaviorDesigner.Runtime.Behavior.BehaviorHandler), func);
				ToLua.Push(L, o);
			}
			else
			{
				// Every count other than 1 lands here, and arguments beyond the second are never
				// read. CheckLuaTable rejects a non-table self such as a string.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate o2 = DelegateFactory.CreateDelegate(typeof(BehaviorDesigner.Runtime.Behavior.BehaviorHandler), func, self);
				ToLua.Push(L, o2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
