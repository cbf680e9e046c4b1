/// <summary>
/// Exposes BehaviorTree to a ToLua Lua state as a subclass of Behavior, with Lua equality and
/// tostring metamethods; Register runs the binding, and op_Equality is the __eq callback it
/// installs.
/// </summary>
public class BehaviorDesigner_Runtime_BehaviorTreeWrap {

    /// <summary>
    /// 注册类
    /// </summary>
    public static void Register(LuaInterface.LuaState L) {
        L.BeginClass(typeof(BehaviorDesigner.Runtime.BehaviorTree), typeof(BehaviorDesigner.Runtime.Behavior), null);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        L.EndClass();
    }

    /// <summary>
    /// Lua脚本对象 == 的比较
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int op_Equality(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // A non-Object argument throws on this cast, and the catch below turns that into a Lua
            // error.
            UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
            // Uses Unity's overloaded Object equality, so a destroyed object compares equal to
            // null.
            bool o = obj == obj2;
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
    }
}
