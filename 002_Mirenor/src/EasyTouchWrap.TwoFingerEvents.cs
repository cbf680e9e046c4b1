/*
 * Lets Lua scripts attach and detach their functions on fifteen static gesture events of
 * EasyTouch, with one setter per event. Each setter reads an EventObject from Lua stack slot 2,
 * and its op field picks the path. Add wraps op.func in a typed delegate built by DelegateFactory
 * and subscribes it. Sub reads the event's current multicast delegate through
 * LuaMisc.GetEventHandler and unsubscribes the first entry whose LuaDelegate target holds the same
 * function. A non-userdata value raises a Lua error, and any C# exception is turned into a Lua
 * error before the setter returns to native code.
 */
using System;
using LuaInterface;

public partial class EasyTouchWrap
{
	/// <summary>
	/// Setter for EasyTouch.On_LongTapStart2Fingers. The attribute lets native Lua code call this
	/// static method back under ahead-of-time compilation. The int result is the count of values
	/// pushed onto the Lua stack, which is zero on success.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_LongTapStart2Fingers(IntPtr L)
	{
		try
		{
			EventObject op;

			// Only userdata is accepted as the assigned value, because a Lua += or -= arrives as
			// an EventObject. A plain function or nil assignment stops here with a Lua error, so
			// the event can never be overwritten wholesale from Lua.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_LongTapStart2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			// If op.op is neither Add nor Sub, both branches are skipped and the setter still
			// returns 0 without touching the event.
			if (op.op == EventOp.Add)
			{			
				// op.func passes into the new wrapper delegate, so unlike the Sub path it is not
				// disposed here.
				EasyTouch.LongTapStart2FingersHandler ev = (EasyTouch.LongTapStart2FingersHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTapStart2FingersHandler), op.func);
				EasyTouch.On_LongTapStart2Fingers += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				// Removal works by locating the Lua function inside the delegates EasyTouch
				// already holds, read back by event name, rather than by building a new delegate.
				EasyTouch.LongTapStart2FingersHandler ev = (EasyTouch.LongTapStart2FingersHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_LongTapStart2Fingers");
				// GetInvocationList returns a separate array, so unsubscribing inside the loop
				// does not disturb the entries still to be visited.
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				// Example: if the same Lua function was added twice, two wrappers match. The break
				// means one -= removes only the first, and one subscription remains until a second
				// -=.
				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.LongTapStart2FingersHandler)ds[i];
					// Handlers added from C# have targets that are not LuaDelegate, so the null
					// check skips them and they are never removed here.
					LuaDelegate vt = ev.Target as LuaDelegate;

					if (vt != null && vt.func == op.func)
					{
						EasyTouch.On_LongTapStart2Fingers -= ev;
						// The matched wrapper's function is handed to the LuaState for deferred
						// disposal instead of being disposed on the spot.
						state.DelayDispose(vt.func);
						break;
					}
				}
				// The function carried by the EventObject is disposed whether or not a match was
				// found, so every -= releases its own reference.
				op.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			// Converts the exception into a Lua error so it does not unwind through the native
			// caller. Failed casts, delegate creation and invocation-list errors all end up here.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch.On_LongTap2Fingers, using LongTap2FingersHandler as the wrapper type
	/// for both adding and matching.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_LongTap2Fingers(IntPtr L)
	{
		try
		{
			EventObject op;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				// The message names this event, so a Lua error points the script author at the
				// exact assignment that failed.
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_LongTap2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{			
				// CreateDelegate is given the handler type so the wrapper's signature matches
				// On_LongTap2Fingers; a mismatch would throw and be reported as a Lua error.
				EasyTouch.LongTap2FingersHandler ev = (EasyTouch.LongTap2FingersHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTap2FingersHandler), op.func);
				EasyTouch.On_LongTap2Fingers += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				EasyTouch.LongTap2FingersHandler ev = (EasyTouch.LongTap2FingersHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_LongTap2Fingers");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.LongTap2FingersHandler)ds[i];
					LuaDelegate vt = ev.Target as LuaDelegate;

					// Matching is by the wrapped Lua function, not by delegate identity, because
					// the wrapper created on Add is not available to the -= call.
					if (vt != null && vt.func == op.func)
					{
						EasyTouch.On_LongTap2Fingers -= ev;
						state.DelayDispose(vt.func);
						break;
					}
				}
				op.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch.On_LongTapEnd2Fingers, wrapping Lua functions in
	/// LongTapEnd2FingersHandler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_LongTapEnd2Fingers(IntPtr L)
	{
		try
		{
			EventObject op;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_LongTapEnd2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{			
				EasyTouch.LongTapEnd2FingersHandler ev = (EasyTouch.LongTapEnd2FingersHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.LongTapEnd2FingersHandler), op.func);
				EasyTouch.On_LongTapEnd2Fingers += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				EasyTouch.LongTapEnd2FingersHandler ev = (EasyTouch.LongTapEnd2FingersHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_LongTapEnd2Fingers");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					// Each invocation-list entry is cast back to LongTapEnd2FingersHandler so it
					// can be passed to -= on the typed event.
					ev = (EasyTouch.LongTapEnd2FingersHandler)ds[i];
					LuaDelegate vt = ev.Target as LuaDelegate;

					if (vt != null && vt.func == op.func)
					{
						EasyTouch.On_LongTapEnd2Fingers -= ev;
						state.DelayDispose(vt.func);
						break;
					}
				}
				// Runs after the loop on both the found and not-found outcomes, so an unmatched -=
				// still costs nothing beyond the scan.
				op.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch.On_Twist, using TwistHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_Twist(IntPtr L)
	{
		try
		{
			EventObject op;

			// Stack slot 2 holds the value on the right of the assignment; slot 1 is never read by
			// this setter.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_Twist' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{			
				EasyTouch.TwistHandler ev = (EasyTouch.TwistHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.TwistHandler), op.func);
				EasyTouch.On_Twist += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				// The event is looked up as a static member of EasyTouch, which is why the first
				// argument is null.
				EasyTouch.TwistHandler ev = (EasyTouch.TwistHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_Twist");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.TwistHandler)ds[i];
					LuaDelegate vt = ev.Target as LuaDelegate;

					if (vt != null && vt.func == op.func)
					{
						EasyTouch.On_Twist -= ev;
						state.DelayDispose(vt.func);
						// Stopping at the first match keeps one -= paired with exactly one earlier
						// +=.
						break;
					}
				}
				op.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch.On_TwistEnd, using TwistEndHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_TwistEnd(IntPtr L)
	{
		try
		{
			EventObject op;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_TwistEnd' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{			
				EasyTouch.TwistEndHandler ev = (EasyTouch.TwistEndHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.TwistEndHandler), op.func);
				// Each += adds a new wrapper, even for a function already subscribed, so the same
				// Lua function can fire more than once per event.
				EasyTouch.On_TwistEnd += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				EasyTouch.TwistEndHandler ev = (EasyTouch.TwistEndHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_TwistEnd");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.TwistEndHandler)ds[i];
					LuaDelegate vt = ev.Target as LuaDelegate;

					if (vt != null && vt.func == op.func)
					{
						EasyTouch.On_TwistEnd -= ev;
						// Deferred disposal applies only to the function held by the removed
						// wrapper; op.func is released separately below.
						state.DelayDispose(vt.func);
						break;
					}
				}
				op.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch.On_Pinch, using PinchHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_Pinch(IntPtr L)
	{
		try
		{
			EventObject op;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_Pinch' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{			
				EasyTouch.PinchHandler ev = (EasyTouch.PinchHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.PinchHandler), op.func);
				EasyTouch.On_Pinch += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				EasyTouch.PinchHandler ev = (EasyTouch.PinchHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_Pinch");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.PinchHandler)ds[i];
					LuaDelegate vt = ev.Target as LuaDelegate;

					// Both conditions must hold. A C# handler fails the first, and a Lua handler
					// for another function fails the second.
					if (vt != null && vt.func == op.func)
					{
						EasyTouch.On_Pinch -= ev;
						state.DelayDispose(vt.func);
						break;
					}
				}
				op.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch.On_PinchIn, using PinchInHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_PinchIn(IntPtr L)
	{
		try
		{
			EventObject op;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_PinchIn' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{			
				EasyTouch.PinchInHandler ev = (EasyTouch.PinchInHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.PinchInHandler), op.func);
				EasyTouch.On_PinchIn += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				EasyTouch.PinchInHandler ev = (EasyTouch.PinchInHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_PinchIn");
				Delegate[] ds = ev.GetInvocationList();
				// The state is looked up from L only on the removal path, because only
				// DelayDispose needs it.
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.PinchInHandler)ds[i];
					LuaDelegate vt = ev.Target as LuaDelegate;

					if (vt != null && vt.func == op.func)
					{
						EasyTouch.On_PinchIn -= ev;
						state.DelayDispose(vt.func);
						break;
					}
				}
				op.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch.On_PinchOut, using PinchOutHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_PinchOut(IntPtr L)
	{
		try
		{
			EventObject op;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_PinchOut' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{			
				EasyTouch.PinchOutHandler ev = (EasyTouch.PinchOutHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.PinchOutHandler), op.func);
				EasyTouch.On_PinchOut += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				EasyTouch.PinchOutHandler ev = (EasyTouch.PinchOutHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_PinchOut");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.PinchOutHandler)ds[i];
					LuaDelegate vt = ev.Target as LuaDelegate;

					if (vt != null && vt.func == op.func)
					{
						// Unsubscribing replaces the event's delegate with a new combination; the
						// ds array keeps the old entries, but the loop exits right after.
						EasyTouch.On_PinchOut -= ev;
						state.DelayDispose(vt.func);
						break;
					}
				}
				op.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch.On_PinchEnd, using PinchEndHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_PinchEnd(IntPtr L)
	{
		try
		{
			EventObject op;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_PinchEnd' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{			
				EasyTouch.PinchEndHandler ev = (EasyTouch.PinchEndHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.PinchEndHandler), op.func);
				EasyTouch.On_PinchEnd += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				EasyTouch.PinchEndHandler ev = (EasyTouch.PinchEndHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_PinchEnd");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.PinchEndHandler)ds[i];
					LuaDelegate vt = ev.Target as LuaDelegate;

					if (vt != null && vt.func == op.func)
					{
						EasyTouch.On_PinchEnd -= ev;
						state.DelayDispose(vt.func);
						break;
					}
				}
				op.func.Dispose();
			}

			// Returning 0 tells Lua no results were pushed, since an event assignment produces no
			// value.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch.On_DragStart2Fingers, using DragStart2FingersHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_DragStart2Fingers(IntPtr L)
	{
		try
		{
			EventObject op;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_DragStart2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{			
				// The wrapper created here is the object later found as ev.Target when the same
				// function is removed with -=.
				EasyTouch.DragStart2FingersHandler ev = (EasyTouch.DragStart2FingersHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.DragStart2FingersHandler), op.func);
				EasyTouch.On_DragStart2Fingers += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				EasyTouch.DragStart2FingersHandler ev = (EasyTouch.DragStart2FingersHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_DragStart2Fingers");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.DragStart2FingersHandler)ds[i];
					LuaDelegate vt = ev.Target as LuaDelegate;

					if (vt != null && vt.func == op.func)
					{
						EasyTouch.On_DragStart2Fingers -= ev;
						state.DelayDispose(vt.func);
						break;
					}
				}
				op.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch.On_Drag2Fingers, using Drag2FingersHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_Drag2Fingers(IntPtr L)
	{
		try
		{
			EventObject op;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_Drag2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{			
				EasyTouch.Drag2FingersHandler ev = (EasyTouch.Drag2FingersHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.Drag2FingersHandler), op.func);
				EasyTouch.On_Drag2Fingers += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				EasyTouch.Drag2FingersHandler ev = (EasyTouch.Drag2FingersHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_Drag2Fingers");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.Drag2FingersHandler)ds[i];
					LuaDelegate vt = ev.Target as LuaDelegate;

					// With no matching Lua function, the loop ends without change and the event
					// keeps every existing handler.
					if (vt != null && vt.func == op.func)
					{
						EasyTouch.On_Drag2Fingers -= ev;
						state.DelayDispose(vt.func);
						break;
					}
				}
				op.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch.On_DragEnd2Fingers, using DragEnd2FingersHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_DragEnd2Fingers(IntPtr L)
	{
		try
		{
			EventObject op;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_DragEnd2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{			
				EasyTouch.DragEnd2FingersHandler ev = (EasyTouch.DragEnd2FingersHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.DragEnd2FingersHandler), op.func);
				EasyTouch.On_DragEnd2Fingers += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				// The name string must match the event's declared name exactly, since the handler
				// is fetched by name.
				EasyTouch.DragEnd2FingersHandler ev = (EasyTouch.DragEnd2FingersHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_DragEnd2Fingers");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.DragEnd2FingersHandler)ds[i];
					LuaDelegate vt = ev.Target as LuaDelegate;

					if (vt != null && vt.func == op.func)
					{
						EasyTouch.On_DragEnd2Fingers -= ev;
						state.DelayDispose(vt.func);
						break;
					}
				}
				op.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch.On_SwipeStart2Fingers, using SwipeStart2FingersHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_SwipeStart2Fingers(IntPtr L)
	{
		try
		{
			EventObject op;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_SwipeStart2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{			
				EasyTouch.SwipeStart2FingersHandler ev = (EasyTouch.SwipeStart2FingersHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.SwipeStart2FingersHandler), op.func);
				EasyTouch.On_SwipeStart2Fingers += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				EasyTouch.SwipeStart2FingersHandler ev = (EasyTouch.SwipeStart2FingersHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_SwipeStart2Fingers");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.SwipeStart2FingersHandler)ds[i];
					LuaDelegate vt = ev.Target as LuaDelegate;

					if (vt != null && vt.func == op.func)
					{
						EasyTouch.On_SwipeStart2Fingers -= ev;
						state.DelayDispose(vt.func);
						break;
					}
				}
				op.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			// Any exception on this event's path, including on the add path, surfaces to the Lua
			// script as an error.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch.On_Swipe2Fingers, using Swipe2FingersHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_Swipe2Fingers(IntPtr L)
	{
		try
		{
			EventObject op;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_Swipe2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{			
				EasyTouch.Swipe2FingersHandler ev = (EasyTouch.Swipe2FingersHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.Swipe2FingersHandler), op.func);
				EasyTouch.On_Swipe2Fingers += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				EasyTouch.Swipe2FingersHandler ev = (EasyTouch.Swipe2FingersHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_Swipe2Fingers");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					// Casting back to Swipe2FingersHandler is needed for the typed -= on
					// On_Swipe2Fingers.
					ev = (EasyTouch.Swipe2FingersHandler)ds[i];
					LuaDelegate vt = ev.Target as LuaDelegate;

					if (vt != null && vt.func == op.func)
					{
						EasyTouch.On_Swipe2Fingers -= ev;
						state.DelayDispose(vt.func);
						break;
					}
				}
				op.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter for EasyTouch.On_SwipeEnd2Fingers, using SwipeEnd2FingersHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_SwipeEnd2Fingers(IntPtr L)
	{
		try
		{
			EventObject op;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'EasyTouch.On_SwipeEnd2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{			
				EasyTouch.SwipeEnd2FingersHandler ev = (EasyTouch.SwipeEnd2FingersHandler)DelegateFactory.CreateDelegate(typeof(EasyTouch.SwipeEnd2FingersHandler), op.func);
				EasyTouch.On_SwipeEnd2Fingers += ev;				
			}
			else if (op.op == EventOp.Sub)
			{
				EasyTouch.SwipeEnd2FingersHandler ev = (EasyTouch.SwipeEnd2FingersHandler)LuaMisc.GetEventHandler(null, typeof(EasyTouch), "On_SwipeEnd2Fingers");
				Delegate[] ds = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (EasyTouch.SwipeEnd2FingersHandler)ds[i];
					LuaDelegate vt = ev.Target as LuaDelegate;

					if (vt != null && vt.func == op.func)
					{
						// Only the matched wrapper leaves the event; other Lua and C# subscribers
						// stay attached in their original order.
						EasyTouch.On_SwipeEnd2Fingers -= ev;
						state.DelayDispose(vt.func);
						break;
					}
				}
				// Releasing op.func here pairs with the Add path, which keeps it. A removal call
				// therefore never leaves its own function reference undisposed.
				op.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
