// Stand-in for tolua's stack API as the generated Wraps use it: LuaDLL (the lua_*/luaL_*/toluaL_*
// calls), ToLua (Push*/To*/Check*), TypeChecker, LuaMisc, LuaTypes, the LuaCSFunction delegate and
// the marker attributes. Everything works on the LuaState stack behind the IntPtr handle. Raising a
// Lua error (luaL_throw, toluaL_exception, a failed check) throws LuaException, which the calling
// LuaFunction/LuaState hands on the way lua_pcall reports an error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    public enum LuaTypes { LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3, LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7 }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute { public MonoPInvokeCallbackAttribute(Type type) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class NoToLuaAttribute : Attribute { }

    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L) { return LuaState.Get(L).Top; }
        public static LuaTypes lua_type(IntPtr L, int idx)
        {
            LuaState s = LuaState.Get(L);
            if (s.IsNone(idx)) return LuaTypes.LUA_TNONE;
            object v = s.At(idx);
            if (v == null) return LuaTypes.LUA_TNIL;
            if (v is bool) return LuaTypes.LUA_TBOOLEAN;
            if (v is double) return LuaTypes.LUA_TNUMBER;
            if (v is string) return LuaTypes.LUA_TSTRING;
            if (v is LuaTable) return LuaTypes.LUA_TTABLE;
            if (v is LuaFunction) return LuaTypes.LUA_TFUNCTION;
            return v is IntPtr ? LuaTypes.LUA_TLIGHTUSERDATA : LuaTypes.LUA_TUSERDATA;
        }
        public static int lua_isuserdata(IntPtr L, int idx) { LuaTypes t = lua_type(L, idx); return t == LuaTypes.LUA_TUSERDATA || t == LuaTypes.LUA_TLIGHTUSERDATA ? 1 : 0; }
        public static void lua_pushboolean(IntPtr L, bool b) { LuaState.Get(L).Push(b); }
        public static void lua_pushnumber(IntPtr L, double d) { LuaState.Get(L).Push(d); }
        public static void lua_pushinteger(IntPtr L, long n) { LuaState.Get(L).Push((double)n); }
        public static void lua_pushstring(IntPtr L, string s) { LuaState.Get(L).Push(s); }
        public static bool lua_toboolean(IntPtr L, int idx) { object v = LuaState.Get(L).At(idx); return v != null && !false.Equals(v); }
        public static double lua_tonumber(IntPtr L, int idx)
        {
            double d;
            object v = LuaState.Get(L).At(idx);
            // A hex string such as "0x10" gives 0 here, because double.TryParse rejects it, while
            // Lua 5.1's own conversion reads it as 16. For the same reason luaL_checknumber below
            // throws on it.
            return v is double ? (double)v : v is string && double.TryParse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }
        public static double luaL_checknumber(IntPtr L, int idx)
        {
            double d;
            object v = LuaState.Get(L).At(idx);
            if (v is double) return (double)v;
            if (v is string && double.TryParse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            throw ToLua.ArgError(idx, "number", v);
        }
        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            object v = LuaState.Get(L).At(idx);
            if (v is bool) return (bool)v;
            throw ToLua.ArgError(idx, "boolean", v);
        }
        public static int luaL_throw(IntPtr L, string message) { throw new LuaException(message); }
        public static int toluaL_exception(IntPtr L, Exception e, string msg = null) { throw new LuaException(msg ?? e.Message, e); }
    }

    public static class ToLua
    {
        static LuaState S(IntPtr L) { return LuaState.Get(L); }
        internal static bool IsUserdata(object v) { return v != null && !(v is bool || v is double || v is string || v is LuaBaseRef); }
        internal static LuaException ArgError(int pos, string expected, object got)
        {
            // Lua's own message also names the function, as in bad argument #2 to 'f' (number
            // expected, got string). Here the function name is left out.
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, expected, LuaState.TypeName(got)));
        }
        internal static string NumberToString(double d)
        {
            // This differs from Lua 5.1, which formats numbers with "%.14g". For example, 1e14
            // prints "100000000000000" here but "1e+14" in Lua, and 1/3 prints
            // "0.3333333333333333" here (round-trip "R") but "0.33333333333333" in Lua.
            return d == Math.Floor(d) && Math.Abs(d) < 1e15 ? ((long)d).ToString(CultureInfo.InvariantCulture) : d.ToString("R", CultureInfo.InvariantCulture);
        }
        internal static object CheckValue(object v, Type t, int pos)
        {
            if (v == null || t.IsInstanceOfType(v)) return v;
            if (v is double && t.IsPrimitive && t != typeof(bool)) return Convert.ChangeType(v, t);
            throw ArgError(pos, LuaMisc.GetTypeName(t), v);
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = S(L).Top;
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }
        public static object ToObject(IntPtr L, int pos) { object v = S(L).At(pos); return IsUserdata(v) ? v : null; }
        public static object ToVarObject(IntPtr L, int pos) { return S(L).At(pos); }
        public static object CheckObject(IntPtr L, int pos, Type t) { return CheckValue(S(L).At(pos), t, pos); }
        public static object CheckUnityObject(IntPtr L, int pos, Type t) { return CheckValue(S(L).At(pos), t, pos); }
        public static string ToString(IntPtr L, int pos)
        {
            object v = S(L).At(pos);
            return v is double ? NumberToString((double)v) : v as string;
        }
        public static string CheckString(IntPtr L, int pos)
        {
            object v = S(L).At(pos);
            if (v == null || v is string || v is double) return ToString(L, pos);
            throw ArgError(pos, "string", v);
        }
        public static LuaFunction ToLuaFunction(IntPtr L, int pos) { return S(L).At(pos) as LuaFunction; }
        public static LuaFunction CheckLuaFunction(IntPtr L, int pos) { return (LuaFunction)CheckValue(S(L).At(pos), typeof(LuaFunction), pos); }
        public static LuaTable CheckLuaTable(IntPtr L, int pos) { return (LuaTable)CheckValue(S(L).At(pos), typeof(LuaTable), pos); }
        public static T[] CheckObjectArray<T>(IntPtr L, int pos)
        {
            object v = S(L).At(pos);
            LuaTable t = v as LuaTable;
            if (t == null) return (T[])CheckValue(v, typeof(T[]), pos);
            List<T> list = new List<T>();
            foreach (object o in t.ToArray()) list.Add((T)CheckValue(o, typeof(T), pos));
            return list.ToArray();
        }
        public static Vector2 ToVector2(IntPtr L, int pos) { return AsVector2(S(L).At(pos)); }
        public static Vector3 ToVector3(IntPtr L, int pos) { return AsVector3(S(L).At(pos)); }
        public static Color ToColor(IntPtr L, int pos) { return AsColor(S(L).At(pos)); }
        public static LayerMask ToLayerMask(IntPtr L, int pos)
        {
            object v = S(L).At(pos);
            if (v is LayerMask) return (LayerMask)v;
            LayerMask m = (int)LuaDLL.luaL_checknumber(L, pos);
            return m;
        }

        public static void Push(IntPtr L, object o) { S(L).Push(o); }
        public static void PushObject(IntPtr L, object o) { S(L).Push(o); }
        public static void PushLayerMask(IntPtr L, LayerMask m) { S(L).Push((double)m.value); }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object v = S(L).At(1);
            S(L).Push(v == null ? "nil" : v is double ? NumberToString((double)v) : v.ToString());
            return 1;
        }

        // Vectors and colours travel as the boxed struct, or as a table {x, y, z} / {r, g, b, a}.
        static float F(LuaTable t, string k, int i) { object o = t.RawGet(k) ?? t.RawGet(i); return o is double ? (float)(double)o : 0f; }
        static LuaTable Tab(object v, string what)
        {
            LuaTable t = v as LuaTable;
            if (t == null) throw new LuaException(what + " expected, got " + LuaState.TypeName(v));
            return t;
        }
        internal static Vector2 AsVector2(object v)
        {
            if (v is Vector2) return (Vector2)v;
            if (v is Vector3) { Vector3 a = (Vector3)v; return new Vector2(a.x, a.y); }
            LuaTable t = Tab(v, "Vector2");
            return new Vector2(F(t, "x", 1), F(t, "y", 2));
        }
        internal static Vector3 AsVector3(object v)
        {
            if (v is Vector3) return (Vector3)v;
            if (v is Vector2) { Vector2 a = (Vector2)v; return new Vector3(a.x, a.y, 0f); }
            LuaTable t = Tab(v, "Vector3");
            return new Vector3(F(t, "x", 1), F(t, "y", 2), F(t, "z", 3));
        }
        internal static Vector4 AsVector4(object v)
        {
            if (v is Vector4) return (Vector4)v;
            if (v is Quaternion) { Quaternion q = (Quaternion)v; return new Vector4(q.x, q.y, q.z, q.w); }
            LuaTable t = Tab(v, "Vector4");
            return new Vector4(F(t, "x", 1), F(t, "y", 2), F(t, "z", 3), F(t, "w", 4));
        }
        internal static Color AsColor(object v)
        {
            if (v is Color) return (Color)v;
            LuaTable t = Tab(v, "Color");
            object a = t.RawGet("a") ?? t.RawGet(4);
            return new Color(F(t, "r", 1), F(t, "g", 2), F(t, "b", 3), a is double ? (float)(double)a : 1f);
        }
    }

    public static class TypeChecker
    {
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            LuaState s = LuaState.Get(L);
            for (int i = 0; i < types.Length; i++)
                if (!CheckType(s.At(begin + i), types[i])) return false;
            return true;
        }
        static bool CheckType(object v, Type t)
        {
            if (t == typeof(object)) return true;
            if (v == null) return !t.IsValueType;
            if (v is double) return (t.IsPrimitive && t != typeof(bool)) || t == typeof(decimal);
            if (v is LuaFunction) return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
            if (v is LuaTable) return t == typeof(LuaTable) || t.IsArray || t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Color) || t == typeof(Quaternion);
            return t.IsInstanceOfType(v);
        }
    }

    public static class LuaMisc
    {
        public static string GetTypeName(Type t)
        {
            if (t.IsArray) return GetTypeName(t.GetElementType()) + "[]";
            string n = t.IsNested ? GetTypeName(t.DeclaringType) + "." + t.Name : (t.Namespace == null ? t.Name : t.Namespace + "." + t.Name);
            if (!t.IsGenericType || n.IndexOf('`') < 0) return n;
            List<string> args = new List<string>();
            foreach (Type a in t.GetGenericArguments()) args.Add(GetTypeName(a));
            return n.Substring(0, n.IndexOf('`')) + "<" + string.Join(",", args.ToArray()) + ">";
        }

        // The delegate behind a field-like event, which C# lets only its own class read.
        public static Delegate GetEventHandler(object obj, Type t, string eventName)
        {
            FieldInfo f = t.GetField(eventName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            return f == null ? null : (Delegate)f.GetValue(obj);
        }
    }
}
