/// <summary>
/// Exposes Spine.AnimationState to Lua through the LuaInterface binding. Register builds a Lua
/// class table that maps names to the static callbacks below. Each callback reads its arguments
/// from the Lua stack at L, converts them, calls the matching AnimationState member, pushes any
/// result and returns the number of values pushed. Exceptions are caught inside each callback and
/// handed to toluaL_exception, so they surface as Lua errors. Events take two steps: a getter
/// pushes an EventObject named after the event, and the setter receives an EventObject carrying an
/// op and a Lua function, then adds or removes a delegate wrapping that function.
/// </summary>
public class Spine_AnimationStateWrap
{
	/// <summary>
	/// BeginClass must come first and EndClass last, because every RegFunction and RegVar call
	/// between them attaches to the Spine.AnimationState class, which is declared with
	/// System.Object as its base.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Spine.AnimationState), typeof(System.Object));
		L.RegFunction("Update", Update);
		L.RegFunction("Apply", Apply);
		L.RegFunction("ClearTracks", ClearTracks);
		L.RegFunction("ClearTrack", ClearTrack);
		L.RegFunction("SetAnimation", SetAnimation);
		L.RegFunction("AddAnimation", AddAnimation);
		L.RegFunction("GetCurrent", GetCurrent);
		L.RegFunction("ToString", ToString);
		// From Lua, "New" reaches the constructor wrapper, and "__tostring" uses the library's
		// generic op_ToString, so Lua's tostring(state) works without a dedicated wrapper.
		L.RegFunction("New", _CreateSpine_AnimationState);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);

		// Data is registered with a null setter, so Lua can read it but cannot assign it.
		L.RegVar("Data", get_Data, null);
		L.RegVar("TimeScale", get_TimeScale, set_TimeScale);
		// Start, End, Event and Complete are events rather than values: reading one yields an
		// EventObject tag, and the setter performs the += or -= subscription.
		L.RegVar("Start", get_Start, set_Start);
		L.RegVar("End", get_End, set_End);
		L.RegVar("Event", get_Event, set_Event);
		L.RegVar("Complete", get_Complete, set_Complete);
		// These entries let Lua build typed delegates directly from a Lua function, with an
		// optional self table.
		L.RegFunction("CompleteDelegate", Spine_AnimationState_CompleteDelegate);
		L.RegFunction("EventDelegate", Spine_AnimationState_EventDelegate);
		L.RegFunction("StartEndDelegate", Spine_AnimationState_StartEndDelegate);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks this static method as a LuaCSFunction, so the native Lua runtime can
	/// call it through a function pointer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSpine_AnimationState(System.IntPtr L)
	{
		try
		{
			// Only one constructor form exists: exactly one stack value, checked to be an
			// AnimationStateData; any other count raises a Lua error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				Spine.AnimationStateData arg0 = (Spine.AnimationStateData)LuaInterface.ToLua.CheckObject(L, 1, typeof(Spine.AnimationStateData));
				Spine.AnimationState obj = new Spine.AnimationState(arg0);
				// Returning 1 tells Lua that one value, the new AnimationState userdata, sits on
				// top of the stack.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Spine.AnimationState.New");
			}
		}
		catch (System.Exception e)
		{
			// A .NET exception is converted into a Lua error here instead of propagating across
			// the native call boundary.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Update(System.IntPtr L)
	{
		try
		{
			// Two values are expected because a Lua colon call passes the receiver first:
			// state:Update(dt) puts state at index 1 and dt at index 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Spine.AnimationState obj = (Spine.AnimationState)LuaInterface.ToLua.CheckObject(L, 1, typeof(Spine.AnimationState));
			// luaL_checknumber raises a Lua error for a non-number and returns a double, which is
			// narrowed to float here.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.Update(arg0);
			// Returning 0 means the Lua call yields no results.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Apply(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Spine.AnimationState obj = (Spine.AnimationState)LuaInterface.ToLua.CheckObject(L, 1, typeof(Spine.AnimationState));
			// Index 2 must hold a Spine.Skeleton, which is passed to Apply; a wrong type raises a
			// Lua error from CheckObject.
			Spine.Skeleton arg0 = (Spine.Skeleton)LuaInterface.ToLua.CheckObject(L, 2, typeof(Spine.Skeleton));
			obj.Apply(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ClearTracks(System.IntPtr L)
	{
		try
		{
			// Only the receiver is expected, so state:ClearTracks() must be called with no extra
			// arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Spine.AnimationState obj = (Spine.AnimationState)LuaInterface.ToLua.CheckObject(L, 1, typeof(Spine.AnimationState));
			obj.ClearTracks();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ClearTrack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Spine.AnimationState obj = (Spine.AnimationState)LuaInterface.ToLua.CheckObject(L, 1, typeof(Spine.AnimationState));
			// The Lua number is truncated toward zero by the int cast, so a track index of 1.9
			// clears track 1.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.ClearTrack(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetAnimation(System.IntPtr L)
	{
		try
		{
			// SetAnimation has two overloads and is dispatched by checking the runtime types of
			// all four stack values. The Animation-object form is tried first, then the
			// string-name form; both need exactly four values.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(Spine.AnimationState), typeof(System.Int32), typeof(Spine.Animation), typeof(System.Boolean)))
			{
				// Once CheckTypes has matched, the unchecked ToObject and lua_tonumber reads are
				// enough, because each type has already been verified.
				Spine.AnimationState obj = (Spine.AnimationState)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				Spine.Animation arg1 = (Spine.Animation)LuaInterface.ToLua.ToObject(L, 3);
				// lua_toboolean follows Lua truthiness, so only nil and false become false.
				bool arg2 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
				// The TrackEntry returned by SetAnimation is pushed back so Lua can keep
				// configuring the entry.
				Spine.TrackEntry o = obj.SetAnimation(arg0, arg1, arg2);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(Spine.AnimationState), typeof(System.Int32), typeof(System.String), typeof(System.Boolean)))
			{
				// This branch is identical to the one above, except that index 3 is read as an
				// animation name string.
				Spine.AnimationState obj = (Spine.AnimationState)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				string arg1 = LuaInterface.ToLua.ToString(L, 3);
				bool arg2 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
				Spine.TrackEntry o = obj.SetAnimation(arg0, arg1, arg2);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				// No overload matched the count or types, for example three arguments or a number
				// at index 3, so a Lua error is raised.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: Spine.AnimationState.SetAnimation");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddAnimation(System.IntPtr L)
	{
		try
		{
			// AddAnimation mirrors SetAnimation but needs five values; the fifth is a number cast
			// to float and passed as the last argument.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(Spine.AnimationState), typeof(System.Int32), typeof(Spine.Animation), typeof(System.Boolean), typeof(System.Single)))
			{
				Spine.AnimationState obj = (Spine.AnimationState)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				Spine.Animation arg1 = (Spine.Animation)LuaInterface.ToLua.ToObject(L, 3);
				bool arg2 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
				// The double from lua_tonumber is narrowed to float for the fourth AddAnimation
				// parameter.
				float arg3 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 5);
				Spine.TrackEntry o = obj.AddAnimation(arg0, arg1, arg2, arg3);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(Spine.AnimationState), typeof(System.Int32), typeof(System.String), typeof(System.Boolean), typeof(System.Single)))
			{
				Spine.AnimationState obj = (Spine.AnimationState)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				// This branch matches a string name at index 3 instead of an Animation object; the
				// other arguments are read the same way.
				string arg1 = LuaInterface.ToLua.ToString(L, 3);
				bool arg2 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
				float arg3 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 5);
				Spine.TrackEntry o = obj.AddAnimation(arg0, arg1, arg2, arg3);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: Spine.AnimationState.AddAnimation");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurrent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Spine.AnimationState obj = (Spine.AnimationState)LuaInterface.ToLua.CheckObject(L, 1, typeof(Spine.AnimationState));
			// The track index is truncated to int the same way as in ClearTrack.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// Whatever GetCurrent returns for that track is pushed as the single result.
			Spine.TrackEntry o = obj.GetCurrent(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ToString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Spine.AnimationState obj = (Spine.AnimationState)LuaInterface.ToLua.CheckObject(L, 1, typeof(Spine.AnimationState));
			string o = obj.ToString();
			// The managed string is pushed to Lua as a Lua string.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Data(System.IntPtr L)
	{
		// obj is declared outside the try so that the catch can tell a nil receiver apart from
		// other failures. Casting null succeeds, then reading Data throws, and obj == null selects
		// the "nil value" message instead of the exception text.
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Spine.AnimationState target = (Spine.AnimationState)obj;
			Spine.AnimationStateData ret = target.Data;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Data on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_TimeScale(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Spine.AnimationState target = (Spine.AnimationState)obj;
			float ret = target.TimeScale;
			// The float TimeScale is pushed as a Lua number.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index TimeScale on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Start(System.IntPtr L)
	{
		// The getter never reads the instance at index 1; it only pushes a new EventObject named
		// after the event. set_Start expects to receive back an EventObject that carries an op and
		// a function.
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("Spine.AnimationState.Start"));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_End(System.IntPtr L)
	{
		// This works like get_Start but is named for the End event.
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("Spine.AnimationState.End"));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Event(System.IntPtr L)
	{
		// This works like get_Start but is named for the Event event.
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("Spine.AnimationState.Event"));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Complete(System.IntPtr L)
	{
		// This works like get_Start but is named for the Complete event.
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("Spine.AnimationState.Complete"));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_TimeScale(System.IntPtr L)
	{
		// As in get_TimeScale, obj stays outside the try so that a nil receiver gets the "nil
		// value" message.
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Spine.AnimationState target = (Spine.AnimationState)obj;
			// The new value comes from index 2; a non-number raises a Lua error before TimeScale
			// is touched.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			target.TimeScale = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index TimeScale on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Start(System.IntPtr L)
	{
		try
		{
			// Index 1 must be an AnimationState, and index 2 is the value Lua tried to assign to
			// Start.
			Spine.AnimationState obj = (Spine.AnimationState)LuaInterface.ToLua.CheckObject(L, 1, typeof(Spine.AnimationState));
			LuaInterface.EventObject op = null;

            // Only userdata is accepted at index 2. A plain assignment such as state.Start = f
            // passes a function, not userdata, and is rejected with the error below.
            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
            {
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            }
            else
            {
			    return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Spine.AnimationState.Start' can only appear on the left hand side of += or -= when used outside of the type 'Spine.AnimationState'");
            }

			// For Add, the Lua function is wrapped in a StartEndDelegate by DelegateFactory and
			// subscribed to Start.
			if (op.op == LuaInterface.EventOp.Add)
			{
				Spine.AnimationState.StartEndDelegate ev = (Spine.AnimationState.StartEndDelegate)DelegateFactory.CreateDelegate(typeof(Spine.AnimationState.StartEndDelegate), op.func);
				obj.Start += ev;
			}
			else if (op.op == LuaInterface.EventOp.Sub)
			{
				// For Sub, the current Start handler is fetched through LuaMisc.GetEventHandler,
				// and its invocation list is searched for an entry whose target LuaDelegate wraps
				// the same Lua function.
				Spine.AnimationState.StartEndDelegate ev = (Spine.AnimationState.StartEndDelegate)LuaInterface.LuaMisc.GetEventHandler(obj, typeof(Spine.AnimationState), "Start");
				System.Delegate[] ds = ev.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				
				for (int i = 0; i < ds.Length; i++)
				{
					ev = (Spine.AnimationState.StartEndDelegate)ds[i];
					LuaInterface.LuaDelegate ld = ev.Target as LuaInterface.LuaDelegate;

					// Only the first match is removed, so a function added twice needs two -=
					// operations to be fully unsubscribed.
					if (ld != null && ld.func == op.func)
					{
						// The matched delegate is unsubscribed, and the LuaFunction it held is
						// passed to the state's DelayDispose.
						obj.Start -= ev; luaState.DelayDispose(ld.func);
						break;
					}
				}

				// In the Sub branch, op.func is only used for comparison, so it is disposed
				// whether or not a match was found.
				op.func.Dispose();
			}

			// If op.op is neither Add nor Sub, nothing changes and the call still succeeds.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_End(System.IntPtr L)
	{
		try
		{
			// This follows the same +=/-= protocol as set_Start, applied to the End event.
			Spine.AnimationState obj = (Spine.AnimationState)LuaInterface.ToLua.CheckObject(L, 1, typeof(Spine.AnimationState));
			LuaInterface.EventObject op = null;

            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
            {
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            }
            else
            {
			    return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Spine.AnimationState.End' can only appear on the left hand side of += or -= when used outside of the type 'Spine.AnimationState'");
            }

			if (op.op == LuaInterface.EventOp.Add)
			{
				// End shares the StartEndDelegate type with Start, so the same delegate type is
				// created here.
				Spine.AnimationState.StartEndDelegate ev = (Spine.AnimationState.StartEndDelegate)DelegateFactory.CreateDelegate(typeof(Spine.AnimationState.StartEndDelegate), op.func);
				obj.End += ev;
			}
			else if (op.op == LuaInterface.EventOp.Sub)
			{
				// The End handler is looked up by the name "End" and searched the same way as
				// Start.
				Spine.AnimationState.StartEndDelegate ev = (Spine.AnimationState.StartEndDelegate)LuaInterface.LuaMisc.GetEventHandler(obj, typeof(Spine.AnimationState), "End");
				System.Delegate[] ds = ev.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				
				for (int i = 0; i < ds.Length; i++)
				{
					ev = (Spine.AnimationState.StartEndDelegate)ds[i];
					LuaInterface.LuaDelegate ld = ev.Target as LuaInterface.LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						// Only the first matching entry is removed, and its function is passed to
						// DelayDispose.
						obj.End -= ev; luaState.DelayDispose(ld.func);
						break;
					}
				}

				// The comparison-only function reference is disposed after the search.
				op.func.Dispose();
			}

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Event(System.IntPtr L)
	{
		try
		{
			// This follows the same +=/-= protocol, applied to the Event event.
			Spine.AnimationState obj = (Spine.AnimationState)LuaInterface.ToLua.CheckObject(L, 1, typeof(Spine.AnimationState));
			LuaInterface.EventObject op = null;

            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
            {
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            }
            else
            {
			    return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Spine.AnimationState.Event' can only appear on the left hand side of += or -= when used outside of the type 'Spine.AnimationState'");
            }

			if (op.op == LuaInterface.EventOp.Add)
			{
				// The Event event uses EventDelegate, so the Lua function is wrapped in that type.
				Spine.AnimationState.EventDelegate ev = (Spine.AnimationState.EventDelegate)DelegateFactory.CreateDelegate(typeof(Spine.AnimationState.EventDelegate), op.func);
				obj.Event += ev;
			}
			else if (op.op == LuaInterface.EventOp.Sub)
			{
				// The handler is looked up by the name "Event" and cast to EventDelegate before
				// its invocation list is walked.
				Spine.AnimationState.EventDelegate ev = (Spine.AnimationState.EventDelegate)LuaInterface.LuaMisc.GetEventHandler(obj, typeof(Spine.AnimationState), "Event");
				System.Delegate[] ds = ev.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				
				for (int i = 0; i < ds.Length; i++)
				{
					ev = (Spine.AnimationState.EventDelegate)ds[i];
					LuaInterface.LuaDelegate ld = ev.Target as LuaInterface.LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						// Only the first delegate wrapping the same Lua function is removed.
						obj.Event -= ev; luaState.DelayDispose(ld.func);
						break;
					}
				}

				op.func.Dispose();
			}

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Complete(System.IntPtr L)
	{
		try
		{
			// This follows the same +=/-= protocol, applied to the Complete event.
			Spine.AnimationState obj = (Spine.AnimationState)LuaInterface.ToLua.CheckObject(L, 1, typeof(Spine.AnimationState));
			LuaInterface.EventObject op = null;

            if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
            {
                op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
            }
            else
            {
			    return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Spine.AnimationState.Complete' can only appear on the left hand side of += or -= when used outside of the type 'Spine.AnimationState'");
            }

			if (op.op == LuaInterface.EventOp.Add)
			{
				// The Complete event uses CompleteDelegate, so the Lua function is wrapped in that
				// type.
				Spine.AnimationState.CompleteDelegate ev = (Spine.AnimationState.CompleteDelegate)DelegateFactory.CreateDelegate(typeof(Spine.AnimationState.CompleteDelegate), op.func);
				obj.Complete += ev;
			}
			else if (op.op == LuaInterface.EventOp.Sub)
			{
				// The handler is looked up by the name "Complete" and cast to CompleteDelegate
				// before the search.
				Spine.AnimationState.CompleteDelegate ev = (Spine.AnimationState.CompleteDelegate)LuaInterface.LuaMisc.GetEventHandler(obj, typeof(Spine.AnimationState), "Complete");
				System.Delegate[] ds = ev.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				
				for (int i = 0; i < ds.Length; i++)
				{
					ev = (Spine.AnimationState.CompleteDelegate)ds[i];
					LuaInterface.LuaDelegate ld = ev.Target as LuaInterface.LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						// Only the first delegate wrapping the same Lua function is removed.
						obj.Complete -= ev; luaState.DelayDispose(ld.func);
						break;
					}
				}

				// As in the other setters, the comparison-only function is disposed after the
				// search.
				op.func.Dispose();
			}

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Spine_AnimationState_CompleteDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// Index 1 is checked as a Lua function before the count is examined, so a non-function
			// raises a Lua error at once.
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			// With one argument the delegate wraps only the function. With any larger count, index
			// 2 must be a Lua table, which DelegateFactory receives along with the function, and
			// values beyond index 2 are ignored.
			if (count == 1)
			{
				System.Delegate ret = DelegateFactory.CreateDelegate(typeof(Spine.AnimationState.CompleteDelegate), func);
				LuaInterface.ToLua.Push(L, ret);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate ret = DelegateFactory.CreateDelegate(typeof(Spine.AnimationState.CompleteDelegate), func, self);
				LuaInterface.ToLua.Push(L, ret);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Spine_AnimationState_EventDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// This builds an EventDelegate; the argument rules are the same as for
			// CompleteDelegate.
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate ret = DelegateFactory.CreateDelegate(typeof(Spine.AnimationState.EventDelegate), func);
				LuaInterface.ToLua.Push(L, ret);
			}
			else
			{
				// The second argument must be a table; any other type makes CheckLuaTable raise a
				// Lua error.
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate ret = DelegateFactory.CreateDelegate(typeof(Spine.AnimationState.EventDelegate), func, self);
				LuaInterface.ToLua.Push(L, ret);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Spine_AnimationState_StartEndDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// This builds a StartEndDelegate, the type that both Start and End subscribe with; the
			// argument rules match the other delegate builders.
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate ret = DelegateFactory.CreateDelegate(typeof(Spine.AnimationState.StartEndDelegate), func);
				LuaInterface.ToLua.Push(L, ret);
			}
			else
			{
				// The table at index 2 is passed to DelegateFactory together with the function.
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate ret = DelegateFactory.CreateDelegate(typeof(Spine.AnimationState.StartEndDelegate), func, self);
				LuaInterface.ToLua.Push(L, ret);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
