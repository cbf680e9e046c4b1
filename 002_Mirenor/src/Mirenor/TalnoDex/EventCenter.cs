using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Event bus keyed by event id (the numbers of EventKey / MsgProtocal; Lua passes numbers).
    /// Listeners of an id run High, then Middle, then Low, in the order added within one priority;
    /// a listener is kept once per id. GlobalEvent is the app-wide one.
    /// </summary>
    public class EventCenter
    {
        class Listener
        {
            public Action<object> action;
            public EPriority priority;
        }

        readonly Dictionary<int, List<Listener>> listeners = new Dictionary<int, List<Listener>>();

        // A listener made from a Lua function is a new delegate each time it crosses over; it is
        // the same listener when it wraps the same function (and self).
        static bool Same(Action<object> a, Action<object> b)
        {
            if (a == b) return true;
            LuaDelegate la = a.Target as LuaDelegate, lb = b.Target as LuaDelegate;
            return la != null && lb != null && la.func == lb.func && la.self == lb.self && a.Method == b.Method;
        }

        public void AddListener(int eventId, Action<object> listener, EPriority priority = EPriority.Low)
        {
            if (listener == null) return;
            List<Listener> list;
            if (!listeners.TryGetValue(eventId, out list)) listeners[eventId] = list = new List<Listener>();
            if (list.Exists(l => Same(l.action, listener))) return;
            int i = list.FindIndex(l => l.priority < priority);
            list.Insert(i < 0 ? list.Count : i, new Listener { action = listener, priority = priority });
        }

        public void RemoveListener(int eventId, Action<object> listener)
        {
            List<Listener> list;
            if (listener != null && listeners.TryGetValue(eventId, out list)) list.RemoveAll(l => Same(l.action, listener));
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        /// <summary>
        /// Calls the id's listeners with data. Listeners added or removed meanwhile count from the
        /// next dispatch; one that throws is logged and the others still run.
        /// </summary>
        public void Dispatch(int eventId, object data = null)
        {
            List<Listener> list;
            if (!listeners.TryGetValue(eventId, out list)) return;
            foreach (Listener l in list.ToArray())
            {
                try
                {
                    l.action(data);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
