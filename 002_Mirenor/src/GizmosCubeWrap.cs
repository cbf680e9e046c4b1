/*
 * Binds the GizmosCube MonoBehaviour into Lua through tolua. Register declares the class under
 * MonoBehaviour, maps Lua's __eq metamethod to a Unity-object equality check, and exposes the Size
 * and color fields through getter and setter callbacks. Each callback reads the component from Lua
 * stack index 1 and any new value from index 2. Exceptions are turned into Lua errors, and a nil
 * receiver produces an "attempt to index … on a nil value" message.
 */
using System;
using LuaInterface;
using UnityEngine;

public class GizmosCubeWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        L.BeginClass(typeof(GizmosCube), typeof(UnityEngine.MonoBehaviour), null);
        // Binding __eq lets Lua's == on two GizmosCube references use Unity's comparison instead
        // of plain userdata identity.
        L.RegFunction("__eq", (LuaInterface.LuaCSFunction)op_Equality);
        L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
        L.RegVar("Size", (LuaInterface.LuaCSFunction)get_Size, (LuaInterface.LuaCSFunction)set_Size);
        L.RegVar("color", (LuaInterface.LuaCSFunction)get_color, (LuaInterface.LuaCSFunction)set_color);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int op_Equality(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
            // Both operands are typed as UnityEngine.Object so its overloaded == applies, under
            // which a destroyed component compares equal to null (a Lua nil).
            bool o = arg0 == arg1;
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_Size(IntPtr L)
    {
        // Kept outside the try so the catch can report a nil receiver in Lua's own wording, since
        // the null cast succeeds and only the field read throws.
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            GizmosCube obj = (GizmosCube)o;
            Vector3 ret = obj.Size;
            ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Size on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_color(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            GizmosCube obj = (GizmosCube)o;
            Color ret = obj.color;
            ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index color on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_Size(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            GizmosCube obj = (GizmosCube)o;
            // ToVector3 reads the Lua-side vector at index 2 into a Unity Vector3, which is copied
            // into the Size field as a struct.
            Vector3 arg0 = ToLua.ToVector3(L, 2);
            obj.Size = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Size on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_color(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            GizmosCube obj = (GizmosCube)o;
            Color arg0 = ToLua.ToColor(L, 2);
            obj.color = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index color on a nil value" : e.Message);
        }
    }
}
