/*
 * Keeps one persistent object alive across scene loads and forwards application pause, resume and
 * quit to the Umeng analytics session calls.
 */
using UnityEngine;

using Umeng;

//1、Umeng.Analytics.onResume() 和  Umeng.Analytics.onPause() 需要在每一个Activity 中都调用
//  所以我们官方fork了一个UnityPlayerActivity 在各个方法中调用， 要将此组件放置启动时的第一个Scene中
public class UmengManager : MonoBehaviour
{
    void Awake ()
    {
        // Without this, loading the next scene would destroy the object and the lifecycle reports
        // would stop.
        DontDestroyOnLoad(transform.gameObject);
    }

    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            Umeng.Analytics.onPause();
        }
        else
        {
            Umeng.Analytics.onResume();
        }

    }

    void OnApplicationQuit()
    {
        // 如果游戏可以直接：exit(0);  应该把onKillProcess去掉,社区应用启动后直接从本地脚本游玩就会调用killProcess。
        Umeng.Analytics.onKillProcess ();
    }

}
