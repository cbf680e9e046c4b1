// Stand-in for Tencent Bugly's BuglyAgent: no crash service; every call only logs.
using UnityEngine;

public static class BuglyAgent
{
    public static void ConfigDebugMode(bool enable)
    {
        Debug.Log("[Bugly] debug mode " + enable);
    }

    public static void InitWithAppId(string appId)
    {
        Debug.Log("[Bugly] init " + appId);
    }

    public static void EnableExceptionHandler()
    {
        Debug.Log("[Bugly] exception handler on");
    }
}
