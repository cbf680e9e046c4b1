/*
 * Empty receiver for LuaAniEvent animation events; paramTip shows the expected JSON.
 */
using UnityEngine;

public class LuaAnimEvent : MonoBehaviour {

    [SerializeField]
    public string paramTip = "{\"type\":\"methodName\",\"param\":\"\"}";

	
	public void LuaAniEvent(string json = null)
	{
    }

}
