/*
 * Binds a Lua class instance to a Unity GameObject and forwards Unity messages to it. The Seriable
 * holders keep named inspector values: object references, text read through a type tag, or a
 * Vector4 reinterpreted through a type tag, either singly or as lists. Init copies them into the
 * Lua instance table under their Name. Initialization is lazy: Awake, LuaModule or LuaClass each
 * run Init while no table exists, so a component referenced by another can be built before its own
 * Awake. Each callback then calls the same-named Lua function with the table as self, and
 * OnDestroy passes the table to LuaMain and disposes it.
 */
using UnityEngine;
using LuaInterface;
using System.Collections.Generic;

namespace DranoTec
{

    /// <summary>
    /// A named Unity object reference; Init binds obj itself, or the Lua table of the referenced
    /// LuaComponent when obj is one.
    /// </summary>
    [System.Serializable]
    public class SeriableObject
    {
        public string Name = string.Empty;
        public Object obj = null;
        public System.Type type = typeof(Object);

        public static SeriableObject CreateSeriableObject(string name, System.Type thisType)
        {
            return new SeriableObject() { Name = name, type = thisType };
        }
    }

    /// <summary>
    /// A named scalar kept as text. Init converts obj by type: "int" and "float" parse with a
    /// fallback of 0, "bool" is true only for the exact text "true", "string" passes through, and
    /// any other tag leaves the name unbound.
    /// </summary>
    [System.Serializable]
    public class SeriableValue
    {
        public string Name = string.Empty;
        public string obj = string.Empty;
        public string type = "string";

        public static SeriableValue CreateSeriableValue(string name, string thisType , string defaultValue)
        {
            return new SeriableValue() { Name = name, type = thisType , obj = defaultValue };
        }
    }

    /// <summary>
    /// A name plus a Vector4 that Init reinterprets by type: Vector3 and Vector2 drop the trailing
    /// components, Color maps x,y,z,w to r,g,b,a, and Quaternion treats x,y,z as Euler angles in
    /// degrees and ignores w.
    /// </summary>
    [System.Serializable]
    public class SeriableBasic
    {
        public string Name = string.Empty;
        public string type = "Vector4"; //Vector4,Vector3,Vector2,Quaternion,Color
        public Vector4 obj = Vector4.zero;

        public static SeriableBasic CreateSeriableBasic(string name, string thisType,Vector4 defaultValue)
        {
            return new SeriableBasic() { Name = name, type = thisType, obj = defaultValue };
        }
    }

    /// <summary>
    /// List form of SeriableObject; Init copies obj into a Lua table at indices starting from 1.
    /// </summary>
    [System.Serializable]
    public class SeriableObjectArray
    {
        public string Name = string.Empty;
        public List<Object> obj = new List<Object>();
        public System.Type type = typeof(Object);
        public string typestring = string.Empty;
        public static SeriableObjectArray CreateSeriableObjectArray(string name, System.Type thisType)
        {
            return new SeriableObjectArray() { Name = name, type = thisType, obj = new List<Object>() };
        }
    }

    [System.Serializable]
    public class SeriableValueArray
    {
        public string Name = string.Empty;
        public List<string> obj = new List<string>();
        public string type = "string";

        /// <summary>
        /// new List&lt;string&gt;(defaultValues) throws ArgumentNullException when defaultValues is
        /// null.
        /// </summary>
        public static SeriableValueArray CreateSeriableValueArray(string name, string thisType , string[] defaultValues)
        {
            return new SeriableValueArray() { Name = name, type = thisType , obj = new List<string>(defaultValues) };
        }
    }
    /// <summary>
    /// List form of SeriableBasic; elements reach Lua only when type is one of the five
    /// SeriableBasic tags, so with the default "string" tag the bound table stays empty.
    /// </summary>
    [System.Serializable]
    public class SeriableBasicArray
    {
        public string Name = string.Empty;
        public List<Vector4> obj = new List<Vector4>();
        public string type = "string";

        public static SeriableBasicArray CreateSeriableBasicArray(string name, string thisType)
        {
            return new SeriableBasicArray() { Name = name, type = thisType, obj = new List<Vector4>() };
        }
    }

    public class LuaComponent : MonoBehaviour
    {

        #region SaveVariables And Label
        /// <summary>
        /// This For Save Data
        /// </summary>
        [HideInInspector]
        public List<SeriableValueArray> seriableValueArrays;
        [HideInInspector]
        public List<SeriableObjectArray> seriableObjectArrays;
        [HideInInspector]
        public List<SeriableBasicArray> seriableBasicArrays;
        [HideInInspector]
        public List<SeriableValue> seriableValues;
        [HideInInspector]
        public List<SeriableObject> seriableObjects;
        [HideInInspector]
        public List<SeriableBasic> seriableBasics;
        #endregion

        #region for this code save the layout
        /// <summary>
        /// Besides keeping the inspector layout, these three flags decide whether trigger,
        /// collision and application messages are forwarded to Lua.
        /// </summary>
        [HideInInspector]
        public bool extend_funcs_Trigger;
        [HideInInspector]
        public bool extend_funcs_Collision;
        [HideInInspector]
        public bool extend_funcs_Application;

        #endregion

        /// <summary>
        /// Lua function names each Unity callback forwards to; each equals the name of its Unity
        /// message.
        /// </summary>
        protected static class FuncName
        {
            public static readonly string Awake = "Awake";
            public static readonly string OnEnable = "OnEnable";
            public static readonly string Start = "Start";
            public static readonly string Update = "Update";
            public static readonly string LateUpdate = "LateUpdate";
            public static readonly string OnDisable = "OnDisable";
            public static readonly string OnDestroy = "OnDestroy";
            public static readonly string OnTriggerEnter = "OnTriggerEnter";
            public static readonly string OnTriggerExit = "OnTriggerExit";
            public static readonly string OnTriggerStay = "OnTriggerStay";
            public static readonly string OnCollisionEnter = "OnCollisionEnter";
            public static readonly string OnCollisionExit = "OnCollisionExit";
            public static readonly string OnCollisionStay = "OnCollisionStay";
            public static readonly string OnApplicationPause = "OnApplicationPause";
            public static readonly string OnApplicationFocus = "OnApplicationFocus";
            public static readonly string OnApplicationQuit = "OnApplicationQuit";
        }

        public static bool isFirstLaunch = true;

        [Tooltip("script file")]
        public TextAsset LuaString;

        [HideInInspector]
        public string filePath = string.Empty;

        /// <summary>
        /// Lua class name handed to LuaMain when the table is built; when it is empty Init builds
        /// nothing and every Lua call becomes a no-op.
        /// </summary>
        [HideInInspector]
        public string useLuaClassName = string.Empty;

        /// <summary>
        /// The Lua instance table; null until Init builds it and again after OnDestroy. Every call
        /// helper pushes it first, so Lua methods receive it as self.
        /// </summary>
        private LuaTable mSelfLuaTable = null;

        /// <summary>
        /// Set from the Lua getClassName result at the end of Init; stays null when no class is set
        /// or getClassName is absent.
        /// </summary>
        private string LuaClassName;

        /// <summary>
        /// Runs Init only while no table exists, so repeated calls do nothing and a content string
        /// only matters on the call that builds the table. Always returns true, whether or not a
        /// table was built.
        /// </summary>
        public bool Initilize(string content)
        {
            if (mSelfLuaTable == null)
            {
                Init(content);
            }
            return true;
        }

        /// <summary>
        /// Builds the table on first access, which lets another component's Init bind this module
        /// before this component's Awake has run; returns null when useLuaClassName is empty.
        /// </summary>
        public LuaTable LuaModule
        {
            get
            {
                if (mSelfLuaTable == null)
                {
                    Initilize(null);
                }
                return mSelfLuaTable;
            }
        }

        /// <summary>
        /// Uses the same lazy Init while the name is null; when getClassName is absent each access
        /// calls Initilize again, which only rebuilds if the table is also missing.
        /// </summary>
        public string LuaClass
        {
            get
            {
                if (LuaClassName == null)
                {
                    Initilize(null);
                }
                return LuaClassName;
            }
        }

        /// <summary>
        /// A non-null content replaces useLuaClassName before the build. The table comes from
        /// LuaMain given the class name and this GameObject; then gameObject, transform, component
        /// and every serialized field are bound by Name in the order objects, values, basics and
        /// the three array kinds, so a later entry with a repeated Name overwrites an earlier one.
        /// </summary>
        protected virtual bool Init(string content = null)
        {
            if (content != null)
                useLuaClassName = content;
            if (useLuaClassName != null && !useLuaClassName.Equals(string.Empty))
            {
                mSelfLuaTable = LuaMain.getInstance().addLuaFromLuaClass(new object[] { useLuaClassName, gameObject });

                //  bind value
                mSelfLuaTable["gameObject"] = gameObject;
                mSelfLuaTable["transform"] = transform;
                mSelfLuaTable["component"] = this;
                if (seriableObjects != null)
                {
                    for (int i = 0; i < seriableObjects.Count; ++i)
                    {
                        SeriableObject so = seriableObjects[i];
                        // Another LuaComponent is bound as its Lua table rather than as the C#
                        // component, and LuaModule builds that table on demand.
                        if (so.obj is LuaComponent)
                        {
                            mSelfLuaTable[so.Name] = (so.obj as LuaComponent).LuaModule;
                        }
                        else
                        {
                            mSelfLuaTable[so.Name] = so.obj;
                        }
                    }
                }

                if (seriableValues != null)
                {
                    for (int i = 0; i < seriableValues.Count; ++i)
                    {
                        SeriableValue so = seriableValues[i];
                        // Example: type "int" with obj "12" binds 12, while "1.5" or an empty text
                        // fails int.TryParse and binds 0.
                        if (so.type.Equals("int"))
                        {
                            mSelfLuaTable[so.Name] = StrToInt(so.obj);
                        }
                        else if (so.type.Equals("float"))
                        {
                            mSelfLuaTable[so.Name] = StrToFloat(so.obj);
                        }
                        else if (so.type.Equals("bool"))
                        {
                            // The comparison is case-sensitive, so "True" binds false.
                            mSelfLuaTable[so.Name] = so.obj.Equals("true") ? true : false;
                        }
                        else if (so.type.Equals("string"))
                        {
                            mSelfLuaTable[so.Name] = so.obj;
                        }
                    }
                }

                if (seriableBasics != null)
                {
                    for (int i = 0; i < seriableBasics.Count; ++i)
                    {
                        SeriableBasic so = seriableBasics[i];
                        if (so.type.Equals("Vector4"))
                        {
                            mSelfLuaTable[so.Name] = so.obj;
                        }
                        else if (so.type.Equals("Vector3"))
                        {
                            mSelfLuaTable[so.Name] = new Vector3(so.obj.x, so.obj.y, so.obj.z);
                        }
                        else if (so.type.Equals("Vector2"))
                        {
                            mSelfLuaTable[so.Name] = new Vector2(so.obj.x, so.obj.y);
                        }
                        else if (so.type.Equals("Color"))
                        {
                            mSelfLuaTable[so.Name] = new Color(so.obj.x, so.obj.y, so.obj.z, so.obj.w);
                        }
                        else if (so.type.Equals("Quaternion"))
                        {
                            mSelfLuaTable[so.Name] = Quaternion.Euler(so.obj.x, so.obj.y, so.obj.z);
                        }
                    }
                }

                if (seriableObjectArrays != null && mSelfLuaTable != null)
                {
                    // CreateTable is a Lua method called with the instance as self to produce each
                    // array table; when the module defines none, no array of this kind is bound.
                    LuaFunction lf = mSelfLuaTable.GetLuaFunction("CreateTable");
                    if (lf != null)
                    {
                        for (int i = 0; i < seriableObjectArrays.Count; ++i)
                        {
                            SeriableObjectArray so = seriableObjectArrays[i];
                            if (mSelfLuaTable != null)
                            {
                                // CreateTable is called once for each array entry, and each
                                // entry's elements go into the table that call returns.
                                lf.BeginPCall();
                                lf.Push(mSelfLuaTable);
                                lf.PCall();
                                // The returned table is read between PCall and EndPCall, the same
                                // order every call helper here follows.
                                LuaTable table = lf.CheckLuaTable();
                                lf.EndPCall();
                                for (int j = 0; j < so.obj.Count; ++j)
                                {
                                    // Lua arrays start at 1, so list slot j goes to index j + 1.
                                    // Only an object whose exact type is LuaComponent is swapped
                                    // for its Lua table; a subclass instance is bound as the C#
                                    // object, unlike the single-object case.
                                    if (so.obj[j] != null && so.obj[j].GetType() == typeof(LuaComponent))
                                        table[j + 1] = (so.obj[j] as LuaComponent).LuaModule;
                                    else
                                        table[j + 1] = so.obj[j];
                                }
                                mSelfLuaTable[so.Name] = table;
                            }
                        }
                    }
                }

                if (seriableValueArrays != null && mSelfLuaTable != null)
                {
                    LuaFunction lf = mSelfLuaTable.GetLuaFunction("CreateTable");
                    if (lf != null)
                    {
                        for (int i = 0; i < seriableValueArrays.Count; ++i)
                        {
                            SeriableValueArray so = seriableValueArrays[i];
                            if (mSelfLuaTable != null)
                            {
                                lf.BeginPCall();
                                lf.Push(mSelfLuaTable);
                                lf.PCall();
                                LuaTable table = lf.CheckLuaTable();
                                lf.EndPCall();
                                for (int j = 0; j < so.obj.Count; ++j)
                                {
                                    // The tag is tested per element; with a tag matching none of
                                    // the four branches, the table is still bound but stays empty.
                                    if (so.type.Equals("int"))
                                    {
                                        table[j + 1] = StrToInt(so.obj[j]);
                                    }
                                    else if (so.type.Equals("float"))
                                    {
                                        table[j + 1] = StrToFloat(so.obj[j]);
                                    }
                                    else if (so.type.Equals("bool"))
                                    {
                                        table[j + 1] = so.obj[j].Equals("true") ? true : false;
                                    }
                                    else if (so.type.Equals("string"))
                                    {
                                        table[j + 1] = so.obj[j];
                                    }                                    
                                }
                                mSelfLuaTable[so.Name] = table;
                            }
                        }
                    }
                }

                if (seriableBasicArrays != null && mSelfLuaTable != null)
                {
                    LuaFunction lf = mSelfLuaTable.GetLuaFunction("CreateTable");
                    if (lf != null)
                    {
                        for (int i = 0; i < seriableBasicArrays.Count; ++i)
                        {
                            SeriableBasicArray so = seriableBasicArrays[i];
                            if (mSelfLuaTable != null)
                            {
                                lf.BeginPCall();
                                lf.Push(mSelfLuaTable);
                                lf.PCall();
                                LuaTable table = lf.CheckLuaTable();
                                lf.EndPCall();
                                for (int j = 0; j < so.obj.Count; ++j)
                                {
                                    // Each stored Vector4 is converted by the same type rules
                                    // SeriableBasic uses.
                                    Vector4 v = so.obj[j];
                                    if (so.type.Equals("Vector4"))
                                    {
                                        table[j + 1] = v;
                                    }
                                    else if (so.type.Equals("Vector3"))
                                    {
                                        table[j + 1] = new Vector3(v.x, v.y, v.z);
                                    }
                                    else if (so.type.Equals("Vector2"))
                                    {
                                        table[j + 1] = new Vector2(v.x, v.y);
                                    }
                                    else if (so.type.Equals("Color"))
                                    {
                                        table[j + 1] = new Color(v.x, v.y, v.z, v.w);
                                    }
                                    else if (so.type.Equals("Quaternion"))
                                    {
                                        table[j + 1] = Quaternion.Euler(v.x, v.y, v.z);
                                    }
                                }
                                mSelfLuaTable[so.Name] = table;
                            }
                        }
                    }
                }

                // Called after every field is bound, so getClassName runs on the fully populated
                // instance.
                LuaClassName = CallLuaFunctionRString("getClassName");
            }
            return true;
        }

        /// <summary>
        /// Passes an animation event's string argument to the Lua AniEventParser function; Unity
        /// animation events can call this public method by name.
        /// </summary>
        public void LuaAniEvent(string json = null)
        {
            CallLuaFunction("AniEventParser", json);
        }

        /// <summary>
        /// Same calling pattern as CallLuaFunction, but reads the Lua return value as a string;
        /// returns null when there is no table or no such function.
        /// </summary>
        private string CallLuaFunctionRString(string name, params object[] args)
        {
            string result = null;
            if (mSelfLuaTable != null)
            {
                LuaFunction func = mSelfLuaTable.GetLuaFunction(name);
                if (null == func)
                {
                    return result;
                }

                func.BeginPCall();
                func.Push(mSelfLuaTable);
                foreach (object t in args)
                {
                    func.Push(t);
                }
                func.PCall();
                result = func.CheckString();
                func.EndPCall();
            }
            return result;
        }

        /// <summary>
        /// Calls a Lua method by name with the instance table pushed first as self, then args in
        /// order. A missing table or function is skipped without error, so every Unity callback
        /// below is optional in the Lua class.
        /// </summary>
        public void CallLuaFunction(string name, params object[] args)
        {
            if (mSelfLuaTable != null)
            {
                LuaFunction func = mSelfLuaTable.GetLuaFunction(name);
                if (null == func)
                {
                    return;
                }

                func.BeginPCall();
                func.Push(mSelfLuaTable);
                foreach (object t in args)
                {
                    func.Push(t);
                }
                func.PCall();
                func.EndPCall();
            }
        }

        /// <summary>
        /// Calls the given table's own Create function with the table as self and returns the table
        /// it yields, or null when the table or the function is missing.
        /// </summary>
        private LuaTable Create(LuaTable table)
        {
            LuaTable result = null;
            if (table != null)
            {
                LuaFunction func = table.GetLuaFunction("Create");
                if (null == func)
                {
                    return null;
                }
                func.BeginPCall();
                func.Push(table);
                func.PCall();
                result = func.CheckLuaTable();
                func.EndPCall();
            }
            return result;
        }

        /// <summary>
        /// Calls BindProperty on the given table with the table as self followed by args; returns
        /// without a call when the table or the function is missing.
        /// </summary>
        private void BindProperty(LuaTable table, params object[] args)
        {
            LuaTable result = null;
            if (table != null)
            {
                LuaFunction func = table.GetLuaFunction("BindProperty");
                if (null == func)
                {
                    return;
                }
                func.BeginPCall();
                func.Push(table);
                foreach (object t in args)
                {
                    func.Push(t);
                }
                func.PCall();
                func.EndPCall();
            }
        }

        /// <summary>
        /// Sends the Lua Awake callback again without initializing; does nothing while no table has
        /// been built.
        /// </summary>
        public void CallAwake()
        {
            CallLuaFunction(FuncName.Awake);   
        }

        /// <summary>
        /// Initilize always returns true, so Lua Awake is called whenever a table exists, including
        /// one LuaModule built earlier.
        /// </summary>
        void Awake()
        {
            if (Initilize(null))
            {
                CallLuaFunction(FuncName.Awake);
            }
        }

        void OnEnable()
        {
            CallLuaFunction(FuncName.OnEnable);
        }

        void Start()
        {
            CallLuaFunction(FuncName.Start);
        }

        /// <summary>
        /// Passes the frame's delta time in seconds as the only argument after self; LateUpdate
        /// does the same.
        /// </summary>
        void Update()
        {
            CallLuaFunction(FuncName.Update, Time.deltaTime);
        }

        void LateUpdate()
        {
            CallLuaFunction(FuncName.LateUpdate, Time.deltaTime);
        }

        void OnDisable()
        {
            CallLuaFunction(FuncName.OnDisable);
        }
    	
		/// <summary>
		/// LuaMain.CallOnDestroy receives the table before it is disposed, and receives null when
		/// none was built. Clearing the field afterwards turns later call helpers into no-ops.
		/// </summary>
		void OnDestroy()
		{
			Debug.Log ("C# OnDestroy "+useLuaClassName);
            LuaMain.getInstance().CallOnDestroy(mSelfLuaTable);
            if (null != mSelfLuaTable)
            {
                mSelfLuaTable.Dispose(true);
                mSelfLuaTable = null;
            }
		}

        /// <summary>
        /// Parses with float.TryParse under the current culture; null or unparsable text gives 0,
        /// so a mistyped inspector value becomes 0 without a warning.
        /// </summary>
        float StrToFloat(object FloatString)
        {
            if(FloatString != null)
            {
                float thisFloat;
                if(float.TryParse(FloatString.ToString(), out thisFloat))
                {
                    return thisFloat;
                }
                else
                {
                    return 0;
                }
            }            
            return 0;
        }

        /// <summary>
        /// Integer form of StrToFloat: "42" gives 42, while "4.2", a number outside the int range
        /// or null gives 0.
        /// </summary>
        int StrToInt(object FloatString)
        {
            if (FloatString != null)
            {
                int thisFloat;
                if (int.TryParse(FloatString.ToString(), out thisFloat))
                {
                    return thisFloat;
                }
                else
                {
                    return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Trigger callbacks reach Lua only when extend_funcs_Trigger is set; the Collider is
        /// passed after self.
        /// </summary>
        void OnTriggerEnter(Collider collider)
        {
            if (extend_funcs_Trigger)
            {
                CallLuaFunction(FuncName.OnTriggerEnter, collider);
            }
        }

        void OnTriggerExit(Collider collider)
        {
            if (extend_funcs_Trigger)
            {
                CallLuaFunction(FuncName.OnTriggerExit, collider);
            }
        }

        void OnTriggerStay(Collider collider)
        {
            if (extend_funcs_Trigger)
            {
                CallLuaFunction(FuncName.OnTriggerStay, collider);
            }
        }

        /// <summary>
        /// Collision callbacks reach Lua only when extend_funcs_Collision is set; the Collision
        /// data is passed after self.
        /// </summary>
        void OnCollisionEnter(Collision collisionInfo)
        {
            if (extend_funcs_Collision)
            {
                CallLuaFunction(FuncName.OnCollisionEnter, collisionInfo);
            }
        }

        void OnCollisionExit(Collision collisionInfo)
        {
            if (extend_funcs_Collision)
            {
                CallLuaFunction(FuncName.OnCollisionExit, collisionInfo);
            }
        }

        void OnCollisionStay(Collision collisionInfo)
        {
            if (extend_funcs_Collision)
            {
                CallLuaFunction(FuncName.OnCollisionStay, collisionInfo);
            }
        }

        /// <summary>
        /// Application callbacks reach Lua only when extend_funcs_Application is set; the pause or
        /// focus flag is passed after self.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            if (extend_funcs_Application)
            {
                CallLuaFunction(FuncName.OnApplicationPause, pauseStatus);
            }
        }

        void OnApplicationFocus(bool hasFocus)
        {
            if (extend_funcs_Application)
            {
                CallLuaFunction(FuncName.OnApplicationFocus, hasFocus);
            }
        }

        void OnApplicationQuit()
        {
            if (extend_funcs_Application)
            {
                CallLuaFunction(FuncName.OnApplicationQuit);
            }
        }
    }

}
