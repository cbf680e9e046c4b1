// Stand-in for tolua's reference types: LuaBaseRef, LuaTable, LuaFunction (C#-backed, called through
// the owning state's stack with tolua's BeginPCall/Push/PCall/CheckXXX/EndPCall protocol),
// LuaDelegate (the Target of delegates made from Lua functions), EventObject/EventOp (what `obj.Ev + f`
// hands an event setter) and LuaException.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface
{
    public class LuaException : Exception
    {
        public LuaException(string msg, Exception inner = null) : base(msg, inner) { }
    }

    public abstract class LuaBaseRef : IDisposable
    {
        internal readonly LuaState state;
        protected LuaBaseRef(LuaState state) { this.state = state; }
        public LuaState GetLuaState() { return state; }
        /// <summary>
        /// The body does nothing in this stub, whereas in tolua disposing a reference releases the
        /// Lua registry reference it holds.
        /// </summary>
        public virtual void Dispose() { }
    }

    public class LuaTable : LuaBaseRef
    {
        readonly Dictionary<object, object> map = new Dictionary<object, object>();
        internal Type type, baseType;      // set on tables made by BeginClass/BeginEnum
        public LuaTable Parent;            // the __index table of its metatable (a Lua "class")

        public LuaTable(LuaState state) : base(state) { }

        public object RawGet(object key)
        {
            object v;
            return key != null && map.TryGetValue(state.Normalize(key), out v) ? v : null;
        }
        public void RawSet(object key, object value)
        {
            key = state.Normalize(key);
            value = state.Normalize(value);
            if (value == null) map.Remove(key);
            else map[key] = value;
        }
        public object this[string key] { get { return state.Index(this, key); } set { state.NewIndex(this, key, value); } }
        public object this[int key] { get { return state.Index(this, key); } set { state.NewIndex(this, key, value); } }
        public LuaFunction GetLuaFunction(string name) { return this[name] as LuaFunction; }
        public int Length { get { int n = 0; while (RawGet(n + 1) != null) n++; return n; } }
        public object[] ToArray()
        {
            object[] a = new object[Length];
            for (int i = 0; i < a.Length; i++) a[i] = RawGet(i + 1);
            return a;
        }
        public void Dispose(bool generation) { Dispose(); }
        public override string ToString() { return "table"; }
    }

    public class LuaFunction : LuaBaseRef
    {
        internal readonly LuaCSFunction cs;
        readonly Stack<int> calls = new Stack<int>();
        int readPos;

        public LuaFunction(LuaState state, LuaCSFunction func) : base(state) { cs = func; }
        // A function written as plain C#: gets the Lua arguments, returns the Lua results.
        public LuaFunction(LuaState state, Func<object[], object[]> body) : base(state)
        {
            cs = L =>
            {
                LuaState s = LuaState.Get(L);
                object[] r = body(s.stack.GetRange(s.frameBase, s.Top).ToArray()) ?? new object[0];
                foreach (object o in r) s.Push(o);
                return r.Length;
            };
        }

        public object[] Call(params object[] args) { return state.Invoke(this, args ?? new object[0]); }

        public void BeginPCall()
        {
            calls.Push(state.stack.Count);
            state.stack.Add(this);
        }
        public void Push(object o) { state.Push(o); }
        public void PushObject(object o) { state.Push(o); }
        public void PushValue(object o) { state.Push(o); }
        public void PCall()
        {
            try
            {
                state.CallAt(readPos = calls.Peek());
            }
            catch
            {
                calls.Pop();
                throw;
            }
        }
        public void EndPCall()
        {
            if (calls.Count == 0) return;
            int pos = calls.Pop();
            if (pos < state.stack.Count) state.stack.RemoveRange(pos, state.stack.Count - pos);
        }

        object Next() { return readPos < state.stack.Count ? state.stack[readPos++] : null; }
        /// <summary>
        /// A numeric string result such as "3" is not converted and throws here, unlike
        /// luaL_checknumber in this stub and in Lua, which both read it as 3.
        /// </summary>
        public double CheckNumber() { object v = Next(); if (v is double) return (double)v; throw new LuaException("bad return value: number expected, got " + LuaState.TypeName(v)); }
        public bool CheckBoolean() { object v = Next(); if (v is bool) return (bool)v; throw new LuaException("bad return value: boolean expected, got " + LuaState.TypeName(v)); }
        public string CheckString() { object v = Next(); return v is double ? ToLua.NumberToString((double)v) : Result<string>(v, "string"); }
        public LuaTable CheckLuaTable() { return Result<LuaTable>(Next(), "table"); }
        public object CheckObject(Type t) { return ToLua.CheckValue(Next(), t, 0); }
        public Vector2 CheckVector2() { return ToLua.AsVector2(Next()); }
        public Vector3 CheckVector3() { return ToLua.AsVector3(Next()); }
        public Vector4 CheckVector4() { return ToLua.AsVector4(Next()); }
        public Quaternion CheckQuaternion() { Vector4 v = ToLua.AsVector4(Next()); return new Quaternion(v.x, v.y, v.z, v.w); }
        public Color CheckColor() { return ToLua.AsColor(Next()); }
        static T Result<T>(object v, string expected) where T : class
        {
            if (v == null || v is T) return (T)v;
            throw new LuaException(string.Format("bad return value: {0} expected, got {1}", expected, LuaState.TypeName(v)));
        }
        public override string ToString() { return "function"; }
    }

    public class LuaDelegate
    {
        public LuaFunction func = null;
        public LuaTable self = null;
        public LuaDelegate(LuaFunction func) { this.func = func; }
        public LuaDelegate(LuaFunction func, LuaTable self) { this.func = func; this.self = self; }
    }

    public enum EventOp { None = 0, Add = 1, Sub = 2 }

    // What an event getter returns; `ev + f` / `ev - f` mark it for the event setter.
    public class EventObject
    {
        public EventOp op = EventOp.None;
        public LuaFunction func = null;
        public string name;
        public EventObject(string name) { this.name = name; }
        public override string ToString() { return "event " + name; }
    }
}
