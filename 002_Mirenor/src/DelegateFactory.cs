/*
 * Builds CLR delegates that forward to Lua functions, so Lua code can be handed to C# callbacks
 * such as tweening getters and setters, Unity engine hooks, Spine, scene, touch and behavior-tree
 * events. Register fills dict with one factory per closed delegate type, and it must run before
 * CreateDelegate, which otherwise throws for every type. CreateDelegate looks up the factory and
 * passes the Lua function, an optional self table and a flag that picks between binding the
 * wrapper's Call or its CallWithSelf. RemoveDelegate does the reverse: it takes one Lua-backed
 * entry out of a multicast delegate and hands its Lua references to the state's DelayDispose.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine.EventSystems;
using Spine.Unity;
using UnityEngine.UI;
using Spine.Unity.Modules;
using Spine;
using BehaviorDesigner.Runtime;

public static partial class DelegateFactory
{
	/// <summary>
	/// Rebuilds the type-to-factory table used by both CreateDelegate overloads; a delegate type
	/// not added here cannot be created from Lua.
	/// </summary>
	[NoToLuaAttribute]
	public static void Register()
	{
		// Clearing first lets Register run more than once, because Dictionary.Add throws on a key
		// that is already present.
		dict.Clear();
		// Keys are exact delegate types, so generic instantiations are separate entries:
		// Action<int> and Action<bool> each have their own factory, and an unlisted one such as
		// Action<double> has none.
		dict.Add(typeof(System.Action), System_Action);
		dict.Add(typeof(UnityEngine.Events.UnityAction), UnityEngine_Events_UnityAction);
		dict.Add(typeof(System.Predicate<System.Int32>), System_Predicate_int);
		dict.Add(typeof(System.Action<System.Int32>), System_Action_int);
		dict.Add(typeof(System.Comparison<System.Int32>), System_Comparison_int);
		dict.Add(typeof(DG.Tweening.TweenCallback), DG_Tweening_TweenCallback);
		dict.Add(typeof(DG.Tweening.TweenCallback<System.Int32>), DG_Tweening_TweenCallback_int);
		// DOTween getter and setter pairs, one pair per value type a tween can read from and write
		// back to a Lua-driven property.
		dict.Add(typeof(DG.Tweening.Core.DOGetter<System.Single>), DG_Tweening_Core_DOGetter_float);
		dict.Add(typeof(DG.Tweening.Core.DOSetter<System.Single>), DG_Tweening_Core_DOSetter_float);
		dict.Add(typeof(DG.Tweening.Core.DOGetter<System.Double>), DG_Tweening_Core_DOGetter_double);
		dict.Add(typeof(DG.Tweening.Core.DOSetter<System.Double>), DG_Tweening_Core_DOSetter_double);
		dict.Add(typeof(DG.Tweening.Core.DOGetter<System.Int32>), DG_Tweening_Core_DOGetter_int);
		dict.Add(typeof(DG.Tweening.Core.DOSetter<System.Int32>), DG_Tweening_Core_DOSetter_int);
		dict.Add(typeof(DG.Tweening.Core.DOGetter<System.UInt32>), DG_Tweening_Core_DOGetter_uint);
		dict.Add(typeof(DG.Tweening.Core.DOSetter<System.UInt32>), DG_Tweening_Core_DOSetter_uint);
		dict.Add(typeof(DG.Tweening.Core.DOGetter<System.Int64>), DG_Tweening_Core_DOGetter_long);
		dict.Add(typeof(DG.Tweening.Core.DOSetter<System.Int64>), DG_Tweening_Core_DOSetter_long);
		dict.Add(typeof(DG.Tweening.Core.DOGetter<System.UInt64>), DG_Tweening_Core_DOGetter_ulong);
		dict.Add(typeof(DG.Tweening.Core.DOSetter<System.UInt64>), DG_Tweening_Core_DOSetter_ulong);
		dict.Add(typeof(DG.Tweening.Core.DOGetter<System.String>), DG_Tweening_Core_DOGetter_string);
		dict.Add(typeof(DG.Tweening.Core.DOSetter<System.String>), DG_Tweening_Core_DOSetter_string);
		dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>), DG_Tweening_Core_DOGetter_UnityEngine_Vector2);
		dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>), DG_Tweening_Core_DOSetter_UnityEngine_Vector2);
		dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>), DG_Tweening_Core_DOGetter_UnityEngine_Vector3);
		dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>), DG_Tweening_Core_DOSetter_UnityEngine_Vector3);
		dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector4>), DG_Tweening_Core_DOGetter_UnityEngine_Vector4);
		dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector4>), DG_Tweening_Core_DOSetter_UnityEngine_Vector4);
		dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>), DG_Tweening_Core_DOGetter_UnityEngine_Quaternion);
		dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>), DG_Tweening_Core_DOSetter_UnityEngine_Quaternion);
		dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Color>), DG_Tweening_Core_DOGetter_UnityEngine_Color);
		dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Color>), DG_Tweening_Core_DOSetter_UnityEngine_Color);
		dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Rect>), DG_Tweening_Core_DOGetter_UnityEngine_Rect);
		dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Rect>), DG_Tweening_Core_DOSetter_UnityEngine_Rect);
		dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>), DG_Tweening_Core_DOGetter_UnityEngine_RectOffset);
		dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>), DG_Tweening_Core_DOSetter_UnityEngine_RectOffset);
		// Unity engine callback types, each mapped to the factory of the same name.
		dict.Add(typeof(UnityEngine.Camera.CameraCallback), UnityEngine_Camera_CameraCallback);
		dict.Add(typeof(UnityEngine.Canvas.WillRenderCanvases), UnityEngine_Canvas_WillRenderCanvases);
		dict.Add(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), UnityEngine_Application_AdvertisingIdentifierCallback);
		dict.Add(typeof(UnityEngine.Application.LogCallback), UnityEngine_Application_LogCallback);
		dict.Add(typeof(UnityEngine.AudioClip.PCMReaderCallback), UnityEngine_AudioClip_PCMReaderCallback);
		dict.Add(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), UnityEngine_AudioClip_PCMSetPositionCallback);
		dict.Add(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), UnityEngine_RectTransform_ReapplyDrivenProperties);
		dict.Add(typeof(UnityEngine.Events.UnityAction<System.Boolean>), UnityEngine_Events_UnityAction_bool);
		// Spine skeleton update and animation-state event delegates.
		dict.Add(typeof(Spine.Unity.SkeletonGraphic.UpdateDelegate), SkeletonGraphic_UpdateDelegate);
		dict.Add(typeof(Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate), SkeletonRenderer_SkeletonRendererDelegate);
		dict.Add(typeof(Spine.Unity.Modules.UpdateBonesDelegate), UpdateBonesDelegate);
		dict.Add(typeof(Spine.AnimationState.StartEndDelegate), Spine_AnimationState_StartEndDelegate);
		dict.Add(typeof(Spine.AnimationState.EventDelegate), Spine_AnimationState_EventDelegate);
		dict.Add(typeof(Spine.AnimationState.CompleteDelegate), Spine_AnimationState_CompleteDelegate);
		// Scene callbacks for load, unload and active-scene change, keyed by their full generic
		// UnityAction signatures.
		dict.Add(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>), UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode);
		dict.Add(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>), UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene);
		dict.Add(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>), UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene);
		dict.Add(typeof(System.Action<System.Boolean, UnityEngine.Texture>), System_Action_bool_UnityEngine_Texture);
		dict.Add(typeof(System.Action<System.Boolean, UnityEngine.GameObject>), System_Action_bool_UnityEngine_GameObject);
		dict.Add(typeof(System.Action<System.Boolean, UnityEngine.AssetBundle>), System_Action_bool_UnityEngine_AssetBundle);
		// One entry per EasyTouch gesture handler type, single- and two-finger variants alike.
		dict.Add(typeof(EasyTouch.TouchCancelHandler), EasyTouch_TouchCancelHandler);
		dict.Add(typeof(EasyTouch.Cancel2FingersHandler), EasyTouch_Cancel2FingersHandler);
		dict.Add(typeof(EasyTouch.TouchStartHandler), EasyTouch_TouchStartHandler);
		dict.Add(typeof(EasyTouch.TouchDownHandler), EasyTouch_TouchDownHandler);
		dict.Add(typeof(EasyTouch.TouchUpHandler), EasyTouch_TouchUpHandler);
		dict.Add(typeof(EasyTouch.SimpleTapHandler), EasyTouch_SimpleTapHandler);
		dict.Add(typeof(EasyTouch.DoubleTapHandler), EasyTouch_DoubleTapHandler);
		dict.Add(typeof(EasyTouch.LongTapStartHandler), EasyTouch_LongTapStartHandler);
		dict.Add(typeof(EasyTouch.LongTapHandler), EasyTouch_LongTapHandler);
		dict.Add(typeof(EasyTouch.LongTapEndHandler), EasyTouch_LongTapEndHandler);
		dict.Add(typeof(EasyTouch.DragStartHandler), EasyTouch_DragStartHandler);
		dict.Add(typeof(EasyTouch.DragHandler), EasyTouch_DragHandler);
		dict.Add(typeof(EasyTouch.DragEndHandler), EasyTouch_DragEndHandler);
		dict.Add(typeof(EasyTouch.SwipeStartHandler), EasyTouch_SwipeStartHandler);
		dict.Add(typeof(EasyTouch.SwipeHandler), EasyTouch_SwipeHandler);
		dict.Add(typeof(EasyTouch.SwipeEndHandler), EasyTouch_SwipeEndHandler);
		dict.Add(typeof(EasyTouch.TouchStart2FingersHandler), EasyTouch_TouchStart2FingersHandler);
		dict.Add(typeof(EasyTouch.TouchDown2FingersHandler), EasyTouch_TouchDown2FingersHandler);
		dict.Add(typeof(EasyTouch.TouchUp2FingersHandler), EasyTouch_TouchUp2FingersHandler);
		dict.Add(typeof(EasyTouch.SimpleTap2FingersHandler), EasyTouch_SimpleTap2FingersHandler);
		dict.Add(typeof(EasyTouch.DoubleTap2FingersHandler), EasyTouch_DoubleTap2FingersHandler);
		dict.Add(typeof(EasyTouch.LongTapStart2FingersHandler), EasyTouch_LongTapStart2FingersHandler);
		dict.Add(typeof(EasyTouch.LongTap2FingersHandler), EasyTouch_LongTap2FingersHandler);
		dict.Add(typeof(EasyTouch.LongTapEnd2FingersHandler), EasyTouch_LongTapEnd2FingersHandler);
		dict.Add(typeof(EasyTouch.TwistHandler), EasyTouch_TwistHandler);
		dict.Add(typeof(EasyTouch.TwistEndHandler), EasyTouch_TwistEndHandler);
		dict.Add(typeof(EasyTouch.PinchHandler), EasyTouch_PinchHandler);
		dict.Add(typeof(EasyTouch.PinchInHandler), EasyTouch_PinchInHandler);
		dict.Add(typeof(EasyTouch.PinchOutHandler), EasyTouch_PinchOutHandler);
		dict.Add(typeof(EasyTouch.PinchEndHandler), EasyTouch_PinchEndHandler);
		dict.Add(typeof(EasyTouch.DragStart2FingersHandler), EasyTouch_DragStart2FingersHandler);
		dict.Add(typeof(EasyTouch.Drag2FingersHandler), EasyTouch_Drag2FingersHandler);
		dict.Add(typeof(EasyTouch.DragEnd2FingersHandler), EasyTouch_DragEnd2FingersHandler);
		dict.Add(typeof(EasyTouch.SwipeStart2FingersHandler), EasyTouch_SwipeStart2FingersHandler);
		dict.Add(typeof(EasyTouch.Swipe2FingersHandler), EasyTouch_Swipe2FingersHandler);
		dict.Add(typeof(EasyTouch.SwipeEnd2FingersHandler), EasyTouch_SwipeEnd2FingersHandler);
		dict.Add(typeof(EasyTouch.EasyTouchIsReadyHandler), EasyTouch_EasyTouchIsReadyHandler);
		dict.Add(typeof(EasyTouch.OverUIElementHandler), EasyTouch_OverUIElementHandler);
		dict.Add(typeof(EasyTouch.UIElementTouchUpHandler), EasyTouch_UIElementTouchUpHandler);
		dict.Add(typeof(System.Action<System.Object>), System_Action_object);
		dict.Add(typeof(System.Action<System.Boolean>), System_Action_bool);
		dict.Add(typeof(System.Action<System.Single>), System_Action_float);
		dict.Add(typeof(System.Action<System.String>), System_Action_string);
		dict.Add(typeof(System.Action<UnityEngine.Texture2D>), System_Action_UnityEngine_Texture2D);
		dict.Add(typeof(System.Action<UnityEngine.EventSystems.BaseEventData>), System_Action_UnityEngine_EventSystems_BaseEventData);
		// Behavior tree manager and behavior event handlers.
		dict.Add(typeof(BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler), BehaviorDesigner_Runtime_BehaviorManager_BehaviorManagerHandler);
		dict.Add(typeof(BehaviorDesigner.Runtime.Behavior.BehaviorHandler), BehaviorDesigner_Runtime_Behavior_BehaviorHandler);
		dict.Add(typeof(System.Action<UnityEngine.GameObject>), System_Action_UnityEngine_GameObject);
	}

	/// <summary>
	/// Creates a delegate of type t without a self table: the factory gets null and false, so it
	/// binds the wrapper's Call; with the default null func the factory returns a do-nothing
	/// delegate.
	/// </summary>
	[NoToLuaAttribute]
	public static Delegate CreateDelegate(Type t, LuaFunction func = null)
	{
		DelegateValue gen = null;

		// An unregistered type ends here with a LuaException that names the type.
		if (!dict.TryGetValue(t, out gen))
		{
			throw new LuaException(string.Format("Delegate {0} not register", LuaMisc.GetTypeName(t)));
		}

		return gen(func, null, false);
	}

	/// <summary>
	/// Same lookup as the other overload, but flag true makes the factory bind CallWithSelf and
	/// pass self; this holds even when self is null.
	/// </summary>
	[NoToLuaAttribute]
	public static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self)
	{
		DelegateValue gen = null;

		if (!dict.TryGetValue(t, out gen))
		{
			throw new LuaException(string.Format("Delegate {0} not register", LuaMisc.GetTypeName(t)));
		}

		return gen(func, self, true);
	}

	/// <summary>
	/// Removes from obj the first invocation entry whose LuaDelegate target holds func (compared
	/// with ==) and returns the resulting delegate, which Delegate.Remove makes null when the last
	/// entry goes. If func was added twice, one call removes one copy; if nothing matches, obj
	/// comes back unchanged. Only func is given to DelayDispose here, not the entry's self table.
	/// </summary>
	[NoToLuaAttribute]
	public static Delegate RemoveDelegate(Delegate obj, LuaFunction func)
	{
		// The state comes from func itself, so func must not be null.
		LuaState state = func.GetLuaState();
		Delegate[] ds = obj.GetInvocationList();

		for (int i = 0; i < ds.Length; i++)
		{
			// Entries whose target is not a LuaDelegate, such as plain C# handlers, give null and
			// are skipped.
			LuaDelegate ld = ds[i].Target as LuaDelegate;

			if (ld != null && ld.func == func)
			{
				// Delegate.Remove returns a new delegate rather than changing obj, so the result
				// has to be reassigned and returned to the caller.
				obj = Delegate.Remove(obj, ds[i]);
				state.DelayDispose(ld.func);
				// Stopping after the first match keeps this to one removal per call.
				break;
			}
		}

		return obj;
	}

	/// <summary>
	/// Removes dg from obj; when dg's target is a LuaDelegate, the entry chosen is the one whose
	/// target is that same LuaDelegate (compared with ==), and its func and self both go to
	/// DelayDispose.
	/// </summary>
	[NoToLuaAttribute]
	public static Delegate RemoveDelegate(Delegate obj, Delegate dg)
	{
		LuaDelegate ldg = dg.Target as LuaDelegate;

		// A delegate not backed by Lua needs no Lua cleanup, so ordinary Delegate.Remove is
		// enough.
		if (ldg == null)
		{
			obj = Delegate.Remove(obj, dg);
			return obj;
		}

		// The state is taken from the wrapper's own func, so a LuaDelegate with a null func would
		// fail here.
		LuaState state = ldg.func.GetLuaState();
		Delegate[] ds = obj.GetInvocationList();

		for (int i = 0; i < ds.Length; i++)
		{
			LuaDelegate ld = ds[i].Target as LuaDelegate;

			// Matching on the wrapper rather than on func tells apart two registrations of the
			// same function with different self tables.
			if (ld != null && ld == ldg)
			{
				obj = Delegate.Remove(obj, ds[i]);
				state.DelayDispose(ld.func);
				// This overload also hands over self, which the function-based overload leaves
				// alone.
				state.DelayDispose(ld.self);
				break;
			}
		}

		return obj;
	}

	/// <summary>
	/// Every factory in this class follows the same three-way pattern: null func gives an empty
	/// delegate, flag false binds Call on a wrapper built from func, and flag true binds
	/// CallWithSelf on a wrapper built from func and self. Each call creates a new wrapper, so two
	/// delegates made from one function are distinct entries.
	/// </summary>
	public static Delegate System_Action(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// A null func yields a delegate that does nothing instead of null, so the caller can
			// still subscribe or invoke it.
			System.Action action = delegate
			{
				return;
			};

			return action;
		}

		if (!flag)
		{
			System.Action action = new System_Action_Event(func).Call;
			return action;
		}

		// Self-bound variant: the wrapper stores self and CallWithSelf passes it, which is how the
		// flag from the three-argument CreateDelegate takes effect.
		System.Action self1 = new System_Action_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate UnityEngine_Events_UnityAction(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UnityEngine.Events.UnityAction action = delegate
			{
				return;
			};

			return action;
		}

		if (!flag)
		{
			UnityEngine.Events.UnityAction action = new UnityEngine_Events_UnityAction_Event(func).Call;
			return action;
		}

		UnityEngine.Events.UnityAction self1 = new UnityEngine_Events_UnityAction_Event(func, self).CallWithSelf;
		return self1;
	}

	/// <summary>
	/// Predicate factory; for a return type, the empty fallback must still produce a value.
	/// </summary>
	public static Delegate System_Predicate_int(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			System.Predicate<System.Int32> action = delegate
			{
				// With no Lua function, every int is reported as not matching.
				return false;
			};

			return action;
		}

		if (!flag)
		{
			System.Predicate<System.Int32> action = new System_Predicate_int_Event(func).Call;
			return action;
		}

		System.Predicate<System.Int32> self1 = new System_Predicate_int_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate System_Action_int(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			System.Action<System.Int32> action = delegate
			{
				return;
			};

			return action;
		}

		if (!flag)
		{
			System.Action<System.Int32> action = new System_Action_int_Event(func).Call;
			return action;
		}

		System.Action<System.Int32> self1 = new System_Action_int_Event(func, self).CallWithSelf;
		return self1;
	}

	/// <summary>
	/// Comparison factory; its output orders ints wherever this delegate is used.
	/// </summary>
	public static Delegate System_Comparison_int(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			System.Comparison<System.Int32> action = delegate
			{
				// The fallback returns 0, so every pair of ints counts as equal.
				return 0;
			};

			return action;
		}

		if (!flag)
		{
			System.Comparison<System.Int32> action = new System_Comparison_int_Event(func).Call;
			return action;
		}

		System.Comparison<System.Int32> self1 = new System_Comparison_int_Event(func, self).CallWithSelf;
		return self1;
	}

	/// <summary>
	/// Tween callback with no arguments, built the same way as System_Action above.
	/// </summary>
	public static Delegate DG_Tweening_TweenCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			DG.Tweening.TweenCallback action = delegate
			{
				return;
			};

			return action;
		}

		if (!flag)
		{
			DG.Tweening.TweenCallback action = new DG_Tweening_TweenCallback_Event(func).Call;
			return action;
		}

		DG.Tweening.TweenCallback self1 = new DG_Tweening_TweenCallback_Event(func, self).CallWithSelf;
		return self1;
	}

	/// <summary>
	/// Tween callback carrying an int argument; the null fallback ignores it.
	/// </summary>
	public static Delegate DG_Tweening_TweenCallback_int(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			DG.Tweening.TweenCallback<System.Int32> action = delegate
			{
				return;
			};

			return action;
		}

		if (!flag)
		{
			DG.Tweening.TweenCallback<System.Int32> action = new DG_Tweening_TweenCallback_int_Event(func).Call;
			return action;
		}

		DG.Tweening.TweenCallback<System.Int32> self1 = new DG_Tweening_TweenCallback_int_Event(func, self).CallWithSelf;
		return self1;
	}

	/// <summary>
	/// Float getter a tween reads its current value from; without a Lua function it always reads 0.
	/// </summary>
	public static Delegate DG_Tweening_Core_DOGetter_float(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			DG.Tweening.Core.DOGetter<System.Single> action = delegate
			{
				return 0;
			};

			return action;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOGetter<System.Single> action = new DG_Tweening_Core_DOGetter_float_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOGetter<System.Single> self1 = new DG_Tweening_Core_DOGetter_float_Event(func, self).CallWithSelf;
		return self1;
	}

	/// <summary>
	/// Float setter a tween writes each value to; the null fallback drops every value.
	/// </summary>
	public static Delegate DG_Tweening_Core_DOSetter_float(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			DG.Tweening.Core.DOSetter<System.Single> action = delegate
			{
				return;
			};

			return action;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOSetter<System.Single> action = new DG_Tweening_Core_DOSetter_float_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOSetter<System.Single> self1 = new DG_Tweening_Core_DOSetter_float_Event(func, self).CallWithSelf;
		return self1;
	}

	/// <summary>
	/// Double getter; the fallback returns 0, widened to 0.0.
	/// </summary>
	public static Delegate DG_Tweening_Core_DOGetter_double(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			DG.Tweening.Core.DOGetter<System.Double> action = delegate
			{
				return 0;
			};

			return action;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOGetter<System.Double> action = new DG_Tweening_Core_DOGetter_double_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOGetter<System.Double> self1 = new DG_Tweening_Core_DOGetter_double_Event(func, self).CallWithSelf;
		return self1;
	}

	/// <summary>
	/// Double setter; the null fallback ignores the value.
	/// </summary>
	public static Delegate DG_Tweening_Core_DOSetter_double(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			DG.Tweening.Core.DOSetter<System.Double> action = delegate
			{
				return;
			};

			return action;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOSetter<System.Double> action = new DG_Tweening_Core_DOSetter_double_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOSetter<System.Double> self1 = new DG_Tweening_Core_DOSetter_double_Event(func, self).CallWithSelf;
		return self1;
	}

	/// <summary>
	/// Int getter; without a Lua function it always reads 0.
	/// </summary>
	public static Delegate DG_Tweening_Core_DOGetter_int(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			DG.Tweening.Core.DOGetter<System.Int32> action = delegate
			{
				return 0;
			};

			return action;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOGetter<System.Int32> action = new DG_Tweening_Core_DOGetter_int_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOGetter<System.Int32> self1 = new DG_Tweening_Core_DOGetter_int_Event(func, self).CallWithSelf;
		return self1;
	}

	/// <summary>
	/// Int setter; the null fallback ignores the value.
	/// </summary>
	public static Delegate DG_Tweening_Core_DOSetter_int(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			DG.Tweening.Core.DOSetter<System.Int32> action = delegate
			{
				return;
			};

			return action;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOSetter<System.Int32> action = new DG_Tweening_Core_DOSetter_int_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOSetter<System.Int32> self1 = new DG_Tweening_Core_DOSetter_int_Event(func, self).CallWithSelf;
		return self1;
	}

	/// <summary>
	/// Unsigned getter; the fallback's literal 0 is converted to uint 0.
	/// </summary>
	public static Delegate DG_Tweening_Core_DOGetter_uint(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			DG.Tweening.Core.DOGetter<System.UInt32> action = delegate
			{
				return 0;
			};

			return action;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOGetter<System.UInt32> action = new DG_Tweening_Core_DOGetter_uint_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOGetter<System.UInt32> self1 = new DG_Tweening_Core_DOGetter_uint_Event(func, self).CallWithSelf;
		return self1;
	}

	/// <summary>
	/// Unsigned setter, the last getter-setter pair in this file; with no function every write is
	/// ignored.
	/// </summary>
	public static Delegate DG_Tweening_Core_DOSetter_uint(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			DG.Tweening.Core.DOSetter<System.UInt32> action = delegate
			{
				return;
			};

			return action;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOSetter<System.UInt32> action = new DG_Tweening_Core_DOSetter_uint_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOSetter<System.UInt32> self1 = new DG_Tweening_Core_DOSetter_uint_Event(func, self).CallWithSelf;
		return self1;
	}
}
