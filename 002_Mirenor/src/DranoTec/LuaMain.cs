using System.IO;
using LuaInterface;
using UnityEngine;

namespace DranoTec
{
    /// <summary>
    /// Host of the app's one Lua VM. getInstance boots it on first use: a LuaState with every
    /// wrapped class bound (LuaBinder), the delegate factory ready, and the unpacked Lua folder
    /// (persistentDataPath/Lua) as its search path. Relative search paths ("Books/B1/B1_Lua") are
    /// taken inside that folder. A script error while running a file or binding a class is logged
    /// and the caller goes on, as the player logs an uncaught script error.
    /// </summary>
    public class LuaMain
    {
        static LuaMain instance;
        readonly LuaState lua;

        protected LuaMain()
        {
            lua = new LuaState();
            lua.Start();
            LuaBinder.Bind(lua);
            DelegateFactory.Init();
            lua.AddSearchPath(LuaRoot);
        }

        public static string LuaRoot { get { return Application.persistentDataPath + "/Lua"; } }

        public LuaState luaState { get { return lua; } }

        public static LuaMain getInstance()
        {
            if (instance == null)
            {
                instance = new LuaMain();
            }
            return instance;
        }

        public static void AddSearchPath(string path)
        {
            getInstance().lua.AddSearchPath(Path.IsPathRooted(path) ? path : LuaRoot + "/" + path);
        }

        public void ClearSearchPath()
        {
            lua.ClearSearchPath();
        }

        public void DoFile(string fileName)
        {
            try
            {
                lua.DoFile(fileName);
            }
            catch (LuaException e)
            {
                Debug.LogError(e.Message);
            }
        }

        /// <summary>
        /// args = { class name, GameObject }. Returns a new instance table of the Lua class (the
        /// global of that name, else the module of that name), whose lookups fall back to the class.
        /// If the class cannot be loaded the error is logged and an empty table comes back, so the
        /// component stays inert.
        /// </summary>
        public LuaTable addLuaFromLuaClass(object[] args)
        {
            LuaTable self = lua.NewTable();
            string className = args[0] as string;
            try
            {
                self.Parent = lua.GetTable(className) ?? lua.Require(className) as LuaTable;
            }
            catch (LuaException e)
            {
                Debug.LogError(e.Message);
            }
            return self;
        }

        /// <summary>Calls the instance's OnDestroy(self), if it has one.</summary>
        public void CallOnDestroy(LuaTable self)
        {
            LuaFunction func = self == null ? null : self.GetLuaFunction("OnDestroy");
            if (func == null)
            {
                return;
            }
            try
            {
                func.Call(self);
            }
            catch (LuaException e)
            {
                Debug.LogError(e.Message);
            }
        }

        /// <summary>The LuaComponent bound to the Lua class luaClassName on go or below it, or null.</summary>
        public static LuaComponent GetLuaComponent(GameObject go, string luaClassName)
        {
            if (go == null)
            {
                return null;
            }
            foreach (LuaComponent c in go.GetComponentsInChildren<LuaComponent>(true))
            {
                if (c.useLuaClassName == luaClassName || c.LuaClass == luaClassName)
                {
                    return c;
                }
            }
            return null;
        }

        public static void Dispose()
        {
            if (instance != null)
            {
                instance.lua.Dispose();
                instance = null;
            }
        }
    }
}

namespace Mirenor.DranoTec
{
    /// <summary>
    /// The same host seen from the Mirenor.DranoTec namespace (Loading imports it).
    /// </summary>
    public class LuaMain : global::DranoTec.LuaMain
    {
        LuaMain()
        {
        }
    }
}
