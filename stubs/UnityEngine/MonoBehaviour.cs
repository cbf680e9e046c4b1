// Stand-in for the Unity engine: MonoBehaviour (lifecycle by reflection, Invoke, coroutines) and the
// yield instructions. The frame loop that drives them is EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;

        internal override void Activated()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                EngineHost.CallMethod(this, "Awake", null, false);
                if (m_Destroyed || m_GameObject == null || !m_GameObject.activeInHierarchy) return;
            }
            if (m_Enabled && !m_OnEnableCalled)
            {
                m_OnEnableCalled = true;
                EngineHost.CallMethod(this, "OnEnable", null, false);
            }
        }

        internal override void Deactivated()
        {
            if (!m_OnEnableCalled) return;
            m_OnEnableCalled = false;
            EngineHost.CallMethod(this, "OnDisable", null, false);
            if (m_GameObject == null || !m_GameObject.activeInHierarchy || m_DestroyQueued) EngineHost.StopCoroutines(this, null);
        }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine, null); }
        public void StopCoroutine(IEnumerator routine) { EngineHost.StopCoroutines(this, c => c.m_Root == routine); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) EngineHost.StopCoroutines(this, c => c == routine); }
        public void StopCoroutine(string methodName) { EngineHost.StopCoroutines(this, c => c.m_Method == methodName); }
        public void StopAllCoroutines() { EngineHost.StopCoroutines(this, null); }

        // ---- invoke ----
        public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time); }
        public void CancelInvoke() { EngineHost.CancelInvoke(this, null); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Root;
        internal string m_Method;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal int m_YieldFrame;
        internal float m_ResumeAt;
        internal bool m_Done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;
        internal Func<bool> m_Poll;
        public bool isDone { get { if (!m_Done && m_Poll != null && m_Poll()) Complete(); return m_Done; } }
        /// <summary>
        /// allowSceneActivation is only stored here and gates nothing, unlike Unity, where setting
        /// it to false holds a scene load back from activating until it is set to true again.
        /// </summary>
        public bool allowSceneActivation { get; set; }
        public event Action<AsyncOperation> completed;
        public AsyncOperation() { allowSceneActivation = true; }
        internal void Complete()
        {
            if (m_Done) return;
            m_Done = true;
            var c = completed;
            if (c != null) c(this);
        }
    }
}
