// The EasyTouch callbacks that EasyTouchWrap.Register names and the other EasyTouchWrap parts do
// not hold, in the shape of the ToLua-generated ones.
using LuaInterface;
using System;

public partial class EasyTouchWrap
{
	/// <summary>
	/// Lua-callable entry point that reports EasyTouch's static NGUI compatibility flag.
	/// MonoPInvokeCallback marks it as a native callback so the Lua runtime can call it on
	/// ahead-of-time compiled platforms. Like every function here, it reads its arguments from the
	/// Lua stack at L and returns how many values it pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNGUICompatibility(IntPtr L)
	{
		try
		{
			// Raises a Lua error unless the call has no arguments. For example,
			// GetNGUICompatibility(true) fails here before EasyTouch is read.
			ToLua.CheckArgsCount(L, 0);
			bool o = EasyTouch.GetNGUICompatibility();
			LuaDLL.lua_pushboolean(L, o);
			// The single boolean pushed above is the one value Lua receives.
			return 1;
		}
		catch (Exception e)
		{
			// Turns any C# exception thrown above into a Lua error in the calling script, instead
			// of letting it unwind through the native Lua runtime.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch's auto-select flag. It takes exactly one argument and gives nothing
	/// back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnableAutoSelect(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// checkboolean rejects a value that is not a boolean. So nil or 0 raises a Lua error
			// instead of being read as false.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 1);
			EasyTouch.SetEnableAutoSelect(arg0);
			// Zero results, so the Lua call returns nothing.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter matching SetEnableAutoSelect. It takes no arguments and returns one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnableAutoSelect(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool o = EasyTouch.GetEnableAutoSelect();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Turns automatic updating of the picked object on or off. It needs exactly one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAutoUpdatePickedObject(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 1);
			EasyTouch.SetAutoUpdatePickedObject(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads back the flag that SetAutoUpdatePickedObject writes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAutoUpdatePickedObject(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool o = EasyTouch.GetAutoUpdatePickedObject();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Sets the layers EasyTouch uses for 3D picking. Slot 1 is read through ToLua's LayerMask
	/// helper, the counterpart of the PushLayerMask used by Get3DPickableLayer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Set3DPickableLayer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.LayerMask arg0 = ToLua.ToLayerMask(L, 1);
			EasyTouch.Set3DPickableLayer(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the 3D pickable layers as a single LayerMask value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get3DPickableLayer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			UnityEngine.LayerMask o = EasyTouch.Get3DPickableLayer();
			ToLua.PushLayerMask(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Registers a camera with EasyTouch. It takes exactly two arguments in this order: a Camera,
	/// then a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddCamera(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// CheckUnityObject raises a Lua error when slot 1 holds an object of another type. The
			// cast then only narrows the type it returns.
			UnityEngine.Camera arg0 = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Camera));
			// The second argument follows the same strict boolean rule as the other setters.
			bool arg1 = LuaDLL.luaL_checkboolean(L, 2);
			EasyTouch.AddCamera(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Counterpart of AddCamera. It takes only the Camera to remove.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveCamera(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Camera arg0 = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Camera));
			EasyTouch.RemoveCamera(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Looks up a registered camera by index.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCamera(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Lua numbers arrive as doubles, and the int cast truncates toward zero. So 1.9 asks
			// for index 1, and -0.5 asks for index 0.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			UnityEngine.Camera o = EasyTouch.GetCamera(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Switches 2D collider support in EasyTouch. It needs exactly one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnable2DCollider(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 1);
			EasyTouch.SetEnable2DCollider(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads back the flag set by SetEnable2DCollider.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnable2DCollider(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool o = EasyTouch.GetEnable2DCollider();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same pattern as Set3DPickableLayer, but for the 2D pickable layers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Set2DPickableLayer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.LayerMask arg0 = ToLua.ToLayerMask(L, 1);
			EasyTouch.Set2DPickableLayer(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the 2D pickable layers through the LayerMask push helper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get2DPickableLayer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			UnityEngine.LayerMask o = EasyTouch.Get2DPickableLayer();
			ToLua.PushLayerMask(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Sets the gesture priority. The enum value must come from Lua as a GesturePriority object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGesturePriority(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error if slot 1 holds another type. The cast then unboxes
			// the enum value.
			EasyTouch.GesturePriority arg0 = (EasyTouch.GesturePriority)ToLua.CheckObject(L, 1, typeof(EasyTouch.GesturePriority));
			EasyTouch.SetGesturePriority(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the current gesture priority as one enum value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGesturePriority(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			EasyTouch.GesturePriority o = EasyTouch.GetGesturePriority();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Sets EasyTouch's stationary tolerance. It takes exactly one number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStationaryTolerance(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The Lua double is narrowed to float. Setting 0.1 and reading it back through
			// GetStationaryTolerance gives about 0.100000001490116, because the float is widened
			// again when pushed.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 1);
			EasyTouch.SetStationaryTolerance(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the stationary tolerance, widened from float to a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStationaryTolerance(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			float o = EasyTouch.GetStationaryTolerance();
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Sets the long tap time from one Lua number. The value is narrowed to float as in
	/// SetStationaryTolerance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLongTapTime(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 1);
			EasyTouch.SetLongTapTime(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads the long tap time through EasyTouch.GetlongTapTime. It takes no arguments and returns
	/// one number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetlongTapTime(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			float o = EasyTouch.GetlongTapTime();
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Sets the double tap time. Exactly one number is required.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDoubleTapTime(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 1);
			EasyTouch.SetDoubleTapTime(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads back the value written by SetDoubleTapTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDoubleTapTime(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			float o = EasyTouch.GetDoubleTapTime();
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Sets the swipe tolerance from one Lua number, narrowed to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSwipeTolerance(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 1);
			EasyTouch.SetSwipeTolerance(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the swipe tolerance as one Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSwipeTolerance(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			float o = EasyTouch.GetSwipeTolerance();
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Turns two-finger gestures on or off. Exactly one boolean is required.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnable2FingersGesture(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 1);
			EasyTouch.SetEnable2FingersGesture(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reports whether two-finger gestures are enabled.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnable2FingersGesture(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool o = EasyTouch.GetEnable2FingersGesture();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Sets how two-finger gestures pick their object. The argument must be a TwoFingerPickMethod
	/// enum value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTwoFingerPickMethod(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// As with GesturePriority, a value of another type in slot 1 raises a Lua error before
			// the cast unboxes it.
			EasyTouch.TwoFingerPickMethod arg0 = (EasyTouch.TwoFingerPickMethod)ToLua.CheckObject(L, 1, typeof(EasyTouch.TwoFingerPickMethod));
			EasyTouch.SetTwoFingerPickMethod(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the current two-finger pick method as one enum value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTwoFingerPickMethod(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			EasyTouch.TwoFingerPickMethod o = EasyTouch.GetTwoFingerPickMethod();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Turns pinch detection on or off. Exactly one boolean is required.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnablePinch(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 1);
			EasyTouch.SetEnablePinch(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reports whether pinch detection is on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnablePinch(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool o = EasyTouch.GetEnablePinch();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Sets the minimum pinch length from one Lua number, narrowed to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMinPinchLength(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 1);
			EasyTouch.SetMinPinchLength(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the minimum pinch length as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMinPinchLength(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			float o = EasyTouch.GetMinPinchLength();
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Turns twist detection on or off. Exactly one boolean is required.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnableTwist(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 1);
			EasyTouch.SetEnableTwist(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reports whether twist detection is on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnableTwist(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool o = EasyTouch.GetEnableTwist();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Sets the minimum twist angle. The double from Lua is narrowed to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMinTwistAngle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 1);
			EasyTouch.SetMinTwistAngle(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the minimum twist angle as one Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMinTwistAngle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			float o = EasyTouch.GetMinTwistAngle();
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads EasyTouch's second-finger simulation flag under the name GetSecondeFingerSimulation,
	/// while its setter below is SetSecondFingerSimulation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSecondeFingerSimulation(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool o = EasyTouch.GetSecondeFingerSimulation();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter paired with GetSecondeFingerSimulation. Exactly one boolean is required.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSecondFingerSimulation(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 1);
			EasyTouch.SetSecondFingerSimulation(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Equality test for two EasyTouch values, used when Lua compares them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject gives null for nil, so comparing an object with nil reaches the comparison.
			// A value that is not a UnityEngine.Object fails the cast and becomes a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Both operands are typed as UnityEngine.Object, so Unity's overloaded == is used. A
			// destroyed object therefore compares equal to nil.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the static EasyTouch instance. There is no argument check, so whatever Lua passed is
	/// ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_instance(IntPtr L)
	{
		try
		{
			ToLua.Push(L, EasyTouch.instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Field getter for enable, read from the instance in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable(IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil receiver apart from other failures.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// With a nil receiver this cast still succeeds on null, and the field read below
			// throws. A receiver of another type fails right here instead.
			EasyTouch obj = (EasyTouch)o;
			bool ret = obj.enable;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A nil receiver produces the message "attempt to index enable on a nil value". Any
			// other failure keeps the C# exception's own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enable on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for the instance's enableRemote flag. It follows the same nil-receiver handling as
	/// get_enable.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enableRemote(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			bool ret = obj.enableRemote;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// The message names enableRemote only when slot 1 was nil.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enableRemote on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the instance's gesturePriority field as an enum object, not as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gesturePriority(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			EasyTouch.GesturePriority ret = obj.gesturePriority;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gesturePriority on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the StationaryTolerance member of the instance in slot 1, as distinct from the static
	/// GetStationaryTolerance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StationaryTolerance(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			float ret = obj.StationaryTolerance;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index StationaryTolerance on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance field getter for longTapTime. The float is widened to a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_longTapTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			float ret = obj.longTapTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index longTapTime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance field getter for swipeTolerance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_swipeTolerance(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			float ret = obj.swipeTolerance;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipeTolerance on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance field getter for minPinchLength.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_minPinchLength(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			float ret = obj.minPinchLength;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index minPinchLength on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance field getter for minTwistAngle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_minTwistAngle(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			float ret = obj.minTwistAngle;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index minTwistAngle on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the instance's doubleTapDetection enum value. None of the static functions shown here
	/// set this value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_doubleTapDetection(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			EasyTouch.DoubleTapDetection ret = obj.doubleTapDetection;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index doubleTapDetection on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance field getter for doubleTapTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_doubleTapTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			float ret = obj.doubleTapTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index doubleTapTime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance field getter for the enable2FingersGesture flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable2FingersGesture(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			bool ret = obj.enable2FingersGesture;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enable2FingersGesture on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance field getter for the enableTwist flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enableTwist(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			bool ret = obj.enableTwist;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enableTwist on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance field getter for the enablePinch flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enablePinch(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			bool ret = obj.enablePinch;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enablePinch on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance field getter for enable2FingersSwipe. None of the static functions shown here set
	/// this flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable2FingersSwipe(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			bool ret = obj.enable2FingersSwipe;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enable2FingersSwipe on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the instance's twoFingerPickMethod enum value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_twoFingerPickMethod(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			EasyTouch.TwoFingerPickMethod ret = obj.twoFingerPickMethod;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index twoFingerPickMethod on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the instance's list of touch cameras, the list that AddCamera and RemoveCamera work
	/// on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_touchCameras(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			System.Collections.Generic.List<ECamera> ret = obj.touchCameras;
			// PushObject pushes the List<ECamera> as a general object instead of converting it
			// into a Lua table.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index touchCameras on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles Lua's += and -= on the static On_EasyTouchIsReady event. Slot 1 is not read; slot 2
	/// carries the operation and the function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_EasyTouchIsReady(IntPtr L)
	{
		try
		{
			EventObject arg0 = null;

			// Slot 2 must be the userdata that the Lua-side + or - on the event produces. Anything
			// else, such as a bare function assigned directly, goes to the error below.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				arg0 = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_EasyTouchIsReady' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			// Each add wraps the function in a new delegate. Adding the same function twice
			// therefore subscribes it twice.
			if (arg0.op == EventOp.Add)
			{
				EasyTouch.EasyTouchIsReadyHandler ev = (EasyTouch.EasyTouchIsReadyHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.EasyTouchIsReadyHandler), arg0.func);
				EasyTouch.On_EasyTouchIsReady += ev;
			}
			else if (arg0.op == EventOp.Sub)
			{
				// Reads the event's current combined delegate. The target is null because the
				// event is static.
				EasyTouch.EasyTouchIsReadyHandler ev = (EasyTouch.EasyTouchIsReadyHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_EasyTouchIsReady");
				// Each subscriber is checked in turn. Handlers added from C# have no LuaDelegate
				// target, so they are skipped and stay subscribed.
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.EasyTouchIsReadyHandler)ds[i];
					LuaDelegate ld = ev.Target as LuaDelegate;

					// Matches on the wrapped LuaFunction, and the break means one removal undoes
					// one add. After two adds of f, one removal leaves one f subscribed.
					if (ld != null && ld.func == arg0.func)
					{
						EasyTouch.On_EasyTouchIsReady -= ev;
						// The matched delegate's function reference is queued on the state for
						// later disposal instead of being freed at once.
						state.DelayDispose(ld.func);
						break;
					}
				}

				// The function reference that arrived in the EventObject is released whether or
				// not a match was found.
				arg0.func.Dispose();
			}

			// This works as an assignment, so nothing is returned to Lua. An op that is neither
			// Add nor Sub falls through to here and changes nothing.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same add/remove handling as set_On_EasyTouchIsReady, applied to the static On_OverUIElement
	/// event.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_OverUIElement(IntPtr L)
	{
		try
		{
			EventObject arg0 = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				arg0 = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				// Plain assignment to the event is refused, and the script gets this message as a
				// Lua error.
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_OverUIElement' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (arg0.op == EventOp.Add)
			{
				// A new wrapper delegate per add, so duplicates stack up just as for
				// On_EasyTouchIsReady.
				EasyTouch.OverUIElementHandler ev = (EasyTouch.OverUIElementHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.OverUIElementHandler), arg0.func);
				EasyTouch.On_OverUIElement += ev;
			}
			else if (arg0.op == EventOp.Sub)
			{
				EasyTouch.OverUIElementHandler ev = (EasyTouch.OverUIElementHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_OverUIElement");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.OverUIElementHandler)ds[i];
					LuaDelegate ld = ev.Target as LuaDelegate;

					// Removes only the first subscriber built from the same Lua function.
					if (ld != null && ld.func == arg0.func)
					{
						EasyTouch.On_OverUIElement -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				// Releases the incoming function reference even when nothing was removed.
				arg0.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Add/remove handling for the static On_UIElementTouchUp event, the same as for the two events
	/// above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_UIElementTouchUp(IntPtr L)
	{
		try
		{
			EventObject arg0 = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				arg0 = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_UIElementTouchUp' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (arg0.op == EventOp.Add)
			{
				EasyTouch.UIElementTouchUpHandler ev = (EasyTouch.UIElementTouchUpHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.UIElementTouchUpHandler), arg0.func);
				// Subscribes a fresh wrapper, so the same function can be registered more than
				// once.
				EasyTouch.On_UIElementTouchUp += ev;
			}
			else if (arg0.op == EventOp.Sub)
			{
				EasyTouch.UIElementTouchUpHandler ev = (EasyTouch.UIElementTouchUpHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_UIElementTouchUp");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.UIElementTouchUpHandler)ds[i];
					// Subscribers that are not LuaDelegate wrappers give a null ld and are never
					// matched.
					LuaDelegate ld = ev.Target as LuaDelegate;

					if (ld != null && ld.func == arg0.func)
					{
						EasyTouch.On_UIElementTouchUp -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				// The EventObject's function reference is released after the search.
				arg0.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lua-side constructor for a UIElementTouchUpHandler delegate. It is called with a function
	/// alone, or with a function plus a table passed to DelegateFactory as self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_UIElementTouchUpHandler(IntPtr L)
	{
		try
		{
			// The stack top equals the number of arguments. With none, CheckLuaFunction below
			// raises a Lua error because slot 1 is empty.
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			// With exactly one argument, the delegate wraps the function alone.
			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.UIElementTouchUpHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				// With two or more arguments, slot 2 must be a table, and any arguments after it
				// are ignored. For example, passing a function and a number raises a Lua error
				// here.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.UIElementTouchUpHandler), func, self);
				ToLua.Push(L, arg1);
			}
			// The new delegate is the single result.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Constructor for OverUIElementHandler. It follows the same one-or-two argument rule as
	/// EasyTouch_UIElementTouchUpHandler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_OverUIElementHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.OverUIElementHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				// The self table is bound into the delegate together with the function.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.OverUIElementHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Constructor for EasyTouchIsReadyHandler. It takes a function, optionally followed by a self
	/// table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_EasyTouchIsReadyHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.EasyTouchIsReadyHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.EasyTouchIsReadyHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a SwipeEnd2FingersHandler from a Lua function, optionally with a self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_SwipeEnd2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.SwipeEnd2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.SwipeEnd2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a Swipe2FingersHandler. Slot 1 must be a function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_Swipe2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.Swipe2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.Swipe2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a SwipeStart2FingersHandler. A second argument that is not a table raises a Lua
	/// error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_SwipeStart2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.SwipeStart2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.SwipeStart2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a DragEnd2FingersHandler from a function, with an optional self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_DragEnd2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.DragEnd2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.DragEnd2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a Drag2FingersHandler. The argument count alone decides whether a self table is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_Drag2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.Drag2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.Drag2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a DragStart2FingersHandler from a Lua function, optionally with a self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_DragStart2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.DragStart2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.DragStart2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a PinchEndHandler, using the same argument rule as the other delegate constructors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_PinchEndHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.PinchEndHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.PinchEndHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a PinchOutHandler. With one argument no self is bound.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_PinchOutHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.PinchOutHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.PinchOutHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a PinchInHandler from a function, with an optional self table in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_PinchInHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.PinchInHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.PinchInHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a PinchHandler. Slot 1 must hold a function, or a Lua error is raised.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_PinchHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.PinchHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.PinchHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a TwistEndHandler, with an optional self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_TwistEndHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TwistEndHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TwistEndHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a TwistHandler from a Lua function, optionally with a self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_TwistHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TwistHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TwistHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a LongTapEnd2FingersHandler. Extra arguments beyond slot 2 are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_LongTapEnd2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTapEnd2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTapEnd2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a LongTap2FingersHandler from a function, with an optional self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_LongTap2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTap2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTap2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a LongTapStart2FingersHandler, using the same one-or-two argument rule.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_LongTapStart2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTapStart2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTapStart2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a DoubleTap2FingersHandler from a Lua function, optionally with a self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_DoubleTap2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.DoubleTap2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.DoubleTap2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a SimpleTap2FingersHandler. With two arguments the table is bound as self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_SimpleTap2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.SimpleTap2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.SimpleTap2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a TouchUp2FingersHandler from a function, with an optional self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_TouchUp2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchUp2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchUp2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a TouchDown2FingersHandler, using the same argument handling as the constructors
	/// above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_TouchDown2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchDown2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchDown2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a TouchStart2FingersHandler. Slot 1 must be a function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_TouchStart2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchStart2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchStart2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a SwipeEndHandler from a Lua function, optionally with a self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_SwipeEndHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.SwipeEndHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.SwipeEndHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a SwipeHandler. A second argument must be a table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_SwipeHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.SwipeHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.SwipeHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a SwipeStartHandler from a function, with an optional self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_SwipeStartHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.SwipeStartHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.SwipeStartHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a DragEndHandler, using the same one-or-two argument rule.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_DragEndHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.DragEndHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.DragEndHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a DragHandler from a Lua function, optionally with a self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_DragHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.DragHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.DragHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a DragStartHandler. Only slots 1 and 2 are read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_DragStartHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.DragStartHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.DragStartHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a LongTapEndHandler from a function, with an optional self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_LongTapEndHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTapEndHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTapEndHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a LongTapHandler. A single argument gives a delegate with no self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_LongTapHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTapHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTapHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a LongTapStartHandler from a Lua function, optionally with a self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_LongTapStartHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTapStartHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTapStartHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a DoubleTapHandler, using the same argument rule as the other constructors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_DoubleTapHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.DoubleTapHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.DoubleTapHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a SimpleTapHandler from a function, with an optional self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_SimpleTapHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.SimpleTapHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.SimpleTapHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a TouchUpHandler. Slot 2, when present, must be a table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_TouchUpHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchUpHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchUpHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a TouchDownHandler from a Lua function, optionally with a self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_TouchDownHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchDownHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchDownHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a TouchStartHandler, with an optional self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_TouchStartHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchStartHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchStartHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a Cancel2FingersHandler from a function, with an optional self table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_Cancel2FingersHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.Cancel2FingersHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.Cancel2FingersHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a TouchCancelHandler. As with every constructor here, any failure is turned into a
	/// Lua error by the catch below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EasyTouch_TouchCancelHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchCancelHandler), func);
				ToLua.Push(L, arg1);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg1 = DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchCancelHandler), func, self);
				ToLua.Push(L, arg1);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
