/*
 * Runs a callback once after a delay, using a coroutine on the shared CoroutineHelper component.
 */
using System;
using System.Collections;
using UnityEngine;

public class CoroutineHelper : SingletonComponent<CoroutineHelper>
{
    /// <summary>
    /// 延迟一段时间后调用
    /// </summary>
    public void DelayInvoke(Action func, float delayTime)
    {
        StartCoroutine(CoDelayInvoke(func, delayTime));
    }

    IEnumerator CoDelayInvoke(Action func, float delayTime)
    {
        // WaitForSeconds counts scaled time.
        yield return new WaitForSeconds(delayTime);
        func();
    }
}
