// Completes DelegateFactory (DelegateFactory.cs, DelegateFactory.Events.cs): the generator table that
// Register fills, Init, the generators Register names that the first two parts lack, and their
// _Event adapters, in the shape of the generated ones.
using System;
using System.Collections.Generic;
using LuaInterface;
using Spine.Unity;
using Spine.Unity.Modules;

public static partial class DelegateFactory
{
	/// <summary>
	/// Shape shared by every generator below. func is the Lua function to wrap, and self is the
	/// table handed in as the first Lua argument when flag is true. With flag false, self is
	/// ignored even when it is not null.
	/// </summary>
	public delegate Delegate DelegateValue(LuaFunction func, LuaTable self, bool flag);
	/// <summary>
	/// The field initializer runs before the static constructor body, so dict already exists when
	/// Register runs from there. It is static and shared by every caller, keyed by the delegate
	/// type each generator produces.
	/// </summary>
	public static Dictionary<Type, DelegateValue> dict = new Dictionary<Type, DelegateValue>();

	/// <summary>
	/// Runs on first use of any DelegateFactory member. Register has therefore run before the first
	/// lookup, even if Init is never called.
	/// </summary>
	static DelegateFactory()
	{
		Register();
	}

	/// <summary>
	/// Keeps Init out of the generated Lua bindings, so only C# code can trigger the second
	/// Register.
	/// </summary>
	[NoToLuaAttribute]
	public static void Init()
	{
		// Calling Init first runs the static constructor, which already ran Register. Register
		// then runs a second time here, so it must give the same result when run twice.
		Register();
	}

	public static Delegate DG_Tweening_Core_DOGetter_long(LuaFunction func, LuaTable self, bool flag)
	{
		// A null func still yields a callable delegate of the exact type. No generator in this
		// file ever returns null, so callers can invoke the result without a check. This getter
		// returns 0.
		if (func == null)
		{
			DG.Tweening.Core.DOGetter<long> fn = delegate { return 0; };
			return fn;
		}

		// Without flag the adapter is built from func alone, and the self argument is dropped
		// here.
		if (!flag)
		{
			// Every call allocates a fresh adapter. Wrapping the same func twice therefore gives
			// two separate delegate objects, each owning its own adapter.
			DG.Tweening.Core.DOGetter<long> action = new DG_Tweening_Core_DOGetter_long_Event(func).Call;
			return action;
		}

		// With flag, CallWithSelf pushes self before any argument. That matches a Lua function
		// declared with colon syntax, whose hidden first parameter is self.
		DG.Tweening.Core.DOGetter<long> self1 = new DG_Tweening_Core_DOGetter_long_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOSetter_long(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback setter discards every value it is given, so a tween driving it changes
			// nothing.
			DG.Tweening.Core.DOSetter<long> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOSetter<long> action = new DG_Tweening_Core_DOSetter_long_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOSetter<long> self1 = new DG_Tweening_Core_DOSetter_long_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOGetter_ulong(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback getter yields 0, the same as the long getter.
			DG.Tweening.Core.DOGetter<ulong> fn = delegate { return 0; };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOGetter<ulong> action = new DG_Tweening_Core_DOGetter_ulong_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOGetter<ulong> self1 = new DG_Tweening_Core_DOGetter_ulong_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOSetter_ulong(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// Like the long setter, the fallback ignores the value.
			DG.Tweening.Core.DOSetter<ulong> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOSetter<ulong> action = new DG_Tweening_Core_DOSetter_ulong_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOSetter<ulong> self1 = new DG_Tweening_Core_DOSetter_ulong_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOGetter_string(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback getter yields null, not an empty string.
			DG.Tweening.Core.DOGetter<string> fn = delegate { return null; };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOGetter<string> action = new DG_Tweening_Core_DOGetter_string_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOGetter<string> self1 = new DG_Tweening_Core_DOGetter_string_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOSetter_string(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the string, including null.
			DG.Tweening.Core.DOSetter<string> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOSetter<string> action = new DG_Tweening_Core_DOSetter_string_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOSetter<string> self1 = new DG_Tweening_Core_DOSetter_string_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Vector2(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback yields (0, 0).
			DG.Tweening.Core.DOGetter<UnityEngine.Vector2> fn = delegate { return default(UnityEngine.Vector2); };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOGetter<UnityEngine.Vector2> action = new DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOGetter<UnityEngine.Vector2> self1 = new DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Vector2(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the vector it receives.
			DG.Tweening.Core.DOSetter<UnityEngine.Vector2> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOSetter<UnityEngine.Vector2> action = new DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOSetter<UnityEngine.Vector2> self1 = new DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Vector3(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback yields (0, 0, 0).
			DG.Tweening.Core.DOGetter<UnityEngine.Vector3> fn = delegate { return default(UnityEngine.Vector3); };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOGetter<UnityEngine.Vector3> action = new DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOGetter<UnityEngine.Vector3> self1 = new DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Vector3(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			DG.Tweening.Core.DOSetter<UnityEngine.Vector3> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOSetter<UnityEngine.Vector3> action = new DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOSetter<UnityEngine.Vector3> self1 = new DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Vector4(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback yields (0, 0, 0, 0).
			DG.Tweening.Core.DOGetter<UnityEngine.Vector4> fn = delegate { return default(UnityEngine.Vector4); };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOGetter<UnityEngine.Vector4> action = new DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOGetter<UnityEngine.Vector4> self1 = new DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Vector4(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			DG.Tweening.Core.DOSetter<UnityEngine.Vector4> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOSetter<UnityEngine.Vector4> action = new DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOSetter<UnityEngine.Vector4> self1 = new DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// default(Quaternion) has all four components zero. This is not the identity rotation
			// (0, 0, 0, 1), so a tween reading this fallback starts from a degenerate rotation.
			DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> fn = delegate { return default(UnityEngine.Quaternion); };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> action = new DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> self1 = new DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the rotation it receives.
			DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> action = new DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> self1 = new DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Color(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// default(Color) is (0, 0, 0, 0), black with zero alpha, so a tween reading it starts
			// fully transparent.
			DG.Tweening.Core.DOGetter<UnityEngine.Color> fn = delegate { return default(UnityEngine.Color); };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOGetter<UnityEngine.Color> action = new DG_Tweening_Core_DOGetter_UnityEngine_Color_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOGetter<UnityEngine.Color> self1 = new DG_Tweening_Core_DOGetter_UnityEngine_Color_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Color(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the colour it receives.
			DG.Tweening.Core.DOSetter<UnityEngine.Color> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOSetter<UnityEngine.Color> action = new DG_Tweening_Core_DOSetter_UnityEngine_Color_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOSetter<UnityEngine.Color> self1 = new DG_Tweening_Core_DOSetter_UnityEngine_Color_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Rect(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback yields a Rect with zero position and zero size.
			DG.Tweening.Core.DOGetter<UnityEngine.Rect> fn = delegate { return default(UnityEngine.Rect); };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOGetter<UnityEngine.Rect> action = new DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOGetter<UnityEngine.Rect> self1 = new DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Rect(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			DG.Tweening.Core.DOSetter<UnityEngine.Rect> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOSetter<UnityEngine.Rect> action = new DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOSetter<UnityEngine.Rect> self1 = new DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// RectOffset is a class, so this default is null. The struct getters above give
			// all-zero values instead.
			DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> fn = delegate { return default(UnityEngine.RectOffset); };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> action = new DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> self1 = new DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the RectOffset, whether or not it is null.
			DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> action = new DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event(func).Call;
			return action;
		}

		DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> self1 = new DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate UnityEngine_Camera_CameraCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the camera passed in.
			UnityEngine.Camera.CameraCallback fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine.Camera.CameraCallback action = new UnityEngine_Camera_CameraCallback_Event(func).Call;
			return action;
		}

		UnityEngine.Camera.CameraCallback self1 = new UnityEngine_Camera_CameraCallback_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate UnityEngine_Canvas_WillRenderCanvases(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback takes no arguments and does nothing, so canvas rendering goes on
			// unaffected.
			UnityEngine.Canvas.WillRenderCanvases fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine.Canvas.WillRenderCanvases action = new UnityEngine_Canvas_WillRenderCanvases_Event(func).Call;
			return action;
		}

		UnityEngine.Canvas.WillRenderCanvases self1 = new UnityEngine_Canvas_WillRenderCanvases_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate UnityEngine_Application_AdvertisingIdentifierCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback drops the identifier, the tracking flag and the error text alike.
			UnityEngine.Application.AdvertisingIdentifierCallback fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine.Application.AdvertisingIdentifierCallback action = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func).Call;
			return action;
		}

		UnityEngine.Application.AdvertisingIdentifierCallback self1 = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate UnityEngine_Application_LogCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback drops the message, the stack trace and the log type.
			UnityEngine.Application.LogCallback fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine.Application.LogCallback action = new UnityEngine_Application_LogCallback_Event(func).Call;
			return action;
		}

		UnityEngine.Application.LogCallback self1 = new UnityEngine_Application_LogCallback_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate UnityEngine_AudioClip_PCMReaderCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback leaves the sample array exactly as it was handed in.
			UnityEngine.AudioClip.PCMReaderCallback fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine.AudioClip.PCMReaderCallback action = new UnityEngine_AudioClip_PCMReaderCallback_Event(func).Call;
			return action;
		}

		UnityEngine.AudioClip.PCMReaderCallback self1 = new UnityEngine_AudioClip_PCMReaderCallback_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate UnityEngine_AudioClip_PCMSetPositionCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the new position.
			UnityEngine.AudioClip.PCMSetPositionCallback fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine.AudioClip.PCMSetPositionCallback action = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func).Call;
			return action;
		}

		UnityEngine.AudioClip.PCMSetPositionCallback self1 = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate UnityEngine_RectTransform_ReapplyDrivenProperties(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the RectTransform passed in.
			UnityEngine.RectTransform.ReapplyDrivenProperties fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine.RectTransform.ReapplyDrivenProperties action = new UnityEngine_RectTransform_ReapplyDrivenProperties_Event(func).Call;
			return action;
		}

		UnityEngine.RectTransform.ReapplyDrivenProperties self1 = new UnityEngine_RectTransform_ReapplyDrivenProperties_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate UnityEngine_Events_UnityAction_bool(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the bool.
			UnityEngine.Events.UnityAction<bool> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine.Events.UnityAction<bool> action = new UnityEngine_Events_UnityAction_bool_Event(func).Call;
			return action;
		}

		UnityEngine.Events.UnityAction<bool> self1 = new UnityEngine_Events_UnityAction_bool_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate SkeletonGraphic_UpdateDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the skeleton passed in.
			Spine.Unity.SkeletonGraphic.UpdateDelegate fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			Spine.Unity.SkeletonGraphic.UpdateDelegate action = new SkeletonGraphic_UpdateDelegate_Event(func).Call;
			return action;
		}

		Spine.Unity.SkeletonGraphic.UpdateDelegate self1 = new SkeletonGraphic_UpdateDelegate_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate SkeletonRenderer_SkeletonRendererDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the renderer passed in.
			Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate action = new SkeletonRenderer_SkeletonRendererDelegate_Event(func).Call;
			return action;
		}

		Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate self1 = new SkeletonRenderer_SkeletonRendererDelegate_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate UpdateBonesDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The generator name drops the namespace, but the delegate type is still the one under
			// Spine.Unity.Modules.
			Spine.Unity.Modules.UpdateBonesDelegate fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			Spine.Unity.Modules.UpdateBonesDelegate action = new UpdateBonesDelegate_Event(func).Call;
			return action;
		}

		Spine.Unity.Modules.UpdateBonesDelegate self1 = new UpdateBonesDelegate_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate Spine_AnimationState_StartEndDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the animation state and track arguments.
			Spine.AnimationState.StartEndDelegate fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			Spine.AnimationState.StartEndDelegate action = new Spine_AnimationState_StartEndDelegate_Event(func).Call;
			return action;
		}

		Spine.AnimationState.StartEndDelegate self1 = new Spine_AnimationState_StartEndDelegate_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate Spine_AnimationState_EventDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the event arguments.
			Spine.AnimationState.EventDelegate fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			Spine.AnimationState.EventDelegate action = new Spine_AnimationState_EventDelegate_Event(func).Call;
			return action;
		}

		Spine.AnimationState.EventDelegate self1 = new Spine_AnimationState_EventDelegate_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate Spine_AnimationState_CompleteDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the completion arguments.
			Spine.AnimationState.CompleteDelegate fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			Spine.AnimationState.CompleteDelegate action = new Spine_AnimationState_CompleteDelegate_Event(func).Call;
			return action;
		}

		Spine.AnimationState.CompleteDelegate self1 = new Spine_AnimationState_CompleteDelegate_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores both the scene and the load mode.
			UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> action = new UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode_Event(func).Call;
			return action;
		}

		UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> self1 = new UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the scene.
			UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene> action = new UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_Event(func).Call;
			return action;
		}

		UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene> self1 = new UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores both scenes.
			UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene> action = new UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene_Event(func).Call;
			return action;
		}

		UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene> self1 = new UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate System_Action_bool_UnityEngine_Texture(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback discards the flag and the texture, including a null texture.
			System.Action<bool, UnityEngine.Texture> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			System.Action<bool, UnityEngine.Texture> action = new System_Action_bool_UnityEngine_Texture_Event(func).Call;
			return action;
		}

		System.Action<bool, UnityEngine.Texture> self1 = new System_Action_bool_UnityEngine_Texture_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate System_Action_bool_UnityEngine_GameObject(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback discards the flag and the GameObject.
			System.Action<bool, UnityEngine.GameObject> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			System.Action<bool, UnityEngine.GameObject> action = new System_Action_bool_UnityEngine_GameObject_Event(func).Call;
			return action;
		}

		System.Action<bool, UnityEngine.GameObject> self1 = new System_Action_bool_UnityEngine_GameObject_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate System_Action_bool_UnityEngine_AssetBundle(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback discards the flag and the bundle.
			System.Action<bool, UnityEngine.AssetBundle> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			System.Action<bool, UnityEngine.AssetBundle> action = new System_Action_bool_UnityEngine_AssetBundle_Event(func).Call;
			return action;
		}

		System.Action<bool, UnityEngine.AssetBundle> self1 = new System_Action_bool_UnityEngine_AssetBundle_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_TouchCancelHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the Gesture. Every EasyTouch generator below builds its no-op
			// the same way.
			EasyTouch.TouchCancelHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.TouchCancelHandler action = new EasyTouch_TouchCancelHandler_Event(func).Call;
			return action;
		}

		EasyTouch.TouchCancelHandler self1 = new EasyTouch_TouchCancelHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_Cancel2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// With flag true, this generator needs the two-argument constructor of its adapter.
			EasyTouch.Cancel2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.Cancel2FingersHandler action = new EasyTouch_Cancel2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.Cancel2FingersHandler self1 = new EasyTouch_Cancel2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_TouchStartHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.TouchStartHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.TouchStartHandler action = new EasyTouch_TouchStartHandler_Event(func).Call;
			return action;
		}

		EasyTouch.TouchStartHandler self1 = new EasyTouch_TouchStartHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_TouchDownHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.TouchDownHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.TouchDownHandler action = new EasyTouch_TouchDownHandler_Event(func).Call;
			return action;
		}

		EasyTouch.TouchDownHandler self1 = new EasyTouch_TouchDownHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_TouchUpHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.TouchUpHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.TouchUpHandler action = new EasyTouch_TouchUpHandler_Event(func).Call;
			return action;
		}

		EasyTouch.TouchUpHandler self1 = new EasyTouch_TouchUpHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_SimpleTapHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.SimpleTapHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.SimpleTapHandler action = new EasyTouch_SimpleTapHandler_Event(func).Call;
			return action;
		}

		EasyTouch.SimpleTapHandler self1 = new EasyTouch_SimpleTapHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_DoubleTapHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.DoubleTapHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.DoubleTapHandler action = new EasyTouch_DoubleTapHandler_Event(func).Call;
			return action;
		}

		EasyTouch.DoubleTapHandler self1 = new EasyTouch_DoubleTapHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_LongTapStartHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.LongTapStartHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.LongTapStartHandler action = new EasyTouch_LongTapStartHandler_Event(func).Call;
			return action;
		}

		EasyTouch.LongTapStartHandler self1 = new EasyTouch_LongTapStartHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_LongTapHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.LongTapHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.LongTapHandler action = new EasyTouch_LongTapHandler_Event(func).Call;
			return action;
		}

		EasyTouch.LongTapHandler self1 = new EasyTouch_LongTapHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_LongTapEndHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.LongTapEndHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.LongTapEndHandler action = new EasyTouch_LongTapEndHandler_Event(func).Call;
			return action;
		}

		EasyTouch.LongTapEndHandler self1 = new EasyTouch_LongTapEndHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_DragStartHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.DragStartHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.DragStartHandler action = new EasyTouch_DragStartHandler_Event(func).Call;
			return action;
		}

		EasyTouch.DragStartHandler self1 = new EasyTouch_DragStartHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_DragHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.DragHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.DragHandler action = new EasyTouch_DragHandler_Event(func).Call;
			return action;
		}

		EasyTouch.DragHandler self1 = new EasyTouch_DragHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_DragEndHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.DragEndHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.DragEndHandler action = new EasyTouch_DragEndHandler_Event(func).Call;
			return action;
		}

		EasyTouch.DragEndHandler self1 = new EasyTouch_DragEndHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_SwipeStartHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.SwipeStartHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.SwipeStartHandler action = new EasyTouch_SwipeStartHandler_Event(func).Call;
			return action;
		}

		EasyTouch.SwipeStartHandler self1 = new EasyTouch_SwipeStartHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_SwipeHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.SwipeHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.SwipeHandler action = new EasyTouch_SwipeHandler_Event(func).Call;
			return action;
		}

		EasyTouch.SwipeHandler self1 = new EasyTouch_SwipeHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_SwipeEndHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.SwipeEndHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.SwipeEndHandler action = new EasyTouch_SwipeEndHandler_Event(func).Call;
			return action;
		}

		EasyTouch.SwipeEndHandler self1 = new EasyTouch_SwipeEndHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_TouchStart2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.TouchStart2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.TouchStart2FingersHandler action = new EasyTouch_TouchStart2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.TouchStart2FingersHandler self1 = new EasyTouch_TouchStart2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_TouchDown2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.TouchDown2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.TouchDown2FingersHandler action = new EasyTouch_TouchDown2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.TouchDown2FingersHandler self1 = new EasyTouch_TouchDown2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_TouchUp2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.TouchUp2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.TouchUp2FingersHandler action = new EasyTouch_TouchUp2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.TouchUp2FingersHandler self1 = new EasyTouch_TouchUp2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_SimpleTap2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.SimpleTap2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.SimpleTap2FingersHandler action = new EasyTouch_SimpleTap2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.SimpleTap2FingersHandler self1 = new EasyTouch_SimpleTap2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_DoubleTap2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.DoubleTap2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.DoubleTap2FingersHandler action = new EasyTouch_DoubleTap2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.DoubleTap2FingersHandler self1 = new EasyTouch_DoubleTap2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_LongTapStart2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.LongTapStart2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.LongTapStart2FingersHandler action = new EasyTouch_LongTapStart2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.LongTapStart2FingersHandler self1 = new EasyTouch_LongTapStart2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_LongTap2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.LongTap2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.LongTap2FingersHandler action = new EasyTouch_LongTap2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.LongTap2FingersHandler self1 = new EasyTouch_LongTap2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_LongTapEnd2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.LongTapEnd2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.LongTapEnd2FingersHandler action = new EasyTouch_LongTapEnd2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.LongTapEnd2FingersHandler self1 = new EasyTouch_LongTapEnd2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_TwistHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.TwistHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.TwistHandler action = new EasyTouch_TwistHandler_Event(func).Call;
			return action;
		}

		EasyTouch.TwistHandler self1 = new EasyTouch_TwistHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_TwistEndHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.TwistEndHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.TwistEndHandler action = new EasyTouch_TwistEndHandler_Event(func).Call;
			return action;
		}

		EasyTouch.TwistEndHandler self1 = new EasyTouch_TwistEndHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_PinchHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.PinchHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.PinchHandler action = new EasyTouch_PinchHandler_Event(func).Call;
			return action;
		}

		EasyTouch.PinchHandler self1 = new EasyTouch_PinchHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_PinchInHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.PinchInHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.PinchInHandler action = new EasyTouch_PinchInHandler_Event(func).Call;
			return action;
		}

		EasyTouch.PinchInHandler self1 = new EasyTouch_PinchInHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_PinchOutHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.PinchOutHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.PinchOutHandler action = new EasyTouch_PinchOutHandler_Event(func).Call;
			return action;
		}

		EasyTouch.PinchOutHandler self1 = new EasyTouch_PinchOutHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_PinchEndHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.PinchEndHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.PinchEndHandler action = new EasyTouch_PinchEndHandler_Event(func).Call;
			return action;
		}

		EasyTouch.PinchEndHandler self1 = new EasyTouch_PinchEndHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_DragStart2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.DragStart2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.DragStart2FingersHandler action = new EasyTouch_DragStart2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.DragStart2FingersHandler self1 = new EasyTouch_DragStart2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_Drag2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.Drag2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.Drag2FingersHandler action = new EasyTouch_Drag2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.Drag2FingersHandler self1 = new EasyTouch_Drag2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_DragEnd2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.DragEnd2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.DragEnd2FingersHandler action = new EasyTouch_DragEnd2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.DragEnd2FingersHandler self1 = new EasyTouch_DragEnd2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_SwipeStart2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.SwipeStart2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.SwipeStart2FingersHandler action = new EasyTouch_SwipeStart2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.SwipeStart2FingersHandler self1 = new EasyTouch_SwipeStart2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_Swipe2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.Swipe2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.Swipe2FingersHandler action = new EasyTouch_Swipe2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.Swipe2FingersHandler self1 = new EasyTouch_Swipe2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_SwipeEnd2FingersHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.SwipeEnd2FingersHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.SwipeEnd2FingersHandler action = new EasyTouch_SwipeEnd2FingersHandler_Event(func).Call;
			return action;
		}

		EasyTouch.SwipeEnd2FingersHandler self1 = new EasyTouch_SwipeEnd2FingersHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_EasyTouchIsReadyHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// This handler takes no Gesture, so its fallback and adapter are parameterless.
			EasyTouch.EasyTouchIsReadyHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.EasyTouchIsReadyHandler action = new EasyTouch_EasyTouchIsReadyHandler_Event(func).Call;
			return action;
		}

		EasyTouch.EasyTouchIsReadyHandler self1 = new EasyTouch_EasyTouchIsReadyHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_OverUIElementHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.OverUIElementHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.OverUIElementHandler action = new EasyTouch_OverUIElementHandler_Event(func).Call;
			return action;
		}

		EasyTouch.OverUIElementHandler self1 = new EasyTouch_OverUIElementHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate EasyTouch_UIElementTouchUpHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.UIElementTouchUpHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch.UIElementTouchUpHandler action = new EasyTouch_UIElementTouchUpHandler_Event(func).Call;
			return action;
		}

		EasyTouch.UIElementTouchUpHandler self1 = new EasyTouch_UIElementTouchUpHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate System_Action_object(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback accepts any object, including null, and ignores it.
			System.Action<object> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			System.Action<object> action = new System_Action_object_Event(func).Call;
			return action;
		}

		System.Action<object> self1 = new System_Action_object_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate System_Action_bool(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the bool.
			System.Action<bool> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			System.Action<bool> action = new System_Action_bool_Event(func).Call;
			return action;
		}

		System.Action<bool> self1 = new System_Action_bool_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate System_Action_float(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the float.
			System.Action<float> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			System.Action<float> action = new System_Action_float_Event(func).Call;
			return action;
		}

		System.Action<float> self1 = new System_Action_float_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate System_Action_string(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the string.
			System.Action<string> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			System.Action<string> action = new System_Action_string_Event(func).Call;
			return action;
		}

		System.Action<string> self1 = new System_Action_string_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate System_Action_UnityEngine_Texture2D(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the texture.
			System.Action<UnityEngine.Texture2D> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			System.Action<UnityEngine.Texture2D> action = new System_Action_UnityEngine_Texture2D_Event(func).Call;
			return action;
		}

		System.Action<UnityEngine.Texture2D> self1 = new System_Action_UnityEngine_Texture2D_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate System_Action_UnityEngine_EventSystems_BaseEventData(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the event data.
			System.Action<UnityEngine.EventSystems.BaseEventData> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			System.Action<UnityEngine.EventSystems.BaseEventData> action = new System_Action_UnityEngine_EventSystems_BaseEventData_Event(func).Call;
			return action;
		}

		System.Action<UnityEngine.EventSystems.BaseEventData> self1 = new System_Action_UnityEngine_EventSystems_BaseEventData_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate BehaviorDesigner_Runtime_BehaviorManager_BehaviorManagerHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback takes no arguments and does nothing.
			BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler action = new BehaviorDesigner_Runtime_BehaviorManager_BehaviorManagerHandler_Event(func).Call;
			return action;
		}

		BehaviorDesigner.Runtime.BehaviorManager.BehaviorManagerHandler self1 = new BehaviorDesigner_Runtime_BehaviorManager_BehaviorManagerHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate BehaviorDesigner_Runtime_Behavior_BehaviorHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the Behavior passed in.
			BehaviorDesigner.Runtime.Behavior.BehaviorHandler fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			BehaviorDesigner.Runtime.Behavior.BehaviorHandler action = new BehaviorDesigner_Runtime_Behavior_BehaviorHandler_Event(func).Call;
			return action;
		}

		BehaviorDesigner.Runtime.Behavior.BehaviorHandler self1 = new BehaviorDesigner_Runtime_Behavior_BehaviorHandler_Event(func, self).CallWithSelf;
		return self1;
	}

	public static Delegate System_Action_UnityEngine_GameObject(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback ignores the GameObject.
			System.Action<UnityEngine.GameObject> fn = delegate { };
			return fn;
		}

		if (!flag)
		{
			System.Action<UnityEngine.GameObject> action = new System_Action_UnityEngine_GameObject_Event(func).Call;
			return action;
		}

		System.Action<UnityEngine.GameObject> self1 = new System_Action_UnityEngine_GameObject_Event(func, self).CallWithSelf;
		return self1;
	}

	partial class DG_Tweening_Core_DOGetter_string_Event : LuaDelegate
	{
		/// <summary>
		/// The one-argument form takes no table. Call never reads self, so this is the form used
		/// when flag is false.
		/// </summary>
		public DG_Tweening_Core_DOGetter_string_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_Core_DOGetter_string_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public string Call()
		{
			// BeginPCall, the pushes, PCall and EndPCall must stay in this order and stay paired.
			// Every adapter below repeats the same sequence.
			func.BeginPCall();
			func.PCall();
			// The result is read after PCall and before EndPCall, inside the call that BeginPCall
			// opened. Moving it past EndPCall would read outside that call.
			string result = func.CheckString();
			func.EndPCall();
			return result;
		}
	}

	partial class EasyTouch_Cancel2FingersHandler_Event : LuaDelegate
	{
		/// <summary>
		/// Binding CallWithSelf goes through this constructor, so the table reaches the adapter
		/// only here.
		/// </summary>
		public EasyTouch_Cancel2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			// self goes on before the gesture, so the Lua function sees it as its first parameter.
			// Swapping the two pushes would shift every parameter by one place.
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	/// <summary>
	/// Adapter for a parameterless, void delegate. Call takes the short path and CallWithSelf the
	/// long one.
	/// </summary>
	class System_Action_Event : LuaDelegate
	{
		public System_Action_Event(LuaFunction func) : base(func) { }
		public System_Action_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call()
		{
			// Nothing is pushed and nothing is read back, so a single Call is enough. CallWithSelf
			// below needs the long sequence only because self has to be pushed.
			func.Call();
		}

		public void CallWithSelf()
		{
			// The explicit Begin/PCall/End sequence is needed here because self must be pushed
			// between BeginPCall and PCall.
			func.BeginPCall();
			func.Push(self);
			func.PCall();
			func.EndPCall();
		}
	}

	/// <summary>
	/// Same layout as the System.Action adapter: no argument and no result.
	/// </summary>
	class UnityEngine_Events_UnityAction_Event : LuaDelegate
	{
		public UnityEngine_Events_UnityAction_Event(LuaFunction func) : base(func) { }
		public UnityEngine_Events_UnityAction_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call()
		{
			func.Call();
		}

		public void CallWithSelf()
		{
			func.BeginPCall();
			func.Push(self);
			func.PCall();
			func.EndPCall();
		}
	}

	/// <summary>
	/// Both methods must leave the stack balanced even though they return a value, hence EndPCall
	/// after CheckBoolean.
	/// </summary>
	class System_Predicate_int_Event : LuaDelegate
	{
		public System_Predicate_int_Event(LuaFunction func) : base(func) { }
		public System_Predicate_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public bool Call(int param0)
		{
			func.BeginPCall();
			func.Push(param0);
			func.PCall();
			// The boolean is taken off before EndPCall, like every result read in this file.
			bool result = func.CheckBoolean();
			func.EndPCall();
			return result;
		}

		public bool CallWithSelf(int param0)
		{
			func.BeginPCall();
			func.Push(self);
			// self first, then the int, so the Lua predicate receives (self, value).
			func.Push(param0);
			func.PCall();
			bool result = func.CheckBoolean();
			func.EndPCall();
			return result;
		}
	}

	/// <summary>
	/// Setter-style adapter: one int pushed, nothing read back.
	/// </summary>
	class System_Action_int_Event : LuaDelegate
	{
		public System_Action_int_Event(LuaFunction func) : base(func) { }
		public System_Action_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(int param0)
		{
			func.BeginPCall();
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(int param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	/// <summary>
	/// The comparison result crosses from Lua as a number and is cast to int, which limits it as
	/// shown below.
	/// </summary>
	class System_Comparison_int_Event : LuaDelegate
	{
		public System_Comparison_int_Event(LuaFunction func) : base(func) { }
		public System_Comparison_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public int Call(int param0, int param1)
		{
			func.BeginPCall();
			// Pushed in declaration order: param0 becomes the first Lua argument and param1 the
			// second. Swapping them flips the sign of every comparison.
			func.Push(param0);
			func.Push(param1);
			func.PCall();
			// CheckNumber returns a double, and the int cast truncates toward zero. A Lua
			// comparator that returns 0.5 therefore gives 0 and the two ints count as equal. -0.9
			// also becomes 0, so only a whole-number result keeps its sign here.
			int result = (int)func.CheckNumber();
			func.EndPCall();
			return result;
		}

		public int CallWithSelf(int param0, int param1)
		{
			func.BeginPCall();
			func.Push(self);
			// After self, the two ints keep their order, so Lua receives (self, a, b).
			func.Push(param0);
			func.Push(param1);
			func.PCall();
			// Same truncation as Call: a Lua result of -0.9 arrives as 0, which makes the pair
			// compare equal. Return whole numbers such as -1, 0 and 1.
			int result = (int)func.CheckNumber();
			func.EndPCall();
			return result;
		}
	}

	/// <summary>
	/// Same short and long paths as the other parameterless adapters.
	/// </summary>
	class DG_Tweening_TweenCallback_Event : LuaDelegate
	{
		public DG_Tweening_TweenCallback_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_TweenCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call()
		{
			func.Call();
		}

		public void CallWithSelf()
		{
			func.BeginPCall();
			func.Push(self);
			func.PCall();
			func.EndPCall();
		}
	}

	class DG_Tweening_TweenCallback_int_Event : LuaDelegate
	{
		public DG_Tweening_TweenCallback_int_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_TweenCallback_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		/// <summary>
		/// The int is pushed as is. With flag true, self comes before it.
		/// </summary>
		public void Call(int param0)
		{
			func.BeginPCall();
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(int param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	/// <summary>
	/// Getter adapter. The Lua function must return a number, which is narrowed to float.
	/// </summary>
	class DG_Tweening_Core_DOGetter_float_Event : LuaDelegate
	{
		public DG_Tweening_Core_DOGetter_float_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_Core_DOGetter_float_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public float Call()
		{
			func.BeginPCall();
			func.PCall();
			// The double is narrowed to float, so a Lua value of 0.1 comes back as the nearest
			// float, about 0.100000001.
			float result = (float)func.CheckNumber();
			func.EndPCall();
			return result;
		}

		public float CallWithSelf()
		{
			func.BeginPCall();
			func.Push(self);
			func.PCall();
			// Same narrowing as Call, so the float seen by the tween can differ from the Lua
			// number in its last digits.
			float result = (float)func.CheckNumber();
			func.EndPCall();
			return result;
		}
	}

	class DG_Tweening_Core_DOSetter_float_Event : LuaDelegate
	{
		public DG_Tweening_Core_DOSetter_float_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_Core_DOSetter_float_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		/// <summary>
		/// The float is pushed as the sole argument, or as the second after self.
		/// </summary>
		public void Call(float param0)
		{
			func.BeginPCall();
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(float param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	/// <summary>
	/// Getter adapter without narrowing, because the Lua number and the result are both double.
	/// </summary>
	class DG_Tweening_Core_DOGetter_double_Event : LuaDelegate
	{
		public DG_Tweening_Core_DOGetter_double_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_Core_DOGetter_double_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public double Call()
		{
			func.BeginPCall();
			func.PCall();
			// No cast here, because CheckNumber already yields a double.
			double result = func.CheckNumber();
			func.EndPCall();
			return result;
		}

		public double CallWithSelf()
		{
			func.BeginPCall();
			func.Push(self);
			func.PCall();
			double result = func.CheckNumber();
			func.EndPCall();
			return result;
		}
	}

	class DG_Tweening_Core_DOSetter_double_Event : LuaDelegate
	{
		public DG_Tweening_Core_DOSetter_double_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_Core_DOSetter_double_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(double param0)
		{
			func.BeginPCall();
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(double param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	/// <summary>
	/// Getter adapter whose result is cut to int, as shown below.
	/// </summary>
	class DG_Tweening_Core_DOGetter_int_Event : LuaDelegate
	{
		public DG_Tweening_Core_DOGetter_int_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_Core_DOGetter_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public int Call()
		{
			func.BeginPCall();
			func.PCall();
			// Truncation toward zero, not rounding down: 2.7 gives 2 and -2.7 gives -2, not -3.
			int result = (int)func.CheckNumber();
			func.EndPCall();
			return result;
		}

		public int CallWithSelf()
		{
			func.BeginPCall();
			func.Push(self);
			func.PCall();
			// Same truncation as Call: -2.7 arrives as -2.
			int result = (int)func.CheckNumber();
			func.EndPCall();
			return result;
		}
	}

	class DG_Tweening_Core_DOSetter_int_Event : LuaDelegate
	{
		public DG_Tweening_Core_DOSetter_int_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_Core_DOSetter_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(int param0)
		{
			func.BeginPCall();
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(int param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	/// <summary>
	/// Getter adapter whose result is cast to uint, so negative or fractional Lua values do not
	/// survive intact.
	/// </summary>
	class DG_Tweening_Core_DOGetter_uint_Event : LuaDelegate
	{
		public DG_Tweening_Core_DOGetter_uint_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_Core_DOGetter_uint_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public uint Call()
		{
			func.BeginPCall();
			func.PCall();
			// Fractions are cut toward zero, so a Lua value of 4.8 gives 4. The Lua side should
			// return whole numbers from 0 to 4294967295 for this cast to mean anything.
			uint result = (uint)func.CheckNumber();
			func.EndPCall();
			return result;
		}

		public uint CallWithSelf()
		{
			func.BeginPCall();
			func.Push(self);
			func.PCall();
			// Same cast as Call: 4.8 from Lua arrives as 4.
			uint result = (uint)func.CheckNumber();
			func.EndPCall();
			return result;
		}
	}

	class DG_Tweening_Core_DOSetter_uint_Event : LuaDelegate
	{
		public DG_Tweening_Core_DOSetter_uint_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_Core_DOSetter_uint_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(uint param0)
		{
			func.BeginPCall();
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(uint param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	/// <summary>
	/// Getter adapter whose long result passes through a double on the way in.
	/// </summary>
	class DG_Tweening_Core_DOGetter_long_Event : LuaDelegate
	{
		public DG_Tweening_Core_DOGetter_long_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_Core_DOGetter_long_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public long Call()
		{
			func.BeginPCall();
			func.PCall();
			// The value passes through the double from CheckNumber. A double holds integers
			// exactly only up to 2^53, so 9007199254740993 from Lua comes back as
			// 9007199254740992. Fractions are cut toward zero: 7.9 gives 7 and -7.9 gives -7.
			long result = (long)func.CheckNumber();
			func.EndPCall();
			return result;
		}

		public long CallWithSelf()
		{
			func.BeginPCall();
			func.Push(self);
			func.PCall();
			// Same path as Call: a long above 2^53 loses its low bits through the double, and 7.9
			// becomes 7.
			long result = (long)func.CheckNumber();
			func.EndPCall();
			return result;
		}
	}

	class DG_Tweening_Core_DOSetter_long_Event : LuaDelegate
	{
		public DG_Tweening_Core_DOSetter_long_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_Core_DOSetter_long_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(long param0)
		{
			func.BeginPCall();
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(long param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	/// <summary>
	/// Getter adapter whose ulong result passes through a double on the way in.
	/// </summary>
	class DG_Tweening_Core_DOGetter_ulong_Event : LuaDelegate
	{
		public DG_Tweening_Core_DOGetter_ulong_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_Core_DOGetter_ulong_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public ulong Call()
		{
			func.BeginPCall();
			func.PCall();
			// As with long, a value above 2^53 comes back rounded through the double. A fractional
			// 3.99 comes back as 3.
			ulong result = (ulong)func.CheckNumber();
			func.EndPCall();
			return result;
		}

		public ulong CallWithSelf()
		{
			func.BeginPCall();
			func.Push(self);
			func.PCall();
			// Same double round trip as Call, so 3.99 gives 3 and large values lose their low
			// bits.
			ulong result = (ulong)func.CheckNumber();
			func.EndPCall();
			return result;
		}
	}

	class DG_Tweening_Core_DOSetter_ulong_Event : LuaDelegate
	{
		public DG_Tweening_Core_DOSetter_ulong_Event(LuaFunction func) : base(func) { }
		public DG_Tweening_Core_DOSetter_ulong_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(ulong param0)
		{
			func.BeginPCall();
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(ulong param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	/// <summary>
	/// All the EasyTouch adapters that take a Gesture hand it over with PushObject. With self, the
	/// order is table first, then gesture.
	/// </summary>
	class EasyTouch_TouchStartHandler_Event : LuaDelegate
	{
		public EasyTouch_TouchStartHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_TouchStartHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_TouchDownHandler_Event : LuaDelegate
	{
		public EasyTouch_TouchDownHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_TouchDownHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_TouchUpHandler_Event : LuaDelegate
	{
		public EasyTouch_TouchUpHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_TouchUpHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_SimpleTapHandler_Event : LuaDelegate
	{
		public EasyTouch_SimpleTapHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_SimpleTapHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_DoubleTapHandler_Event : LuaDelegate
	{
		public EasyTouch_DoubleTapHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_DoubleTapHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_LongTapStartHandler_Event : LuaDelegate
	{
		public EasyTouch_LongTapStartHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_LongTapStartHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_LongTapHandler_Event : LuaDelegate
	{
		public EasyTouch_LongTapHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_LongTapHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_LongTapEndHandler_Event : LuaDelegate
	{
		public EasyTouch_LongTapEndHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_LongTapEndHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_DragStartHandler_Event : LuaDelegate
	{
		public EasyTouch_DragStartHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_DragStartHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_DragHandler_Event : LuaDelegate
	{
		public EasyTouch_DragHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_DragHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_DragEndHandler_Event : LuaDelegate
	{
		public EasyTouch_DragEndHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_DragEndHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_SwipeStartHandler_Event : LuaDelegate
	{
		public EasyTouch_SwipeStartHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_SwipeStartHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_SwipeHandler_Event : LuaDelegate
	{
		public EasyTouch_SwipeHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_SwipeHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_SwipeEndHandler_Event : LuaDelegate
	{
		public EasyTouch_SwipeEndHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_SwipeEndHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_TouchStart2FingersHandler_Event : LuaDelegate
	{
		public EasyTouch_TouchStart2FingersHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_TouchStart2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_TouchDown2FingersHandler_Event : LuaDelegate
	{
		public EasyTouch_TouchDown2FingersHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_TouchDown2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_TouchUp2FingersHandler_Event : LuaDelegate
	{
		public EasyTouch_TouchUp2FingersHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_TouchUp2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_SimpleTap2FingersHandler_Event : LuaDelegate
	{
		public EasyTouch_SimpleTap2FingersHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_SimpleTap2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_DoubleTap2FingersHandler_Event : LuaDelegate
	{
		public EasyTouch_DoubleTap2FingersHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_DoubleTap2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_LongTapStart2FingersHandler_Event : LuaDelegate
	{
		public EasyTouch_LongTapStart2FingersHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_LongTapStart2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_LongTap2FingersHandler_Event : LuaDelegate
	{
		public EasyTouch_LongTap2FingersHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_LongTap2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_LongTapEnd2FingersHandler_Event : LuaDelegate
	{
		public EasyTouch_LongTapEnd2FingersHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_LongTapEnd2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_TwistHandler_Event : LuaDelegate
	{
		public EasyTouch_TwistHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_TwistHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_TwistEndHandler_Event : LuaDelegate
	{
		public EasyTouch_TwistEndHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_TwistEndHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_PinchHandler_Event : LuaDelegate
	{
		public EasyTouch_PinchHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_PinchHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_PinchInHandler_Event : LuaDelegate
	{
		public EasyTouch_PinchInHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_PinchInHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_PinchOutHandler_Event : LuaDelegate
	{
		public EasyTouch_PinchOutHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_PinchOutHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_PinchEndHandler_Event : LuaDelegate
	{
		public EasyTouch_PinchEndHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_PinchEndHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_DragStart2FingersHandler_Event : LuaDelegate
	{
		public EasyTouch_DragStart2FingersHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_DragStart2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_Drag2FingersHandler_Event : LuaDelegate
	{
		public EasyTouch_Drag2FingersHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_Drag2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_DragEnd2FingersHandler_Event : LuaDelegate
	{
		public EasyTouch_DragEnd2FingersHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_DragEnd2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_SwipeStart2FingersHandler_Event : LuaDelegate
	{
		public EasyTouch_SwipeStart2FingersHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_SwipeStart2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_Swipe2FingersHandler_Event : LuaDelegate
	{
		public EasyTouch_Swipe2FingersHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_Swipe2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_SwipeEnd2FingersHandler_Event : LuaDelegate
	{
		public EasyTouch_SwipeEnd2FingersHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_SwipeEnd2FingersHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_EasyTouchIsReadyHandler_Event : LuaDelegate
	{
		public EasyTouch_EasyTouchIsReadyHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_EasyTouchIsReadyHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		/// <summary>
		/// Unlike its EasyTouch neighbours this handler has no Gesture, so Call uses the short
		/// parameterless form.
		/// </summary>
		public void Call()
		{
			func.Call();
		}

		public void CallWithSelf()
		{
			func.BeginPCall();
			func.Push(self);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_OverUIElementHandler_Event : LuaDelegate
	{
		public EasyTouch_OverUIElementHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_OverUIElementHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class EasyTouch_UIElementTouchUpHandler_Event : LuaDelegate
	{
		public EasyTouch_UIElementTouchUpHandler_Event(LuaFunction func) : base(func) { }
		public EasyTouch_UIElementTouchUpHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(Gesture param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class System_Action_object_Event : LuaDelegate
	{
		public System_Action_object_Event(LuaFunction func) : base(func) { }
		public System_Action_object_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(object param0)
		{
			func.BeginPCall();
			// param0 is typed object and may be any value or null. It goes through PushObject like
			// the Gesture adapters.
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(object param0)
		{
			func.BeginPCall();
			// self first, then the object, so Lua receives (self, value).
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class System_Action_bool_Event : LuaDelegate
	{
		public System_Action_bool_Event(LuaFunction func) : base(func) { }
		public System_Action_bool_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(bool param0)
		{
			func.BeginPCall();
			// The bool is the only argument when there is no table.
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(bool param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class System_Action_float_Event : LuaDelegate
	{
		public System_Action_float_Event(LuaFunction func) : base(func) { }
		public System_Action_float_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(float param0)
		{
			func.BeginPCall();
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(float param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class System_Action_string_Event : LuaDelegate
	{
		public System_Action_string_Event(LuaFunction func) : base(func) { }
		public System_Action_string_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(string param0)
		{
			func.BeginPCall();
			// A null string is pushed as passed in. The Lua side must handle it.
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(string param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class System_Action_UnityEngine_Texture2D_Event : LuaDelegate
	{
		public System_Action_UnityEngine_Texture2D_Event(LuaFunction func) : base(func) { }
		public System_Action_UnityEngine_Texture2D_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.Texture2D param0)
		{
			func.BeginPCall();
			// Texture2D goes through the typed Push, unlike the Gesture adapters, which use
			// PushObject.
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(UnityEngine.Texture2D param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class System_Action_UnityEngine_EventSystems_BaseEventData_Event : LuaDelegate
	{
		public System_Action_UnityEngine_EventSystems_BaseEventData_Event(LuaFunction func) : base(func) { }
		public System_Action_UnityEngine_EventSystems_BaseEventData_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.EventSystems.BaseEventData param0)
		{
			func.BeginPCall();
			// BaseEventData goes through PushObject, the same as Gesture.
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(UnityEngine.EventSystems.BaseEventData param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class BehaviorDesigner_Runtime_BehaviorManager_BehaviorManagerHandler_Event : LuaDelegate
	{
		public BehaviorDesigner_Runtime_BehaviorManager_BehaviorManagerHandler_Event(LuaFunction func) : base(func) { }
		public BehaviorDesigner_Runtime_BehaviorManager_BehaviorManagerHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call()
		{
			// Parameterless handler, so the short Call form applies.
			func.Call();
		}

		public void CallWithSelf()
		{
			func.BeginPCall();
			func.Push(self);
			func.PCall();
			func.EndPCall();
		}
	}

	class BehaviorDesigner_Runtime_Behavior_BehaviorHandler_Event : LuaDelegate
	{
		public BehaviorDesigner_Runtime_Behavior_BehaviorHandler_Event(LuaFunction func) : base(func) { }
		public BehaviorDesigner_Runtime_Behavior_BehaviorHandler_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(BehaviorDesigner.Runtime.Behavior param0)
		{
			func.BeginPCall();
			// The Behavior argument goes through the typed Push, after self when one is bound.
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(BehaviorDesigner.Runtime.Behavior param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}
	}

	class System_Action_UnityEngine_GameObject_Event : LuaDelegate
	{
		public System_Action_UnityEngine_GameObject_Event(LuaFunction func) : base(func) { }
		public System_Action_UnityEngine_GameObject_Event(LuaFunction func, LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0)
		{
			func.BeginPCall();
			// The GameObject goes through the typed Push, after self when one is bound.
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}

		public void CallWithSelf(UnityEngine.GameObject param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();
			func.EndPCall();
		}
	}
}
