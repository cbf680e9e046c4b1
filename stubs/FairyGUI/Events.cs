// Stand-in for FairyGUI (Unity UI library): event delegates, EventContext and EventListener.
// Written from the app's callers. Listeners keep their callbacks; Call() runs them, and onClick
// bubbles: it goes through the target, then the ancestors' callbacks.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class EventContext
    {
        public object sender { get; internal set; }
    }

    public class EventListener
    {
        readonly List<Delegate> _callbacks = new List<Delegate>();
        readonly object _owner;
        readonly string _type;
        internal bool bubbles;

        public EventListener(object owner, string type)
        {
            _owner = owner;
            _type = type;
        }

        public void Add(EventCallback0 callback) { AddDelegate(callback); }
        public void Set(EventCallback0 callback) { SetDelegate(callback); }

        internal void AddDelegate(Delegate d) { if (d != null) _callbacks.Add(d); }
        internal void SetDelegate(Delegate d) { _callbacks.Clear(); AddDelegate(d); }

        public void Clear()
        {
            _callbacks.Clear();
        }

        /// <summary>Runs the callbacks (and, for bubbling events, the ancestors').</summary>
        public void Call()
        {
            EventContext context = new EventContext();
            GObject gobj = _owner as GObject;
            if (bubbles && gobj != null)
            {
                List<GObject> chain = new List<GObject>();
                for (GObject p = gobj.eventParent; p != null; p = p.eventParent)
                    chain.Add(p);
                gobj.OnSelfEvent(_type, context);
                Invoke(context);
                for (int i = 0; i < chain.Count; i++)
                {
                    chain[i].GetListener(_type).Invoke(context);
                    chain[i].OnChildEvent(_type, gobj, context);
                }
            }
            else
            {
                Invoke(context);
            }
        }

        internal void Invoke(EventContext context)
        {
            if (_callbacks.Count == 0)
                return;
            context.sender = _owner;
            foreach (Delegate d in _callbacks.ToArray())
            {
                EventCallback1 c1 = d as EventCallback1;
                if (c1 != null)
                    c1(context);
                else
                    ((EventCallback0)d)();
            }
        }
    }

    /// <summary>Overloads for callbacks that take the context (kept as extensions so that `delegate { }` binds without ambiguity).</summary>
    public static class EventListenerCallback1
    {
        public static void Add(this EventListener listener, EventCallback1 callback) { listener.AddDelegate(callback); }
    }
}
