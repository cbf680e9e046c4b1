/*
 * Each frame, if the Lua component named PageWhatTimeMrBoarMain was found on this object, sets its
 * Lua module's "saw" to true when any listed CheckSawByTarget currently reports being seen.
 */
using UnityEngine;
using DranoTec;

public class SyncRoleSawState : MonoBehaviour {

	public CheckSawByTarget[] syncRole;

	private LuaComponent luaLogicComponent;

	private bool saw = false;
    
    void Awake() {
        
        luaLogicComponent = DranoTec.LuaMain.GetLuaComponent(gameObject, "PageWhatTimeMrBoarMain");
    }

    void Update() {
        
        if (luaLogicComponent != null){
            saw = false;
            for (int i = 0; i < syncRole.Length; i++)
            {
                saw = saw || syncRole[i].SawByTarget;
            }
            luaLogicComponent.LuaModule["saw"] = saw;
        }
    }
}
