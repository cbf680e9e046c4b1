/*
 * Adapts typed C# callback signatures to Lua functions, covering tween getters and setters, Unity
 * engine callbacks, Spine animation callbacks, scene events, load-result actions and touch
 * handlers. Each class holds a Lua function and an optional table through the inherited func and
 * self fields, and offers two entry points. Call pushes the C# arguments in declaration order,
 * runs the function in protected mode, and for getters converts the Lua return value. CallWithSelf
 * does the same after first pushing the stored table, so Lua receives it as the first parameter,
 * like a method call. Every push and result read happens between BeginPCall and EndPCall, with
 * PCall between the pushes and the read.
 */
using Spine.Unity;
public static partial class DelegateFactory 
{
    partial class DG_Tweening_Core_DOGetter_string_Event : LuaInterface.LuaDelegate
    {
        /// <summary>
        /// Getter with a bound table and no other arguments: the table is the only thing pushed, so
        /// inside Lua it is the first and only parameter. The value the function returns is
        /// converted by CheckString into a C# string.
        /// </summary>
        public string CallWithSelf()
        {
            func.BeginPCall();
            func.Push(this.self);
            func.PCall();
            // The result is read after PCall has run and before EndPCall closes the call. Moving
            // this read below EndPCall would mean reading the return value after the call frame
            // has been ended.
            string result = func.CheckString();
            func.EndPCall();
            return result;
        }
    }

    /// <summary>
    /// Setter that forwards one string into Lua. It returns nothing, so neither method reads
    /// anything back after PCall.
    /// </summary>
    class DG_Tweening_Core_DOSetter_string_Event : LuaInterface.LuaDelegate
    {
        /// <summary>
        /// Passes only the function to the base and supplies no table. This overload pairs with
        /// Call, since CallWithSelf pushes this.self and this constructor gives the base nothing to
        /// store there.
        /// </summary>
        public DG_Tweening_Core_DOSetter_string_Event(LuaInterface.LuaFunction func) : base(func) { }
        /// <summary>
        /// Also hands a table to the base. CallWithSelf pushes this.self ahead of the arguments, so
        /// the Lua function receives it as its first parameter.
        /// </summary>
        public DG_Tweening_Core_DOSetter_string_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// Fixed sequence: BeginPCall opens the call, Push places the string as the single
        /// argument, PCall runs the function, and EndPCall closes it. Arguments must be pushed
        /// before PCall or the function runs without them.
        /// </summary>
        public void Call(string param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// Same sequence with the table pushed first. For a Lua function f(t, v),
        /// CallWithSelf("abc") yields t = the bound table and v = "abc". Swapping the two pushes
        /// would swap those parameters.
        /// </summary>
        public void CallWithSelf(string param0)
        {
            func.BeginPCall();
            func.Push(this.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Getter returning a Vector2. CheckVector2 converts the Lua return value, so the function must
    /// produce something that check accepts.
    /// </summary>
    class DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event(LuaInterface.LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// No arguments are pushed, so the Lua function runs with none. The converted value is held
        /// in result so it can be returned after EndPCall has closed the call.
        /// </summary>
        public UnityEngine.Vector2 Call()
        {
            func.BeginPCall();
            func.PCall();
            UnityEngine.Vector2 result = func.CheckVector2();
            func.EndPCall();
            return result;
        }

        /// <summary>
        /// Pushes the table as the sole argument, then reads the Vector2 at the same point as Call
        /// does.
        /// </summary>
        public UnityEngine.Vector2 CallWithSelf()
        {
            func.BeginPCall();
            func.Push(this.self);
            func.PCall();
            UnityEngine.Vector2 result = func.CheckVector2();
            func.EndPCall();
            return result;
        }
    }

    /// <summary>
    /// Setter taking a Vector2, with the same begin/push/call/end shape as the string setter.
    /// </summary>
    class DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event(LuaInterface.LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// C# overload resolution picks the Push overload for the Vector2's static type at compile
        /// time. Changing the parameter type changes which overload is used.
        /// </summary>
        public void Call(UnityEngine.Vector2 param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// The table goes first and the vector second, matching a Lua signature of (self, value).
        /// </summary>
        public void CallWithSelf(UnityEngine.Vector2 param0)
        {
            func.BeginPCall();
            func.Push(this.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Getter returning a Vector3, converted by CheckVector3 while the call is still open.
    /// </summary>
    class DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event(LuaInterface.LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// Runs the function with no arguments, then converts its return value before closing the
        /// call.
        /// </summary>
        public UnityEngine.Vector3 Call()
        {
            func.BeginPCall();
            func.PCall();
            UnityEngine.Vector3 result = func.CheckVector3();
            func.EndPCall();
            return result;
        }

        /// <summary>
        /// Variant that passes the bound table as the only argument before reading the Vector3.
        /// </summary>
        public UnityEngine.Vector3 CallWithSelf()
        {
            func.BeginPCall();
            func.Push(this.self);
            func.PCall();
            UnityEngine.Vector3 result = func.CheckVector3();
            func.EndPCall();
            return result;
        }
    }

    /// <summary>
    /// Setter forwarding a Vector3 as a single Lua argument.
    /// </summary>
    class DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event(LuaInterface.LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// The vector is the only value pushed, so it becomes the Lua function's first parameter.
        /// </summary>
        public void Call(UnityEngine.Vector3 param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// Table first, vector second. The Lua function therefore sees the vector as its second
        /// parameter.
        /// </summary>
        public void CallWithSelf(UnityEngine.Vector3 param0)
        {
            func.BeginPCall();
            func.Push(this.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Getter returning a Vector4, converted by CheckVector4.
    /// </summary>
    class DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event(LuaInterface.LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// No inputs; the converted result is kept until EndPCall has run.
        /// </summary>
        public UnityEngine.Vector4 Call()
        {
            func.BeginPCall();
            func.PCall();
            UnityEngine.Vector4 result = func.CheckVector4();
            func.EndPCall();
            return result;
        }

        /// <summary>
        /// Bound-table variant of the Vector4 getter.
        /// </summary>
        public UnityEngine.Vector4 CallWithSelf()
        {
            func.BeginPCall();
            func.Push(this.self);
            func.PCall();
            UnityEngine.Vector4 result = func.CheckVector4();
            func.EndPCall();
            return result;
        }
    }

    /// <summary>
    /// Setter forwarding a Vector4.
    /// </summary>
    class DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event(LuaInterface.LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// Single push of the Vector4 through the overload matching its static type.
        /// </summary>
        public void Call(UnityEngine.Vector4 param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// Table then Vector4, in that order.
        /// </summary>
        public void CallWithSelf(UnityEngine.Vector4 param0)
        {
            func.BeginPCall();
            func.Push(this.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Getter returning a Quaternion, converted with CheckQuaternion.
    /// </summary>
    class DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event(LuaInterface.LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// Runs the function without arguments and converts its return value before closing the
        /// call.
        /// </summary>
        public UnityEngine.Quaternion Call()
        {
            func.BeginPCall();
            func.PCall();
            UnityEngine.Quaternion result = func.CheckQuaternion();
            func.EndPCall();
            return result;
        }

        /// <summary>
        /// Same as Call, but the table is pushed as the only argument.
        /// </summary>
        public UnityEngine.Quaternion CallWithSelf()
        {
            func.BeginPCall();
            func.Push(this.self);
            func.PCall();
            UnityEngine.Quaternion result = func.CheckQuaternion();
            func.EndPCall();
            return result;
        }
    }

    /// <summary>
    /// Setter forwarding a Quaternion to Lua.
    /// </summary>
    class DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event(LuaInterface.LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// The rotation is the single argument.
        /// </summary>
        public void Call(UnityEngine.Quaternion param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// Table first, rotation second.
        /// </summary>
        public void CallWithSelf(UnityEngine.Quaternion param0)
        {
            func.BeginPCall();
            func.Push(this.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Getter returning a Color, converted with CheckColor.
    /// </summary>
    class DG_Tweening_Core_DOGetter_UnityEngine_Color_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Color_Event(LuaInterface.LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_UnityEngine_Color_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// No arguments; the result is read between PCall and EndPCall.
        /// </summary>
        public UnityEngine.Color Call()
        {
            func.BeginPCall();
            func.PCall();
            UnityEngine.Color result = func.CheckColor();
            func.EndPCall();
            return result;
        }

        /// <summary>
        /// Bound-table variant of the Color getter.
        /// </summary>
        public UnityEngine.Color CallWithSelf()
        {
            func.BeginPCall();
            func.Push(this.self);
            func.PCall();
            UnityEngine.Color result = func.CheckColor();
            func.EndPCall();
            return result;
        }
    }

    /// <summary>
    /// Setter forwarding a Color.
    /// </summary>
    class DG_Tweening_Core_DOSetter_UnityEngine_Color_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Color_Event(LuaInterface.LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_UnityEngine_Color_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// The Color is the single argument.
        /// </summary>
        public void Call(UnityEngine.Color param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// Table then Color.
        /// </summary>
        public void CallWithSelf(UnityEngine.Color param0)
        {
            func.BeginPCall();
            func.Push(this.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Unlike the vector, rotation and color getters, Rect has no dedicated check call here. The
    /// result is fetched as an object with CheckObject(typeof(Rect)) and then unboxed by the cast.
    /// </summary>
    class DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event(LuaInterface.LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public UnityEngine.Rect Call()
        {
            func.BeginPCall();
            func.PCall();
            // Unboxing cast: a boxed Rect converts directly. Any other object makes the cast throw
            // InvalidCastException, and a null makes it throw NullReferenceException.
            UnityEngine.Rect result = (UnityEngine.Rect)func.CheckObject(typeof(UnityEngine.Rect));
            func.EndPCall();
            return result;
        }

        /// <summary>
        /// Pushes the table, then reads and unboxes the Rect exactly as Call does.
        /// </summary>
        public UnityEngine.Rect CallWithSelf()
        {
            func.BeginPCall();
            func.Push(this.self);
            func.PCall();
            // Same unboxing rule as in Call: the object returned must be a boxed Rect.
            UnityEngine.Rect result = (UnityEngine.Rect)func.CheckObject(typeof(UnityEngine.Rect));
            func.EndPCall();
            return result;
        }
    }

    /// <summary>
    /// Setter forwarding a Rect. The push uses PushValue rather than a Push overload.
    /// </summary>
    class DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event(LuaInterface.LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Rect param0)
        {
            func.BeginPCall();
            // Rect is a struct, so it goes through PushValue, the value-type push, rather than a
            // type-specific Push.
            func.PushValue(param0);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// Table through Push, then the Rect through PushValue. The differing push calls still keep
        /// parameter order: table first.
        /// </summary>
        public void CallWithSelf(UnityEngine.Rect param0)
        {
            func.BeginPCall();
            func.Push(this.self);
            func.PushValue(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Getter for RectOffset, a reference type, fetched through CheckObject with its type.
    /// </summary>
    class DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event(LuaInterface.LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public UnityEngine.RectOffset Call()
        {
            func.BeginPCall();
            func.PCall();
            // Because RectOffset is a class, the cast is a reference conversion. It lets a null
            // through as null, and throws InvalidCastException only for an object of another type.
            UnityEngine.RectOffset result = (UnityEngine.RectOffset)func.CheckObject(typeof(UnityEngine.RectOffset));
            func.EndPCall();
            return result;
        }

        /// <summary>
        /// Bound-table variant; the result conversion is unchanged.
        /// </summary>
        public UnityEngine.RectOffset CallWithSelf()
        {
            func.BeginPCall();
            func.Push(this.self);
            func.PCall();
            UnityEngine.RectOffset result = (UnityEngine.RectOffset)func.CheckObject(typeof(UnityEngine.RectOffset));
            func.EndPCall();
            return result;
        }
    }

    /// <summary>
    /// Setter forwarding a RectOffset instance.
    /// </summary>
    class DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event(LuaInterface.LuaFunction func) : base(func) { }
        public DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.RectOffset param0)
        {
            func.BeginPCall();
            // The instance goes through PushObject, the general object push, instead of a Push
            // overload.
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// Table via Push, then the RectOffset via PushObject.
        /// </summary>
        public void CallWithSelf(UnityEngine.RectOffset param0)
        {
            func.BeginPCall();
            func.Push(this.self);
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving a Camera, forwarded as the single Lua argument.
    /// </summary>
    class UnityEngine_Camera_CameraCallback_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_Camera_CameraCallback_Event(LuaInterface.LuaFunction func) : base(func) { }
        public UnityEngine_Camera_CameraCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Camera param0)
        {
            func.BeginPCall();
            // The Camera is pushed through the Push overload that overload resolution picks for
            // its static type.
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(UnityEngine.Camera param0)
        {
            func.BeginPCall();
            // Table first, so the Camera arrives as the Lua function's second parameter.
            func.Push(this.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Parameterless callback with no return value.
    /// </summary>
    class UnityEngine_Canvas_WillRenderCanvases_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_Canvas_WillRenderCanvases_Event(LuaInterface.LuaFunction func) : base(func) { }
        public UnityEngine_Canvas_WillRenderCanvases_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call()
        {
            // With nothing to push and nothing to read, this uses the function's own Call in place
            // of the explicit begin/push/call/end sequence used everywhere else in the file.
            func.Call();
        }

        /// <summary>
        /// The self variant cannot use that shortcut because it must push the table, so it spells
        /// out the full sequence.
        /// </summary>
        public void CallWithSelf()
        {
            func.BeginPCall();
            func.Push(this.self);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback with three arguments: a string, a bool and another string.
    /// </summary>
    class UnityEngine_Application_AdvertisingIdentifierCallback_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_Application_AdvertisingIdentifierCallback_Event(LuaInterface.LuaFunction func) : base(func) { }
        public UnityEngine_Application_AdvertisingIdentifierCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// Arguments are pushed left to right and so keep their order in Lua. Call("a", true, "b")
        /// gives the Lua function the parameters ("a", true, "b").
        /// </summary>
        public void Call(string param0, bool param1, string param2)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// With a table, the same call gives the Lua function (table, "a", true, "b"). Every
        /// argument shifts one position to the right.
        /// </summary>
        public void CallWithSelf(string param0, bool param1, string param2)
        {
            func.BeginPCall();
            func.Push(this.self);
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving two strings and a LogType.
    /// </summary>
    class UnityEngine_Application_LogCallback_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_Application_LogCallback_Event(LuaInterface.LuaFunction func) : base(func) { }
        public UnityEngine_Application_LogCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// The LogType enum value goes through whichever Push overload C# resolves for that enum
        /// type. The two strings keep their order ahead of it.
        /// </summary>
        public void Call(string param0, string param1, UnityEngine.LogType param2)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// Table first, then the two strings, then the log type.
        /// </summary>
        public void CallWithSelf(string param0, string param1, UnityEngine.LogType param2)
        {
            func.BeginPCall();
            func.Push(this.self);
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving a float array.
    /// </summary>
    class UnityEngine_AudioClip_PCMReaderCallback_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_AudioClip_PCMReaderCallback_Event(LuaInterface.LuaFunction func) : base(func) { }
        public UnityEngine_AudioClip_PCMReaderCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// The array is pushed as one argument; its length is neither checked nor changed here.
        /// </summary>
        public void Call(float[] param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// Table first, array second.
        /// </summary>
        public void CallWithSelf(float[] param0)
        {
            func.BeginPCall();
            func.Push(this.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving a single int.
    /// </summary>
    class UnityEngine_AudioClip_PCMSetPositionCallback_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_AudioClip_PCMSetPositionCallback_Event(LuaInterface.LuaFunction func) : base(func) { }
        public UnityEngine_AudioClip_PCMSetPositionCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        /// <summary>
        /// The int is the only argument.
        /// </summary>
        public void Call(int param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// Table then int.
        /// </summary>
        public void CallWithSelf(int param0)
        {
            func.BeginPCall();
            func.Push(this.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving a RectTransform.
    /// </summary>
    class UnityEngine_RectTransform_ReapplyDrivenProperties_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_RectTransform_ReapplyDrivenProperties_Event(LuaInterface.LuaFunction func) : base(func) { }
        public UnityEngine_RectTransform_ReapplyDrivenProperties_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.RectTransform param0)
        {
            func.BeginPCall();
            // The RectTransform is pushed through the Push overload matching its static type.
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(UnityEngine.RectTransform param0)
        {
            // Table first, then the RectTransform.
            func.BeginPCall();
            func.Push(this.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving a single bool.
    /// </summary>
    class UnityEngine_Events_UnityAction_bool_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_Events_UnityAction_bool_Event(LuaInterface.LuaFunction func) : base(func) { }
        public UnityEngine_Events_UnityAction_bool_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(bool param0)
        {
            func.BeginPCall();
            // The bool is the only argument.
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(bool param0)
        {
            // Table then bool.
            func.BeginPCall();
            func.Push(this.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving a SkeletonGraphic; that type resolves through the Spine.Unity using at
    /// the top.
    /// </summary>
    class SkeletonGraphic_UpdateDelegate_Event : LuaInterface.LuaDelegate
    {
        public SkeletonGraphic_UpdateDelegate_Event(LuaInterface.LuaFunction func) : base(func) { }
        public SkeletonGraphic_UpdateDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(SkeletonGraphic param0)
        {
            func.BeginPCall();
            // The component is pushed through the Push overload chosen for its static type.
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(SkeletonGraphic param0)
        {
            // Table then component.
            func.BeginPCall();
            func.Push(this.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving a SkeletonRenderer, forwarded the same way as the SkeletonGraphic
    /// callback.
    /// </summary>
    class SkeletonRenderer_SkeletonRendererDelegate_Event : LuaInterface.LuaDelegate
    {
        public SkeletonRenderer_SkeletonRendererDelegate_Event(LuaInterface.LuaFunction func) : base(func) { }
        public SkeletonRenderer_SkeletonRendererDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(SkeletonRenderer param0)
        {
            func.BeginPCall();
            // Single push of the renderer.
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(SkeletonRenderer param0)
        {
            // Table first, renderer second.
            func.BeginPCall();
            func.Push(this.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving an ISkeletonAnimation. Its parameter is an interface type, so it goes
    /// through PushObject rather than a Push overload.
    /// </summary>
    class UpdateBonesDelegate_Event : LuaInterface.LuaDelegate
    {
        public UpdateBonesDelegate_Event(LuaInterface.LuaFunction func) : base(func) { }
        public UpdateBonesDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(ISkeletonAnimation param0)
        {
            func.BeginPCall();
            // PushObject receives the instance as declared by the interface.
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(ISkeletonAnimation param0)
        {
            // Table via Push, then the interface instance via PushObject.
            func.BeginPCall();
            func.Push(this.self);
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving an AnimationState and an int. The state goes through PushObject and the
    /// int through Push.
    /// </summary>
    class Spine_AnimationState_StartEndDelegate_Event : LuaInterface.LuaDelegate
    {
        public Spine_AnimationState_StartEndDelegate_Event(LuaInterface.LuaFunction func) : base(func) { }
        public Spine_AnimationState_StartEndDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(Spine.AnimationState param0, int param1)
        {
            func.BeginPCall();
            // Argument order is state then int. Call(state, 2) gives Lua (state, 2).
            func.PushObject(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(Spine.AnimationState param0, int param1)
        {
            // With a table, Lua receives (table, state, int).
            func.BeginPCall();
            func.Push(this.self);
            func.PushObject(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving an AnimationState, an int and a Spine.Event. Both Spine objects go
    /// through PushObject.
    /// </summary>
    class Spine_AnimationState_EventDelegate_Event : LuaInterface.LuaDelegate
    {
        public Spine_AnimationState_EventDelegate_Event(LuaInterface.LuaFunction func) : base(func) { }
        public Spine_AnimationState_EventDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(Spine.AnimationState param0, int param1, Spine.Event param2)
        {
            func.BeginPCall();
            // Three pushes in declaration order: object, int, object.
            func.PushObject(param0);
            func.Push(param1);
            func.PushObject(param2);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(Spine.AnimationState param0, int param1, Spine.Event param2)
        {
            // Table first, then the same three arguments in the same order.
            func.BeginPCall();
            func.Push(this.self);
            func.PushObject(param0);
            func.Push(param1);
            func.PushObject(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving an AnimationState and two ints.
    /// </summary>
    class Spine_AnimationState_CompleteDelegate_Event : LuaInterface.LuaDelegate
    {
        public Spine_AnimationState_CompleteDelegate_Event(LuaInterface.LuaFunction func) : base(func) { }
        public Spine_AnimationState_CompleteDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(Spine.AnimationState param0, int param1, int param2)
        {
            func.BeginPCall();
            // The state goes through PushObject and each int through Push; the ints keep their
            // order, so Call(s, 1, 3) gives Lua (s, 1, 3).
            func.PushObject(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(Spine.AnimationState param0, int param1, int param2)
        {
            // Table first, then state and both ints.
            func.BeginPCall();
            func.Push(this.self);
            func.PushObject(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving a Scene and a LoadSceneMode.
    /// </summary>
    class UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode_Event(LuaInterface.LuaFunction func) : base(func) { }
        public UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.SceneManagement.Scene param0, UnityEngine.SceneManagement.LoadSceneMode param1)
        {
            func.BeginPCall();
            // Scene is a struct and goes through PushValue; the LoadSceneMode enum that follows
            // goes through Push.
            func.PushValue(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(UnityEngine.SceneManagement.Scene param0, UnityEngine.SceneManagement.LoadSceneMode param1)
        {
            // Table via Push, Scene via PushValue, mode via Push, in that order.
            func.BeginPCall();
            func.Push(this.self);
            func.PushValue(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving one Scene.
    /// </summary>
    class UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_Event(LuaInterface.LuaFunction func) : base(func) { }
        public UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.SceneManagement.Scene param0)
        {
            func.BeginPCall();
            // The Scene struct is the only argument and uses PushValue.
            func.PushValue(param0);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(UnityEngine.SceneManagement.Scene param0)
        {
            // Table first, Scene second.
            func.BeginPCall();
            func.Push(this.self);
            func.PushValue(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Callback receiving two Scene values.
    /// </summary>
    class UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene_Event(LuaInterface.LuaFunction func) : base(func) { }
        public UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.SceneManagement.Scene param0, UnityEngine.SceneManagement.Scene param1)
        {
            func.BeginPCall();
            // Both Scenes go through PushValue in declaration order, so the first C# argument is
            // the first Lua parameter.
            func.PushValue(param0);
            func.PushValue(param1);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(UnityEngine.SceneManagement.Scene param0, UnityEngine.SceneManagement.Scene param1)
        {
            func.BeginPCall();
            // Table first, then the two Scenes in their original order.
            func.Push(this.self);
            func.PushValue(param0);
            func.PushValue(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Action receiving a bool and a Texture.
    /// </summary>
    class System_Action_bool_UnityEngine_Texture_Event : LuaInterface.LuaDelegate
    {
        public System_Action_bool_UnityEngine_Texture_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_bool_UnityEngine_Texture_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(bool param0, UnityEngine.Texture param1)
        {
            func.BeginPCall();
            // The bool comes first and the Texture second, matching the C# parameter order.
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(bool param0, UnityEngine.Texture param1)
        {
            func.BeginPCall();
            // Table first, then bool and Texture.
            func.Push(this.self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Action receiving a bool and a GameObject, with the same layout as the Texture action.
    /// </summary>
    class System_Action_bool_UnityEngine_GameObject_Event : LuaInterface.LuaDelegate
    {
        public System_Action_bool_UnityEngine_GameObject_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_bool_UnityEngine_GameObject_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(bool param0, UnityEngine.GameObject param1)
        {
            func.BeginPCall();
            // The bool is pushed before the GameObject.
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(bool param0, UnityEngine.GameObject param1)
        {
            func.BeginPCall();
            // Table first, then bool and GameObject.
            func.Push(this.self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Action receiving a bool and an AssetBundle.
    /// </summary>
    class System_Action_bool_UnityEngine_AssetBundle_Event : LuaInterface.LuaDelegate
    {
        public System_Action_bool_UnityEngine_AssetBundle_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_bool_UnityEngine_AssetBundle_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(bool param0, UnityEngine.AssetBundle param1)
        {
            func.BeginPCall();
            // The bool is pushed before the AssetBundle.
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(bool param0, UnityEngine.AssetBundle param1)
        {
            func.BeginPCall();
            // Table first, then bool and AssetBundle.
            func.Push(this.self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Handler receiving a Gesture, which goes through PushObject.
    /// </summary>
    class EasyTouch_TouchCancelHandler_Event : LuaInterface.LuaDelegate
    {
        public EasyTouch_TouchCancelHandler_Event(LuaInterface.LuaFunction func) : base(func) { }
        public EasyTouch_TouchCancelHandler_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

        public void Call(Gesture param0)
        {
            func.BeginPCall();
            // The Gesture is the only argument, pushed as a general object.
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }

        public void CallWithSelf(Gesture param0)
        {
            func.BeginPCall();
            // Table via Push, then the Gesture via PushObject.
            func.Push(this.self);
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    partial class EasyTouch_Cancel2FingersHandler_Event : LuaInterface.LuaDelegate
    {
        /// <summary>
        /// Passes only the Lua function to the base and supplies no table.
        /// </summary>
        public EasyTouch_Cancel2FingersHandler_Event(LuaInterface.LuaFunction func) : base(func) { }
    }
}
