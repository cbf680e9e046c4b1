/*
 * Bridges EasyTouch members to Lua through static callbacks that each take the Lua state and
 * return how many values they left on the Lua stack. Instance getters read the receiver at stack
 * index 1, push one member with the push routine that matches its type, and return 1. Setters read
 * the receiver at index 1 and a checked value at index 2, store the value, and return 0. Every
 * instance accessor declares its receiver local before the try block so the catch can tell a nil
 * receiver apart from other failures. Event getters ignore the stack and push a new EventObject
 * named after the event, and set_instance writes the static instance field.
 */
using System;
using LuaInterface;

public partial class EasyTouchWrap
{
	/// <summary>
	/// The attribute marks the method as a LuaCSFunction callback that native code can invoke; the
	/// returned int is the count of results pushed, so 1 here means Lua receives exactly the
	/// autoSelect value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_autoSelect(IntPtr L)
	{
		// Declared outside the try so the catch block can still inspect it; it stays null if
		// reading index 1 throws or yields no object.
		object o = null;

		try
		{
			// Stack index 1 is the receiver, the object on the left of the dot or colon in Lua.
			o = ToLua.ToObject(L, 1);
			// A null receiver passes this cast and fails only on the member read below; a non-null
			// object of another type throws InvalidCastException here instead.
			EasyTouch obj = (EasyTouch)o;
			// Reading a member through a null obj throws NullReferenceException, which lands in
			// the catch with o still null.
			System.Boolean ret = obj.autoSelect;
			LuaDLL.lua_pushboolean(L, ret);
			// Returning 1 tells Lua that one value, the boolean just pushed, is the result.
			return 1;
		}
		catch (Exception e)
		{
			// Worked case: Lua reads autoSelect on nil, o is null, the member read throws, and the
			// message becomes "attempt to index autoSelect on a nil value" rather than the .NET
			// text; any other failure, such as a bad cast, keeps e.Message. The exception goes to
			// the tolua error routine, and its return value is passed back as the callback result.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoSelect on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pickableLayers3D(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// LayerMask is a struct, so it is read by value and needs the dedicated PushLayerMask
			// routine below rather than the boolean push.
			UnityEngine.LayerMask ret = obj.pickableLayers3D;
			ToLua.PushLayerMask(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index pickableLayers3D on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// MonoPInvokeCallbackAttribute and MonoPInvokeCallback name the same attribute, because C#
	/// lets the Attribute suffix be omitted; the two spellings in this file mean the same thing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_enable2D(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Same pattern as get_autoSelect: a boolean member, a boolean push, and one result.
			System.Boolean ret = obj.enable2D;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enable2D on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_pickableLayers2D(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Read and pushed like pickableLayers3D, as a LayerMask.
			UnityEngine.LayerMask ret = obj.pickableLayers2D;
			ToLua.PushLayerMask(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index pickableLayers2D on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_autoUpdatePickedObject(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Boolean member, pushed as a Lua boolean.
			System.Boolean ret = obj.autoUpdatePickedObject;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoUpdatePickedObject on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_allowUIDetection(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Boolean member; the nil-receiver message names allowUIDetection.
			System.Boolean ret = obj.allowUIDetection;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index allowUIDetection on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_enableUIMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Boolean member read straight off the receiver.
			System.Boolean ret = obj.enableUIMode;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enableUIMode on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_autoUpdatePickedUI(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Boolean member; failure handling matches the other getters.
			System.Boolean ret = obj.autoUpdatePickedUI;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoUpdatePickedUI on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_enabledNGuiMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Boolean member pushed with lua_pushboolean.
			System.Boolean ret = obj.enabledNGuiMode;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enabledNGuiMode on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_nGUILayers(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Another LayerMask member, pushed with PushLayerMask like the pickable layers.
			UnityEngine.LayerMask ret = obj.nGUILayers;
			ToLua.PushLayerMask(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nGUILayers on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_nGUICameras(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// A List of Camera is neither a primitive nor a Unity object, so it goes through the
			// general PushObject routine.
			System.Collections.Generic.List<UnityEngine.Camera> ret = obj.nGUICameras;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nGUICameras on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_enableSimulation(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Boolean member, same shape as the other flag getters.
			System.Boolean ret = obj.enableSimulation;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enableSimulation on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_twistKey(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// KeyCode is an enum.
			UnityEngine.KeyCode ret = obj.twistKey;
			// Boxing to System.Enum makes the compiler pick the Push overload for enums instead of
			// treating the key as a plain integer.
			ToLua.Push(L, (System.Enum)ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index twistKey on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_swipeKey(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Pushed the same way as twistKey, boxed to System.Enum.
			UnityEngine.KeyCode ret = obj.swipeKey;
			ToLua.Push(L, (System.Enum)ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipeKey on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_showGuiInspector(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Boolean member; the getters for the inspector flags below follow this same pattern.
			System.Boolean ret = obj.showGuiInspector;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index showGuiInspector on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_showSelectInspector(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Boolean member read from the receiver.
			System.Boolean ret = obj.showSelectInspector;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index showSelectInspector on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_showGestureInspector(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Boolean member pushed as a Lua boolean.
			System.Boolean ret = obj.showGestureInspector;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index showGestureInspector on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_showTwoFingerInspector(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Boolean member; the nil-receiver message names showTwoFingerInspector.
			System.Boolean ret = obj.showTwoFingerInspector;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index showTwoFingerInspector on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_showSecondFingerInspector(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Boolean member; same handling as the other inspector flags.
			System.Boolean ret = obj.showSecondFingerInspector;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index showSecondFingerInspector on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_secondFingerTexture(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Texture is a Unity object type, and the typed local steers the call below to the
			// matching Push overload.
			UnityEngine.Texture ret = obj.secondFingerTexture;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index secondFingerTexture on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Cancel(IntPtr L)
	{
		// Event getters read no receiver and have no try block, so they cannot hit the
		// nil-receiver path. Each call builds a new EventObject that carries the qualified event
		// name, so two reads give two separate objects with the same name.
		ToLua.Push(L, new EventObject("EasyTouch.On_Cancel"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Cancel2Fingers(IntPtr L)
	{
		// Same as On_Cancel; only the event name string differs.
		ToLua.Push(L, new EventObject("EasyTouch.On_Cancel2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_TouchStart(IntPtr L)
	{
		// The string must match the EasyTouch event it names, in the form "EasyTouch.<event>".
		ToLua.Push(L, new EventObject("EasyTouch.On_TouchStart"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_TouchDown(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_TouchDown"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_TouchUp(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_TouchUp"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_SimpleTap(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_SimpleTap"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_DoubleTap(IntPtr L)
	{
		// One result, the new EventObject, is left on the stack.
		ToLua.Push(L, new EventObject("EasyTouch.On_DoubleTap"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_LongTapStart(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_LongTapStart"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_LongTap(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_LongTap"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_LongTapEnd(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_LongTapEnd"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_DragStart(IntPtr L)
	{
		// Drag events get their own names: On_DragStart, On_Drag and On_DragEnd.
		ToLua.Push(L, new EventObject("EasyTouch.On_DragStart"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Drag(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_Drag"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_DragEnd(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_DragEnd"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_SwipeStart(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_SwipeStart"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Swipe(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_Swipe"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_SwipeEnd(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_SwipeEnd"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_TouchStart2Fingers(IntPtr L)
	{
		// The two-finger variants use the same pattern with the 2Fingers suffix in the name.
		ToLua.Push(L, new EventObject("EasyTouch.On_TouchStart2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_TouchDown2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_TouchDown2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_TouchUp2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_TouchUp2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_SimpleTap2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_SimpleTap2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_DoubleTap2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_DoubleTap2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_LongTapStart2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_LongTapStart2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_LongTap2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_LongTap2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_LongTapEnd2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_LongTapEnd2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Twist(IntPtr L)
	{
		// Twist, pinch and swipe events below follow the same pattern.
		ToLua.Push(L, new EventObject("EasyTouch.On_Twist"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_TwistEnd(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_TwistEnd"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Pinch(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_Pinch"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_PinchIn(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_PinchIn"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_PinchOut(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_PinchOut"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_PinchEnd(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_PinchEnd"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_DragStart2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_DragStart2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Drag2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_Drag2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_DragEnd2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_DragEnd2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_SwipeStart2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_SwipeStart2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Swipe2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_Swipe2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_SwipeEnd2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_SwipeEnd2Fingers"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_EasyTouchIsReady(IntPtr L)
	{
		// Same pattern as the other event getters; the name string is the only input.
		ToLua.Push(L, new EventObject("EasyTouch.On_EasyTouchIsReady"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_OverUIElement(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_OverUIElement"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_UIElementTouchUp(IntPtr L)
	{
		ToLua.Push(L, new EventObject("EasyTouch.On_UIElementTouchUp"));
		// Last of the event getters; like the others it returns 1 after one push.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_instance(IntPtr L)
	{
		try
		{
			// For a static field the assigned value sits at stack index 2. CheckUnityObject checks
			// it against the EasyTouch type before the cast, so a value of the wrong type fails
			// here instead of being stored.
			EasyTouch arg0 = (EasyTouch)ToLua.CheckUnityObject(L, 2, typeof(EasyTouch));
			// Writes the static field, so the change is seen by every caller that reads
			// EasyTouch.instance.
			EasyTouch.instance = arg0;
			// Setters return 0 because assignment leaves no results on the Lua stack.
			return 0;
		}
		catch (Exception e)
		{
			// There is no receiver here, so no nil-receiver message is built and null is passed in
			// its place.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enable(IntPtr L)
	{
		object o = null;

		try
		{
			// Instance setters use the same receiver handling as the getters: index 1 is the
			// object and index 2 is the new value.
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// The value check runs before the field write. With a nil receiver and a non-boolean
			// value, the value check fails first, and the nil-receiver message appears only once
			// the value passes.
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// A null obj throws here, and the catch then uses the "attempt to index enable"
			// message.
			obj.enable = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enable on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enableRemote(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Same order as set_enable: check the boolean, then assign it.
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.enableRemote = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enableRemote on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gesturePriority(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// CheckObject checks the value at index 2 against the GesturePriority type, and the
			// cast then unboxes it to that nested type.
			EasyTouch.GesturePriority arg0 = (EasyTouch.GesturePriority)ToLua.CheckObject(L, 2, typeof(EasyTouch.GesturePriority));
			obj.gesturePriority = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gesturePriority on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_StationaryTolerance(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// luaL_checknumber yields a double, and the cast narrows it to float. For example, 1.5
			// stays exactly 1.5f, 0.1 becomes the nearest float, and anything above float range,
			// such as 1e39, becomes Infinity.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.StationaryTolerance = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index StationaryTolerance on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_longTapTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Same double-to-float narrowing as StationaryTolerance; no range check is made on the
			// time value.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.longTapTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index longTapTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_swipeTolerance(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Narrowed to float the same way; the value is stored as given, with no check on its
			// sign or size.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.swipeTolerance = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipeTolerance on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_minPinchLength(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Same checked number and float cast as the other tolerance setters.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.minPinchLength = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index minPinchLength on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_minTwistAngle(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Same float conversion; the value is stored without any range check.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.minTwistAngle = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index minTwistAngle on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_doubleTapDetection(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EasyTouch obj = (EasyTouch)o;
			// Uses the same CheckObject and unboxing pattern as gesturePriority, with the nested
			// DoubleTapDetection type.
			EasyTouch.DoubleTapDetection arg0 = (EasyTouch.DoubleTapDetection)ToLua.CheckObject(L, 2, typeof(EasyTouch.DoubleTapDetection));
			obj.doubleTapDetection = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// Follows the shared nil-receiver rule; any other error keeps its own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index doubleTapDetection on a nil value" : e.Message);
		}
	}
}
