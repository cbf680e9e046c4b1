public partial class EasyTouchWrap {
	/// <summary>
	/// Builds the Lua class table for EasyTouch in one pass. Every RegFunction and RegVar call has
	/// to sit between BeginClass and EndClass, because each one adds an entry to the class that
	/// BeginClass opened. The first string of each call is the only name Lua scripts see, and
	/// scripts must use it exactly as written, including its spelling. Changing a string changes
	/// the script API even when the C# callback stays the same.
	/// </summary>
	public static void Register(LuaInterface.LuaState L) {
		// Names MonoBehaviour as the base type. Members that Lua cannot find on the EasyTouch
		// table are then looked up through the base class's table.
		L.BeginClass(typeof(EasyTouch), typeof(UnityEngine.MonoBehaviour), null);
        // The wrappers shown below call static EasyTouch methods with no receiver. Lua calls them
        // on the class table with only the listed arguments, and no instance comes first.
        L.RegFunction("IsFingerOverUIElement", IsFingerOverUIElement);
        L.RegFunction("GetCurrentPickedUIElement", GetCurrentPickedUIElement);
		L.RegFunction("GetCurrentPickedObject", GetCurrentPickedObject);
		L.RegFunction("GetTouchCount", GetTouchCount);
		L.RegFunction("ResetTouch", ResetTouch);
		L.RegFunction("SetEnabled", SetEnabled);
		L.RegFunction("GetEnabled", GetEnabled);
		// The Lua strings here and the C# method names are spelled differently from one another.
		// Lua callers must use the registered strings as they stand.
		L.RegFunction("SetUICompatibily", SetUICompatibily);
		L.RegFunction("GetUIComptability", GetUIComptability);
		L.RegFunction("SetAutoUpdateUI", SetAutoUpdateUI);
		L.RegFunction("GetAutoUpdateUI", GetAutoUpdateUI);
        L.RegFunction("SetNGUICompatibility", SetNGUICompatibility);
        L.RegFunction("GetNGUICompatibility", GetNGUICompatibility);
        L.RegFunction("SetEnableAutoSelect", SetEnableAutoSelect);
        L.RegFunction("GetEnableAutoSelect", GetEnableAutoSelect);
        L.RegFunction("SetAutoUpdatePickedObject", SetAutoUpdatePickedObject);
        L.RegFunction("GetAutoUpdatePickedObject", GetAutoUpdatePickedObject);
        L.RegFunction("Set3DPickableLayer", Set3DPickableLayer);
        L.RegFunction("Get3DPickableLayer", Get3DPickableLayer);
        // Only the registration is visible for the camera entries. Their argument checks live in
        // the callbacks named on each line.
        L.RegFunction("AddCamera", AddCamera);
        L.RegFunction("RemoveCamera", RemoveCamera);
        L.RegFunction("GetCamera", GetCamera);
        L.RegFunction("SetEnable2DCollider", SetEnable2DCollider);
        L.RegFunction("GetEnable2DCollider", GetEnable2DCollider);
        L.RegFunction("Set2DPickableLayer", Set2DPickableLayer);
        L.RegFunction("Get2DPickableLayer", Get2DPickableLayer);
        L.RegFunction("SetGesturePriority", SetGesturePriority);
        L.RegFunction("GetGesturePriority", GetGesturePriority);
        L.RegFunction("SetStationaryTolerance", SetStationaryTolerance);
        L.RegFunction("GetStationaryTolerance", GetStationaryTolerance);
        L.RegFunction("SetLongTapTime", SetLongTapTime);
        // The Lua name begins with a lowercase "l" after "Get", so a script calling
        // "GetLongTapTime" would not find this entry.
        L.RegFunction("GetlongTapTime", GetlongTapTime);
        L.RegFunction("SetDoubleTapTime", SetDoubleTapTime);
        L.RegFunction("GetDoubleTapTime", GetDoubleTapTime);
        L.RegFunction("SetSwipeTolerance", SetSwipeTolerance);
        L.RegFunction("GetSwipeTolerance", GetSwipeTolerance);
        L.RegFunction("SetEnable2FingersGesture", SetEnable2FingersGesture);
        L.RegFunction("GetEnable2FingersGesture", GetEnable2FingersGesture);
        L.RegFunction("SetTwoFingerPickMethod", SetTwoFingerPickMethod);
        L.RegFunction("GetTwoFingerPickMethod", GetTwoFingerPickMethod);
        L.RegFunction("SetEnablePinch", SetEnablePinch);
        L.RegFunction("GetEnablePinch", GetEnablePinch);
        L.RegFunction("SetMinPinchLength", SetMinPinchLength);
        L.RegFunction("GetMinPinchLength", GetMinPinchLength);
        L.RegFunction("SetEnableTwist", SetEnableTwist);
        L.RegFunction("GetEnableTwist", GetEnableTwist);
        L.RegFunction("SetMinTwistAngle", SetMinTwistAngle);
        L.RegFunction("GetMinTwistAngle", GetMinTwistAngle);
        // The getter and setter for finger simulation are registered under differently spelled
        // names. Scripts must match each one separately.
        L.RegFunction("GetSecondeFingerSimulation", GetSecondeFingerSimulation);
        L.RegFunction("SetSecondFingerSimulation", SetSecondFingerSimulation);
        // "__eq" and "__tostring" are Lua metamethod keys. With them, == between wrapped EasyTouch
        // values goes through op_Equality, and tostring() goes through ToLua.op_ToString instead
        // of printing a raw userdata address.
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        // RegVar pairs a getter with a setter. Reading the name in Lua calls the get_ callback,
        // and assigning to it calls the set_ callback, so these behave like fields from the script
        // side.
        L.RegVar("instance", get_instance, set_instance);
		L.RegVar("enable", get_enable, set_enable);
		L.RegVar("enableRemote", get_enableRemote, set_enableRemote);
		L.RegVar("gesturePriority", get_gesturePriority, set_gesturePriority);
		L.RegVar("StationaryTolerance", get_StationaryTolerance, set_StationaryTolerance);
		L.RegVar("longTapTime", get_longTapTime, set_longTapTime);
		L.RegVar("swipeTolerance", get_swipeTolerance, set_swipeTolerance);
		L.RegVar("minPinchLength", get_minPinchLength, set_minPinchLength);
        L.RegVar("minTwistAngle", get_minTwistAngle, set_minTwistAngle);
        L.RegVar("doubleTapDetection", get_doubleTapDetection, set_doubleTapDetection);
		L.RegVar("doubleTapTime", get_doubleTapTime, set_doubleTapTime);
		L.RegVar("enable2FingersGesture", get_enable2FingersGesture, set_enable2FingersGesture);
		L.RegVar("enableTwist", get_enableTwist, set_enableTwist);
        L.RegVar("enablePinch", get_enablePinch, set_enablePinch);
        L.RegVar("enable2FingersSwipe", get_enable2FingersSwipe, set_enable2FingersSwipe);
        L.RegVar("twoFingerPickMethod", get_twoFingerPickMethod, set_twoFingerPickMethod);
        L.RegVar("touchCameras", get_touchCameras, set_touchCameras);
        L.RegVar("autoSelect", get_autoSelect, set_autoSelect);
        L.RegVar("pickableLayers3D", get_pickableLayers3D, set_pickableLayers3D);
        L.RegVar("enable2D", get_enable2D, set_enable2D);
        L.RegVar("pickableLayers2D", get_pickableLayers2D, set_pickableLayers2D);
        L.RegVar("autoUpdatePickedObject", get_autoUpdatePickedObject, set_autoUpdatePickedObject);
        L.RegVar("allowUIDetection", get_allowUIDetection, set_allowUIDetection);
        L.RegVar("enableUIMode", get_enableUIMode, set_enableUIMode);
        L.RegVar("autoUpdatePickedUI", get_autoUpdatePickedUI, set_autoUpdatePickedUI);
        L.RegVar("enabledNGuiMode", get_enabledNGuiMode, set_enabledNGuiMode);
        L.RegVar("nGUILayers", get_nGUILayers, set_nGUILayers);
        L.RegVar("nGUICameras", get_nGUICameras, set_nGUICameras);
        L.RegVar("enableSimulation", get_enableSimulation, set_enableSimulation);
        L.RegVar("twistKey", get_twistKey, set_twistKey);
        L.RegVar("swipeKey", get_swipeKey, set_swipeKey);
        L.RegVar("showGuiInspector", get_showGuiInspector, set_showGuiInspector);
        L.RegVar("showSelectInspector", get_showSelectInspector, set_showSelectInspector);
        L.RegVar("showGestureInspector", get_showGestureInspector, set_showGestureInspector);
        L.RegVar("showTwoFingerInspector", get_showTwoFingerInspector, set_showTwoFingerInspector);
        L.RegVar("showSecondFingerInspector", get_showSecondFingerInspector, set_showSecondFingerInspector);
        L.RegVar("secondFingerTexture", get_secondFingerTexture, set_secondFingerTexture);
        // The On_ entries are registered as variables, not functions. Lua reaches them only
        // through the get_ and set_ callbacks beside them, and those setters decide how a new
        // value combines with what is already attached.
        L.RegVar("On_Cancel", get_On_Cancel, set_On_Cancel);
		L.RegVar("On_Cancel2Fingers", get_On_Cancel2Fingers, set_On_Cancel2Fingers);
		L.RegVar("On_TouchStart", get_On_TouchStart, set_On_TouchStart);
		L.RegVar("On_TouchDown", get_On_TouchDown, set_On_TouchDown);
		L.RegVar("On_TouchUp", get_On_TouchUp, set_On_TouchUp);
		L.RegVar("On_SimpleTap", get_On_SimpleTap, set_On_SimpleTap);
		L.RegVar("On_DoubleTap", get_On_DoubleTap, set_On_DoubleTap);
		L.RegVar("On_LongTapStart", get_On_LongTapStart, set_On_LongTapStart);
		L.RegVar("On_LongTap", get_On_LongTap, set_On_LongTap);
		L.RegVar("On_LongTapEnd", get_On_LongTapEnd, set_On_LongTapEnd);
		L.RegVar("On_DragStart", get_On_DragStart, set_On_DragStart);
		L.RegVar("On_Drag", get_On_Drag, set_On_Drag);
		L.RegVar("On_DragEnd", get_On_DragEnd, set_On_DragEnd);
		L.RegVar("On_SwipeStart", get_On_SwipeStart, set_On_SwipeStart);
		L.RegVar("On_Swipe", get_On_Swipe, set_On_Swipe);
		L.RegVar("On_SwipeEnd", get_On_SwipeEnd, set_On_SwipeEnd);
		L.RegVar("On_TouchStart2Fingers", get_On_TouchStart2Fingers, set_On_TouchStart2Fingers);
		L.RegVar("On_TouchDown2Fingers", get_On_TouchDown2Fingers, set_On_TouchDown2Fingers);
		L.RegVar("On_TouchUp2Fingers", get_On_TouchUp2Fingers, set_On_TouchUp2Fingers);
		L.RegVar("On_SimpleTap2Fingers", get_On_SimpleTap2Fingers, set_On_SimpleTap2Fingers);
		L.RegVar("On_DoubleTap2Fingers", get_On_DoubleTap2Fingers, set_On_DoubleTap2Fingers);
		L.RegVar("On_LongTapStart2Fingers", get_On_LongTapStart2Fingers, set_On_LongTapStart2Fingers);
		L.RegVar("On_LongTap2Fingers", get_On_LongTap2Fingers, set_On_LongTap2Fingers);
		L.RegVar("On_LongTapEnd2Fingers", get_On_LongTapEnd2Fingers, set_On_LongTapEnd2Fingers);
		L.RegVar("On_Twist", get_On_Twist, set_On_Twist);
		L.RegVar("On_TwistEnd", get_On_TwistEnd, set_On_TwistEnd);
        L.RegVar("On_Pinch", get_On_Pinch, set_On_Pinch);
        L.RegVar("On_PinchIn", get_On_PinchIn, set_On_PinchIn);
        L.RegVar("On_PinchOut", get_On_PinchOut, set_On_PinchOut);
        L.RegVar("On_PinchEnd", get_On_PinchEnd, set_On_PinchEnd);
        L.RegVar("On_DragStart2Fingers", get_On_DragStart2Fingers, set_On_DragStart2Fingers);
        L.RegVar("On_Drag2Fingers", get_On_Drag2Fingers, set_On_Drag2Fingers);
        L.RegVar("On_DragEnd2Fingers", get_On_DragEnd2Fingers, set_On_DragEnd2Fingers);
        L.RegVar("On_SwipeStart2Fingers", get_On_SwipeStart2Fingers, set_On_SwipeStart2Fingers);
        L.RegVar("On_Swipe2Fingers", get_On_Swipe2Fingers, set_On_Swipe2Fingers);
        L.RegVar("On_SwipeEnd2Fingers", get_On_SwipeEnd2Fingers, set_On_SwipeEnd2Fingers);
        L.RegVar("On_EasyTouchIsReady", get_On_EasyTouchIsReady, set_On_EasyTouchIsReady);
        L.RegVar("On_OverUIElement", get_On_OverUIElement, set_On_OverUIElement);
        L.RegVar("On_UIElementTouchUp", get_On_UIElementTouchUp, set_On_UIElementTouchUp);
        // The Handler entries are registered as callable functions under names without the
        // EasyTouch_ prefix their C# callbacks carry. Scripts use the shorter names.
        L.RegFunction("UIElementTouchUpHandler", EasyTouch_UIElementTouchUpHandler);
        L.RegFunction("OverUIElementHandler", EasyTouch_OverUIElementHandler);
        L.RegFunction("EasyTouchIsReadyHandler", EasyTouch_EasyTouchIsReadyHandler);
        L.RegFunction("SwipeEnd2FingersHandler", EasyTouch_SwipeEnd2FingersHandler);
        L.RegFunction("Swipe2FingersHandler", EasyTouch_Swipe2FingersHandler);
        L.RegFunction("SwipeStart2FingersHandler", EasyTouch_SwipeStart2FingersHandler);
        L.RegFunction("DragEnd2FingersHandler", EasyTouch_DragEnd2FingersHandler);
        L.RegFunction("Drag2FingersHandler", EasyTouch_Drag2FingersHandler);
        L.RegFunction("DragStart2FingersHandler", EasyTouch_DragStart2FingersHandler);
        L.RegFunction("PinchEndHandler", EasyTouch_PinchEndHandler);
        L.RegFunction("PinchOutHandler", EasyTouch_PinchOutHandler);
        L.RegFunction("PinchInHandler", EasyTouch_PinchInHandler);
        L.RegFunction("PinchHandler", EasyTouch_PinchHandler);
        L.RegFunction("TwistEndHandler", EasyTouch_TwistEndHandler);
        L.RegFunction("TwistHandler", EasyTouch_TwistHandler);
        L.RegFunction("LongTapEnd2FingersHandler", EasyTouch_LongTapEnd2FingersHandler);
        L.RegFunction("LongTap2FingersHandler", EasyTouch_LongTap2FingersHandler);
        L.RegFunction("LongTapStart2FingersHandler", EasyTouch_LongTapStart2FingersHandler);
        L.RegFunction("DoubleTap2FingersHandler", EasyTouch_DoubleTap2FingersHandler);
        L.RegFunction("SimpleTap2FingersHandler", EasyTouch_SimpleTap2FingersHandler);
        L.RegFunction("TouchUp2FingersHandler", EasyTouch_TouchUp2FingersHandler);
        L.RegFunction("TouchDown2FingersHandler", EasyTouch_TouchDown2FingersHandler);
        L.RegFunction("TouchStart2FingersHandler", EasyTouch_TouchStart2FingersHandler);
        L.RegFunction("SwipeEndHandler", EasyTouch_SwipeEndHandler);
        L.RegFunction("SwipeHandler", EasyTouch_SwipeHandler);
        L.RegFunction("SwipeStartHandler", EasyTouch_SwipeStartHandler);
        L.RegFunction("DragEndHandler", EasyTouch_DragEndHandler);
        L.RegFunction("DragHandler", EasyTouch_DragHandler);
        L.RegFunction("DragStartHandler", EasyTouch_DragStartHandler);
        L.RegFunction("LongTapEndHandler", EasyTouch_LongTapEndHandler);
        L.RegFunction("LongTapHandler", EasyTouch_LongTapHandler);
        L.RegFunction("LongTapStartHandler", EasyTouch_LongTapStartHandler);
        L.RegFunction("DoubleTapHandler", EasyTouch_DoubleTapHandler);
        L.RegFunction("SimpleTapHandler", EasyTouch_SimpleTapHandler);
        L.RegFunction("TouchUpHandler", EasyTouch_TouchUpHandler);
        L.RegFunction("TouchDownHandler", EasyTouch_TouchDownHandler);
        L.RegFunction("TouchStartHandler", EasyTouch_TouchStartHandler);
        L.RegFunction("Cancel2FingersHandler", EasyTouch_Cancel2FingersHandler);
        L.RegFunction("TouchCancelHandler", EasyTouch_TouchCancelHandler);
        // Closes the class opened by BeginClass. Registrations made after this point would not be
        // added to the EasyTouch table.
        L.EndClass();
	}
	
	/// <summary>
	/// Marks the method as a native-callable Lua C function. On ahead-of-time compiled platforms
	/// such as IL2CPP, static methods handed to native code as callbacks need this attribute.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int IsFingerOverUIElement(System.IntPtr L) {
		// The try block covers argument checking as well as the EasyTouch call. Any exception from
		// either is caught here rather than unwinding through the native Lua frame that invoked
		// this callback.
		try {
			// Exactly one argument is required. Calling with none or with two fails here, before
			// EasyTouch is reached.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// luaL_checknumber yields a double, and the int cast truncates toward zero. For
			// example, 1.9 becomes 1 and -0.7 becomes 0, so fractional values silently pick a
			// whole finger index.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			bool o = EasyTouch.IsFingerOverUIElement(arg0);
			// The boolean result goes onto the Lua stack as a native Lua boolean, so scripts can
			// test it directly in an if.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// The return value tells Lua how many results were pushed. One here means the boolean
			// becomes the call's single return value.
			return 1;
		}
		catch(System.Exception e) {
			// The exception is converted into a Lua error through toluaL_exception, and that
			// call's result is returned as this callback's result.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetCurrentPickedUIElement(System.IntPtr L) {
		try {
			// Takes one numeric argument, the same way IsFingerOverUIElement does. Fractions are
			// truncated by the cast on the next line.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			UnityEngine.GameObject o = EasyTouch.GetCurrentPickedUIElement(arg0);
			// ToLua.Push wraps the GameObject for Lua so the script receives an object handle
			// rather than a copy of its data.
			LuaInterface.ToLua.Push(L, o);
			// One value, the pushed GameObject, is returned to the Lua caller.
			return 1;
		}
		catch(System.Exception e) {
			// Failures are reported through the same exception path as the other wrappers.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetCurrentPickedObject(System.IntPtr L) {
		try {
			// Mirrors GetCurrentPickedUIElement: one argument, cast to int, one GameObject pushed
			// back.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			// The picked object is fetched for the truncated index, so 2.5 from Lua asks about
			// index 2.
			UnityEngine.GameObject o = EasyTouch.GetCurrentPickedObject(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e) {
			// Errors leave through toluaL_exception like every wrapper here.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetTouchCount(System.IntPtr L) {
		try {
			// Expects no arguments at all. Passing even one extra value fails the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			int o = EasyTouch.GetTouchCount();
			// The count is pushed as a Lua integer, so scripts receive a whole number with no
			// fractional part.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e) {
			// Exception handling matches the other wrappers.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ResetTouch(System.IntPtr L) {
		try {
			// Takes one argument, like the picked-object queries.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The same truncation as elsewhere applies: 3.99 resets index 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			EasyTouch.ResetTouch(arg0);
			// Returning 0 means nothing was pushed, so the Lua call yields no values after the
			// reset.
			return 0;
		}
		catch(System.Exception e) {
			// If ResetTouch throws, the exception reaches Lua through toluaL_exception instead of
			// a silent return.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetEnabled(System.IntPtr L) {
		try {
			// A single argument is required for the enable flag.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The argument is read from position 1 with luaL_checkboolean rather than as a number,
			// so numeric 0 or 1 is not the intended input.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			EasyTouch.SetEnabled(arg0);
			// Zero results: the setter gives Lua nothing back.
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetEnabled(System.IntPtr L) {
		try {
			// The getter takes no arguments and pushes one boolean, forming a pair with
			// SetEnabled.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = EasyTouch.GetEnabled();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// One result is returned.
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetUICompatibily(System.IntPtr L) {
		try {
			// One boolean argument is required, the same shape as SetEnabled.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			EasyTouch.SetUICompatibily(arg0);
			// Nothing is returned to Lua.
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetUIComptability(System.IntPtr L) {
		try {
			// No arguments. The value comes back through the getter registered under its own
			// spelling, which differs from the setter's.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = EasyTouch.GetUIComptability();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// One boolean result.
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetAutoUpdateUI(System.IntPtr L) {
		try {
			// One boolean argument for the auto-update flag.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			EasyTouch.SetAutoUpdateUI(arg0);
			// Zero results are returned.
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAutoUpdateUI(System.IntPtr L) {
		try {
			// No arguments. The current flag is pushed as a boolean.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = EasyTouch.GetAutoUpdateUI();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// One result.
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetNGUICompatibility(System.IntPtr L) {
		try {
			// The NGUI setter follows the same single-boolean pattern as the other setters.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			EasyTouch.SetNGUICompatibility(arg0);
			// Returns zero values. Lua reads the state back through the GetNGUICompatibility entry
			// registered beside this one.
			return 0;
		}
		catch(System.Exception e) {
			// Errors go through the shared exception path.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
