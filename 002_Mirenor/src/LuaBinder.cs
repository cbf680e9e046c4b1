/*
 * Registration order follows the namespaces: every BeginModule opens a nested Lua table and must
 * be paired with an EndModule, and each Register call lands in whichever module is open at that
 * moment. A wrap listed after the wrong EndModule would be reachable under a different path.
 */
using System;
using LuaInterface;

/// <summary>
/// Registers every generated *Wrap class with a LuaState, module by module, so scripts (and C#
/// callers of LuaState.GetFunction) reach them as Module.Class.Member, for example
/// "EasyTouch.GetTouchCount" or "Mirenor.TalnoDex.EventCenter.New".
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		// The null module is the global table, so the wraps registered before the first named
		// module are reached by their bare class names. The final EndModule closes it.
		L.BeginModule(null);
		AudioManagerWrap.Register(L);
		DranoTecResourceManagerWrap.Register(L);
		EasyTouchWrap.Register(L);
		GestureWrap.Register(L);
		GizmosCubeWrap.Register(L);
		KitchenGoodsInfoDataWrap.Register(L);
		KitchenGoodsInfoWrap.Register(L);
		KitchenSoundsDataWrap.Register(L);
		UVCaptureHandlerWrap.Register(L);
		L.BeginModule("BehaviorDesigner");
		L.BeginModule("Runtime");
		BehaviorDesigner_Runtime_BehaviorWrap.Register(L);
		BehaviorDesigner_Runtime_BehaviorTreeWrap.Register(L);
		BehaviorDesigner_Runtime_BehaviorManagerWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.BeginModule("HighlightingSystem");
		HighlightingSystem_HighlightingBaseWrap.Register(L);
		HighlightingSystem_HighlightingRendererWrap.Register(L);
		L.EndModule();
		L.BeginModule("Mirenor");
		L.BeginModule("TalnoDex");
		Mirenor_TalnoDex_EPriorityWrap.Register(L);
		Mirenor_TalnoDex_EventCenterWrap.Register(L);
		Mirenor_TalnoDex_LuaHelperFuncWrap.Register(L);
		Mirenor_TalnoDex_ModelChangeUVToLuaWrap.Register(L);
		Mirenor_TalnoDex_PageLuaHelperFuncWrap.Register(L);
		// CameraSystem sits three levels deep (Mirenor, TalnoDex, CameraSystem), so three
		// EndModule calls follow it before Spine can open at global level.
		L.BeginModule("CameraSystem");
		Mirenor_TalnoDex_CameraSystem_CameraObjectWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.EndModule();
		L.BeginModule("Spine");
		Spine_AnimationStateWrap.Register(L);
		L.EndModule();
		L.BeginModule("UnityEngine");
		UnityEngine_DeviceOrientationWrap.Register(L);
		L.EndModule();
		L.EndModule();
	}
}
