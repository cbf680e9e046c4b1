/*
 * Lets Lua scripts write EasyTouch settings and attach or detach Lua functions on EasyTouch's
 * static events; each method is a LuaCSFunction that reads its arguments from the Lua stack.
 * Property setters take the EasyTouch target from stack slot 1 and the value from slot 2, assign
 * it, and return 0 because they push no results. Event setters ignore slot 1 and read an
 * EventObject from slot 2 whose op is Add or Sub and whose func is the Lua function. Add wraps
 * func in a typed delegate through DelegateFactory, while Sub searches the event's invocation list
 * for the delegate wrapping that func. Exceptions go back to Lua through LuaDLL.toluaL_exception
 * instead of escaping into native code.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public partial class EasyTouchWrap
{
	/// <summary>
	/// The attribute marks this static method as a LuaCSFunction callback so native Lua code can
	/// invoke it, and the same attribute precedes every setter below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_doubleTapTime(IntPtr L)
	{
		// Declared outside the try so the catch can tell whether the target was obtained: if obj
		// is still null, the Lua error reads "attempt to index doubleTapTime on a nil value", and
		// otherwise it carries the exception's own message.
		object obj = null;
		try
		{
			// If ToObject yields null, casting null to EasyTouch succeeds and the assignment below
			// throws NullReferenceException, which the catch reports with the nil-value message.
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// luaL_checknumber returns a double that is narrowed to float, so 0.25 arrives exactly
			// while 0.1 becomes the nearest float value.
			float doubleTapTime = (float)LuaDLL.luaL_checknumber(L, 2);
			easyTouch.doubleTapTime = doubleTapTime;
			// The return value is the count of results pushed onto the Lua stack, and a setter
			// pushes none.
			return 0;
		}
		catch (Exception e)
		{
			// Whatever toluaL_exception returns becomes this callback's result, so Lua sees an
			// error instead of a C# exception crossing the native boundary.
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index doubleTapTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enable2FingersGesture(IntPtr L)
	{
		// Same target-tracking pattern as set_doubleTapTime: a null obj at catch time means slot 1
		// gave no object.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// The value is read before anything is written, so a bad second argument fails without
			// changing the target.
			bool enable2FingersGesture = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.enable2FingersGesture = enable2FingersGesture;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index enable2FingersGesture on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enableTwist(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Plain boolean setter: the target is read first, then the value, then a single
			// assignment.
			bool enableTwist = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.enableTwist = enableTwist;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index enableTwist on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enablePinch(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Same shape as set_enableTwist, applied to enablePinch.
			bool enablePinch = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.enablePinch = enablePinch;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index enablePinch on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enable2FingersSwipe(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Same boolean pattern, this time for enable2FingersSwipe.
			bool enable2FingersSwipe = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.enable2FingersSwipe = enable2FingersSwipe;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index enable2FingersSwipe on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_twoFingerPickMethod(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// CheckObject returns object, and the cast unboxes it; a boxed value of any other type
			// makes the cast throw InvalidCastException, which the catch reports with that
			// exception's message.
			EasyTouch.TwoFingerPickMethod twoFingerPickMethod = (EasyTouch.TwoFingerPickMethod)ToLua.CheckObject(L, 2, typeof(EasyTouch.TwoFingerPickMethod));
			easyTouch.twoFingerPickMethod = twoFingerPickMethod;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index twoFingerPickMethod on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_touchCameras(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// The cast requires a List<ECamera>; the setter replaces the whole touchCameras list
			// rather than editing its entries.
			List<ECamera> touchCameras = (List<ECamera>)ToLua.CheckObject(L, 2, typeof(List<ECamera>));
			easyTouch.touchCameras = touchCameras;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index touchCameras on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_autoSelect(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Boolean setter for autoSelect, following the same read-then-assign order.
			bool autoSelect = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.autoSelect = autoSelect;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index autoSelect on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pickableLayers3D(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// ToLayerMask turns slot 2 into a LayerMask, a struct, so the field receives its own
			// copy of the mask value.
			LayerMask pickableLayers3D = ToLua.ToLayerMask(L, 2);
			easyTouch.pickableLayers3D = pickableLayers3D;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index pickableLayers3D on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enable2D(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Plain boolean setter like set_enablePinch.
			bool enable2D = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.enable2D = enable2D;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index enable2D on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pickableLayers2D(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Same LayerMask conversion as set_pickableLayers3D, stored in the 2D layer field.
			LayerMask pickableLayers2D = ToLua.ToLayerMask(L, 2);
			easyTouch.pickableLayers2D = pickableLayers2D;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index pickableLayers2D on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_autoUpdatePickedObject(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Boolean setter for autoUpdatePickedObject.
			bool autoUpdatePickedObject = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.autoUpdatePickedObject = autoUpdatePickedObject;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index autoUpdatePickedObject on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_allowUIDetection(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Boolean setter for allowUIDetection, same checked read as the others.
			bool allowUIDetection = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.allowUIDetection = allowUIDetection;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index allowUIDetection on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enableUIMode(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Boolean setter for enableUIMode.
			bool enableUIMode = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.enableUIMode = enableUIMode;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index enableUIMode on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_autoUpdatePickedUI(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Boolean setter for autoUpdatePickedUI.
			bool autoUpdatePickedUI = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.autoUpdatePickedUI = autoUpdatePickedUI;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index autoUpdatePickedUI on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enabledNGuiMode(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Boolean setter for enabledNGuiMode.
			bool enabledNGuiMode = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.enabledNGuiMode = enabledNGuiMode;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index enabledNGuiMode on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_nGUILayers(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Same LayerMask conversion as set_pickableLayers3D.
			LayerMask nGUILayers = ToLua.ToLayerMask(L, 2);
			easyTouch.nGUILayers = nGUILayers;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index nGUILayers on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_nGUICameras(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// This list holds Camera, unlike the List<ECamera> used by set_touchCameras, so
			// passing the other list type fails the cast.
			List<Camera> nGUICameras = (List<Camera>)ToLua.CheckObject(L, 2, typeof(List<Camera>));
			easyTouch.nGUICameras = nGUICameras;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index nGUICameras on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enableSimulation(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Boolean setter for enableSimulation.
			bool enableSimulation = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.enableSimulation = enableSimulation;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index enableSimulation on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_twistKey(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// KeyCode is an enum, unboxed from CheckObject's result the same way as in
			// set_twoFingerPickMethod.
			KeyCode twistKey = (KeyCode)ToLua.CheckObject(L, 2, typeof(KeyCode));
			easyTouch.twistKey = twistKey;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index twistKey on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_swipeKey(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Same KeyCode unboxing as set_twistKey.
			KeyCode swipeKey = (KeyCode)ToLua.CheckObject(L, 2, typeof(KeyCode));
			easyTouch.swipeKey = swipeKey;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index swipeKey on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showGuiInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Boolean setter for showGuiInspector.
			bool showGuiInspector = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.showGuiInspector = showGuiInspector;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index showGuiInspector on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showSelectInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Boolean setter for showSelectInspector.
			bool showSelectInspector = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.showSelectInspector = showSelectInspector;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index showSelectInspector on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showGestureInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Boolean setter for showGestureInspector.
			bool showGestureInspector = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.showGestureInspector = showGestureInspector;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index showGestureInspector on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showTwoFingerInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Boolean setter for showTwoFingerInspector.
			bool showTwoFingerInspector = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.showTwoFingerInspector = showTwoFingerInspector;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index showTwoFingerInspector on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showSecondFingerInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// Boolean setter for showSecondFingerInspector.
			bool showSecondFingerInspector = LuaDLL.luaL_checkboolean(L, 2);
			easyTouch.showSecondFingerInspector = showSecondFingerInspector;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index showSecondFingerInspector on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_secondFingerTexture(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EasyTouch easyTouch = (EasyTouch)obj;
			// CheckUnityObject is asked for a Texture, and a non-null result of another type makes
			// the cast throw, which the catch reports.
			Texture secondFingerTexture = (Texture)ToLua.CheckUnityObject(L, 2, typeof(Texture));
			easyTouch.secondFingerTexture = secondFingerTexture;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index secondFingerTexture on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_On_Cancel(IntPtr L)
	{
		// result holds either 0 or the error code, so one return serves both the try and catch
		// paths; only the argument-check branch returns directly.
		int result;
		try
		{
			EventObject eventObject;
			// Slot 2 must be userdata carrying an EventObject; any other value, such as a bare
			// function assigned to the event, is rejected with the message below because only
			// adding or removing is allowed.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				eventObject = null;
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_Cancel' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}
			// On_Cancel is static on EasyTouch, so slot 1 is never read and a subscription applies
			// to the type, not to one instance.
			if (eventObject.op == EventOp.Add)
			{
				// DelegateFactory builds a new TouchCancelHandler around the Lua function on every
				// Add, so adding the same function twice subscribes it twice.
				EasyTouch.TouchCancelHandler touchCancelHandler = (EasyTouch.TouchCancelHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchCancelHandler), eventObject.func);
				EasyTouch.On_Cancel += touchCancelHandler;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// The current combined handler is fetched by event name through
				// LuaMisc.GetEventHandler; if that yields null, GetInvocationList throws and the
				// catch reports the error to Lua.
				EasyTouch.TouchCancelHandler touchCancelHandler2 = (EasyTouch.TouchCancelHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_Cancel");
				Delegate[] invocationList = touchCancelHandler2.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				// Only the first entry wrapping the same func is removed before the loop breaks:
				// with f added twice the list is [d1, d2], one removal takes d1 and leaves d2, so
				// f still fires once.
				for (int i = 0; i < invocationList.Length; i++)
				{
					touchCancelHandler2 = (EasyTouch.TouchCancelHandler)invocationList[i];
					// Entries whose Target is not a LuaDelegate, such as handlers added from C#,
					// give null here and are skipped.
					LuaDelegate luaDelegate = touchCancelHandler2.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						EasyTouch.On_Cancel -= touchCancelHandler2;
						// The func held by the removed delegate is given to the LuaState's
						// DelayDispose rather than disposed immediately.
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// The func received with this request is disposed whether or not a match was
				// found.
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception e)
		{
			// A null message leaves the error text to toluaL_exception.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same Add/Sub protocol as set_On_Cancel, bound to the static On_Cancel2Fingers event with
	/// Cancel2FingersHandler delegates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_On_Cancel2Fingers(IntPtr L)
	{
		int result;
		try
		{
			EventObject eventObject;
			// Anything but userdata in slot 2 is rejected, exactly as for On_Cancel.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				eventObject = null;
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_Cancel2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}
			if (eventObject.op == EventOp.Add)
			{
				EasyTouch.Cancel2FingersHandler cancel2FingersHandler = (EasyTouch.Cancel2FingersHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.Cancel2FingersHandler), eventObject.func);
				EasyTouch.On_Cancel2Fingers += cancel2FingersHandler;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				EasyTouch.Cancel2FingersHandler cancel2FingersHandler2 = (EasyTouch.Cancel2FingersHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_Cancel2Fingers");
				Delegate[] invocationList = cancel2FingersHandler2.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					cancel2FingersHandler2 = (EasyTouch.Cancel2FingersHandler)invocationList[i];
					LuaDelegate luaDelegate = cancel2FingersHandler2.Target as LuaDelegate;
					// The match compares the wrapped Lua function, not delegate identity, because
					// the Sub request carries only the Lua function.
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						EasyTouch.On_Cancel2Fingers -= cancel2FingersHandler2;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// As in set_On_Cancel, the caller's func is released after the search.
				eventObject.func.Dispose();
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
	/// Same Add/Sub protocol for the static On_TouchStart event, using TouchStartHandler delegates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_On_TouchStart(IntPtr L)
	{
		int result;
		try
		{
			EventObject eventObject;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				eventObject = null;
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_TouchStart' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}
			if (eventObject.op == EventOp.Add)
			{
				// Each Add creates a fresh delegate, so repeated adds of one function stack up.
				EasyTouch.TouchStartHandler touchStartHandler = (EasyTouch.TouchStartHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchStartHandler), eventObject.func);
				EasyTouch.On_TouchStart += touchStartHandler;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// The handler is read at the moment of the call, so the search sees every
				// subscription made up to now.
				EasyTouch.TouchStartHandler touchStartHandler2 = (EasyTouch.TouchStartHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_TouchStart");
				Delegate[] invocationList = touchStartHandler2.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					touchStartHandler2 = (EasyTouch.TouchStartHandler)invocationList[i];
					LuaDelegate luaDelegate = touchStartHandler2.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						EasyTouch.On_TouchStart -= touchStartHandler2;
						luaState.DelayDispose(luaDelegate.func);
						// The break limits each removal to at most one matching subscription.
						break;
					}
				}
				eventObject.func.Dispose();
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
	/// Same Add/Sub protocol for the static On_TouchDown event, using TouchDownHandler delegates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_On_TouchDown(IntPtr L)
	{
		int result;
		try
		{
			EventObject eventObject;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				eventObject = null;
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_TouchDown' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}
			if (eventObject.op == EventOp.Add)
			{
				EasyTouch.TouchDownHandler touchDownHandler = (EasyTouch.TouchDownHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchDownHandler), eventObject.func);
				EasyTouch.On_TouchDown += touchDownHandler;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// As in set_On_Cancel, a null handler makes GetInvocationList throw into the
				// catch.
				EasyTouch.TouchDownHandler touchDownHandler2 = (EasyTouch.TouchDownHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_TouchDown");
				Delegate[] invocationList = touchDownHandler2.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					touchDownHandler2 = (EasyTouch.TouchDownHandler)invocationList[i];
					LuaDelegate luaDelegate = touchDownHandler2.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						// Removes only the matching wrapper and leaves other subscribers in place.
						EasyTouch.On_TouchDown -= touchDownHandler2;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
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
	/// Same Add/Sub protocol for the static On_TouchUp event, using TouchUpHandler delegates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_On_TouchUp(IntPtr L)
	{
		int result;
		try
		{
			EventObject eventObject;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				eventObject = null;
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_TouchUp' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}
			if (eventObject.op == EventOp.Add)
			{
				EasyTouch.TouchUpHandler touchUpHandler = (EasyTouch.TouchUpHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.TouchUpHandler), eventObject.func);
				EasyTouch.On_TouchUp += touchUpHandler;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// The live combined handler for On_TouchUp is looked up by name before searching
				// it.
				EasyTouch.TouchUpHandler touchUpHandler2 = (EasyTouch.TouchUpHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_TouchUp");
				Delegate[] invocationList = touchUpHandler2.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					touchUpHandler2 = (EasyTouch.TouchUpHandler)invocationList[i];
					LuaDelegate luaDelegate = touchUpHandler2.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						EasyTouch.On_TouchUp -= touchUpHandler2;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// The incoming func is disposed after the search, as in the other event setters.
				eventObject.func.Dispose();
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
	/// Same Add/Sub protocol for the static On_SimpleTap event, using SimpleTapHandler delegates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_On_SimpleTap(IntPtr L)
	{
		int result;
		try
		{
			EventObject eventObject;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				eventObject = null;
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_SimpleTap' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}
			if (eventObject.op == EventOp.Add)
			{
				// The Lua function is wrapped in a new SimpleTapHandler and added to the static
				// event.
				EasyTouch.SimpleTapHandler simpleTapHandler = (EasyTouch.SimpleTapHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.SimpleTapHandler), eventObject.func);
				EasyTouch.On_SimpleTap += simpleTapHandler;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				EasyTouch.SimpleTapHandler simpleTapHandler2 = (EasyTouch.SimpleTapHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_SimpleTap");
				Delegate[] invocationList = simpleTapHandler2.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					simpleTapHandler2 = (EasyTouch.SimpleTapHandler)invocationList[i];
					LuaDelegate luaDelegate = simpleTapHandler2.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						// Only the first matching wrapper is removed, so a function added twice
						// needs two removals.
						EasyTouch.On_SimpleTap -= simpleTapHandler2;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// The func passed with this request is released whether or not a subscriber
				// matched.
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
