/*
 * Exposes the Gesture type to Lua through the tolua runtime. Register declares a Lua class for
 * Gesture with BaseFinger as its base, and binds a constructor, seven instance methods and six
 * read/write fields to the static callbacks below. Each callback gets the raw Lua state and reads
 * its arguments from the Lua stack, with the Gesture instance at index 1 for methods and fields.
 * It then calls the matching Gesture member, pushes any result and returns how many values it
 * pushed. Every callback catches .NET exceptions and raises them as Lua errors, and Lua can reach
 * these callbacks only after Register has run on its LuaState.
 */
using System;
using LuaInterface;
using UnityEngine;

public class GestureWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        // Passing BaseFinger as the base type lets Lua lookups of members not registered here fall
        // through to BaseFinger's registration, so the inherited fields need no bindings in this
        // class.
        L.BeginClass(typeof(Gesture), typeof(BaseFinger), null);
        L.RegFunction("GetTouchToWorldPoint", (LuaInterface.LuaCSFunction)GetTouchToWorldPoint);
        L.RegFunction("GetSwipeOrDragAngle", (LuaInterface.LuaCSFunction)GetSwipeOrDragAngle);
        L.RegFunction("NormalizedPosition", (LuaInterface.LuaCSFunction)NormalizedPosition);
        L.RegFunction("IsOverUIElement", (LuaInterface.LuaCSFunction)IsOverUIElement);
        L.RegFunction("IsOverRectTransform", (LuaInterface.LuaCSFunction)IsOverRectTransform);
        L.RegFunction("GetCurrentFirstPickedUIElement", (LuaInterface.LuaCSFunction)GetCurrentFirstPickedUIElement);
        L.RegFunction("GetCurrentPickedObject", (LuaInterface.LuaCSFunction)GetCurrentPickedObject);
        // "New" becomes the Lua-side constructor (Gesture.New()), and __tostring lets Lua's
        // tostring print the wrapped object through the shared tolua helper.
        L.RegFunction("New", (LuaInterface.LuaCSFunction)_CreateGesture);
        L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
        // Each RegVar pairs a getter and a setter, so Lua reads such as g.swipe and writes such as
        // g.swipe = v are routed to get_swipe and set_swipe.
        L.RegVar("swipe", (LuaInterface.LuaCSFunction)get_swipe, (LuaInterface.LuaCSFunction)set_swipe);
        L.RegVar("swipeLength", (LuaInterface.LuaCSFunction)get_swipeLength, (LuaInterface.LuaCSFunction)set_swipeLength);
        L.RegVar("swipeVector", (LuaInterface.LuaCSFunction)get_swipeVector, (LuaInterface.LuaCSFunction)set_swipeVector);
        L.RegVar("deltaPinch", (LuaInterface.LuaCSFunction)get_deltaPinch, (LuaInterface.LuaCSFunction)set_deltaPinch);
        L.RegVar("twistAngle", (LuaInterface.LuaCSFunction)get_twistAngle, (LuaInterface.LuaCSFunction)set_twistAngle);
        L.RegVar("twoFingerDistance", (LuaInterface.LuaCSFunction)get_twoFingerDistance, (LuaInterface.LuaCSFunction)set_twoFingerDistance);
        // EndClass closes the registration opened by BeginClass; registrations made between the
        // two calls belong to Gesture.
        L.EndClass();
    }

    /// <summary>
    /// The callback attribute lets this static method be handed to native Lua as a function pointer
    /// under ahead-of-time compilation.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateGesture(IntPtr L)
    {
        try
        {
            var count = LuaDLL.lua_gettop(L);

            // Only the parameterless constructor is bound, so Gesture.New() with any arguments at
            // all reaches the throw below.
            if (count == 0)
            {
                var obj = new Gesture();
                ToLua.PushObject(L, obj);
                return 1;
            }

            // luaL_throw raises a Lua error whose message names the call, and its return value is
            // passed straight back as the callback result.
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Gesture.New");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int GetTouchToWorldPoint(IntPtr L)
    {
        try
        {
            var count = LuaDLL.lua_gettop(L);

            // Overloads are tried in order by checking the types of stack slots 1 and 2. A call
            // like g:GetTouchToWorldPoint(Vector3.new(0,0,5)) matches the first branch, while
            // g:GetTouchToWorldPoint(5) fails the Vector3 check and matches the float branch.
            if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(Gesture), typeof(Vector3)))
            {
                var obj = (Gesture)ToLua.ToObject(L, 1);
                var arg0 = ToLua.ToVector3(L, 2);
                var o = obj.GetTouchToWorldPoint(arg0);
                ToLua.Push(L, o);
                return 1;
            }
            else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(Gesture), typeof(float)))
            {
                var obj = (Gesture)ToLua.ToObject(L, 1);
                float arg0 = (float)LuaDLL.lua_tonumber(L, 2);
                var o = obj.GetTouchToWorldPoint(arg0);
                ToLua.Push(L, o);
                return 1;
            }

            // This is reached with any argument count other than 2, or when the second argument
            // fits neither overload.
            return LuaDLL.luaL_throw(L, "invalid arguments to method: Gesture.GetTouchToWorldPoint");
        }
        catch (Exception e)
        {
            // Exceptions thrown by Gesture itself, such as from a null camera inside
            // GetTouchToWorldPoint, surface in Lua as errors rather than crossing the native
            // boundary.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetSwipeOrDragAngle(IntPtr L)
    {
        try
        {
            // CheckArgsCount requires exactly one stack value, the instance passed by Lua's colon
            // call syntax, and CheckObject then confirms it is a Gesture.
            ToLua.CheckArgsCount(L, 1);
            Gesture obj = (Gesture)ToLua.CheckObject(L, 1, typeof(Gesture));
            var o = obj.GetSwipeOrDragAngle();
            // The float result is pushed as a Lua number, which is a double, so Lua sees the
            // widened value.
            LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int NormalizedPosition(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Gesture obj = (Gesture)ToLua.CheckObject(L, 1, typeof(Gesture));
            var o = obj.NormalizedPosition();
            ToLua.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int IsOverUIElement(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Gesture obj = (Gesture)ToLua.CheckObject(L, 1, typeof(Gesture));
            bool o = obj.IsOverUIElement();
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int IsOverRectTransform(IntPtr L)
    {
        try
        {
            // Three stack values are expected: the Gesture, then a RectTransform and a Camera,
            // each checked as a Unity object before the call.
            ToLua.CheckArgsCount(L, 3);
            Gesture obj = (Gesture)ToLua.CheckObject(L, 1, typeof(Gesture));
            UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.RectTransform));
            UnityEngine.Camera arg1 = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.Camera));
            bool o = obj.IsOverRectTransform(arg0, arg1);
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetCurrentFirstPickedUIElement(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Gesture obj = (Gesture)ToLua.CheckObject(L, 1, typeof(Gesture));
            UnityEngine.GameObject o = obj.GetCurrentFirstPickedUIElement();
            ToLua.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetCurrentPickedObject(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Gesture obj = (Gesture)ToLua.CheckObject(L, 1, typeof(Gesture));
            UnityEngine.GameObject o = obj.GetCurrentPickedObject();
            ToLua.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_swipe(IntPtr L)
    {
        // o is declared outside the try so the catch block can tell a nil receiver from other
        // failures. If Lua calls the getter on nil, ToObject yields null, the cast succeeds, and
        // reading obj.swipe throws, with o still null.
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Gesture obj = (Gesture)o;
            EasyTouch.SwipeDirection ret = obj.swipe;
            ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            // When o is null the error reads "attempt to index swipe on a nil value", matching
            // Lua's own wording; otherwise the exception's own message is used.
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipe on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_swipeLength(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Gesture obj = (Gesture)o;
            float ret = obj.swipeLength;
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipeLength on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_swipeVector(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Gesture obj = (Gesture)o;
            Vector2 ret = obj.swipeVector;
            ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipeVector on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_deltaPinch(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Gesture obj = (Gesture)o;
            float ret = obj.deltaPinch;
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index deltaPinch on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_twistAngle(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Gesture obj = (Gesture)o;
            float ret = obj.twistAngle;
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index twistAngle on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_twoFingerDistance(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Gesture obj = (Gesture)o;
            float ret = obj.twoFingerDistance;
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index twoFingerDistance on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_swipe(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Gesture obj = (Gesture)o;
            // The enum value at index 2 is fetched as a boxed object checked against
            // SwipeDirection and then unboxed into the field.
            EasyTouch.SwipeDirection arg0 = (EasyTouch.SwipeDirection)ToLua.CheckObject(L, 2, typeof(EasyTouch.SwipeDirection));
            obj.swipe = arg0;
            // Setters push nothing, so they return 0 results to Lua.
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipe on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_swipeLength(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Gesture obj = (Gesture)o;
            // luaL_checknumber requires a number at index 2, and the double is narrowed to float
            // before it is stored.
            float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
            obj.swipeLength = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipeLength on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_swipeVector(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Gesture obj = (Gesture)o;
            // The Vector2 is read from index 2 with ToVector2, which unlike the float setters does
            // not go through a checked read.
            Vector2 arg0 = ToLua.ToVector2(L, 2);
            obj.swipeVector = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipeVector on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_deltaPinch(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Gesture obj = (Gesture)o;
            float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
            obj.deltaPinch = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index deltaPinch on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_twistAngle(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Gesture obj = (Gesture)o;
            float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
            obj.twistAngle = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index twistAngle on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_twoFingerDistance(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Gesture obj = (Gesture)o;
            float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
            obj.twoFingerDistance = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index twoFingerDistance on a nil value" : e.Message);
        }
    }
}
