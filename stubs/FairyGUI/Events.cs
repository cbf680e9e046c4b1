// Stand-in for FairyGUI (Unity UI library): event delegates, EventContext and EventListener.
// Written from the app's callers. Listeners keep their callbacks; Call() runs them, and events
// that bubble (onClick, onTouchBegin, onTouchEnd) go through capture callbacks of the ancestors
// (root first), the target, then the ancestors' normal callbacks (until StopPropagation).
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class InputEvent
    {
        public float x;
        public float y;
        public int touchId;
        public bool isDoubleClick;
        public UnityEngine.Vector2 position { get { return new UnityEngine.Vector2(x, y); } }
    }

    public class EventContext
    {
        public object sender { get; internal set; }
        public object initiator { get; internal set; }
        public string type;
        public object data;
        public InputEvent inputEvent = new InputEvent();
        internal bool _stopped;
        internal bool _defaultPrevented;
        internal bool _touchCaptured;

        public void StopPropagation() { _stopped = true; }
        public void PreventDefault() { _defaultPrevented = true; }
        public bool isDefaultPrevented { get { return _defaultPrevented; } }
        public void CaptureTouch() { _touchCaptured = true; }
    }

    public class EventListener
    {
        readonly List<Delegate> _callbacks = new List<Delegate>();
        readonly List<Delegate> _captures = new List<Delegate>();
        readonly object _owner;
        readonly string _type;
        internal bool bubbles;

        public EventListener(object owner, string type)
        {
            _owner = owner;
            _type = type;
        }

        public string type { get { return _type; } }
        public object owner { get { return _owner; } }
        public bool isEmpty { get { return _callbacks.Count == 0; } }
        public bool isDispatching { get; private set; }

        public void Add(EventCallback0 callback) { AddDelegate(callback); }
        public void Remove(EventCallback0 callback) { RemoveDelegate(callback); }
        public void Set(EventCallback0 callback) { SetDelegate(callback); }
        public void AddCapture(EventCallback1 callback) { if (callback != null && !_captures.Contains(callback)) _captures.Add(callback); }
        public void RemoveCapture(EventCallback1 callback) { _captures.Remove(callback); }

        internal void AddDelegate(Delegate d) { if (d != null) _callbacks.Add(d); }
        internal void RemoveDelegate(Delegate d) { _callbacks.Remove(d); }
        internal void SetDelegate(Delegate d) { _callbacks.Clear(); AddDelegate(d); }

        public void Clear()
        {
            _callbacks.Clear();
            _captures.Clear();
        }

        public bool Call() { return Call(null); }

        /// <summary>Runs the callbacks (and, for bubbling events, the ancestors'); true when the default was prevented.</summary>
        public bool Call(object data)
        {
            EventContext context = new EventContext();
            context.sender = _owner;
            context.initiator = _owner;
            context.type = _type;
            context.data = data;
            GObject gobj = _owner as GObject;
            if (bubbles && gobj != null)
            {
                List<GObject> chain = new List<GObject>();
                for (GObject p = gobj.eventParent; p != null; p = p.eventParent)
                    chain.Add(p);
                for (int i = chain.Count - 1; i >= 0 && !context._stopped; i--)
                    chain[i].GetListener(_type).Invoke(context, true);
                if (!context._stopped)
                    Invoke(context, true);
                if (!context._stopped)
                    gobj.OnSelfEvent(_type, context);
                if (!context._stopped)
                    Invoke(context, false);
                for (int i = 0; i < chain.Count && !context._stopped; i++)
                {
                    chain[i].GetListener(_type).Invoke(context, false);
                    chain[i].OnChildEvent(_type, gobj, context);
                }
            }
            else
            {
                Invoke(context, true);
                Invoke(context, false);
            }
            return context._defaultPrevented;
        }

        internal void Invoke(EventContext context, bool capture)
        {
            List<Delegate> list = capture ? _captures : _callbacks;
            if (list.Count == 0)
                return;
            context.sender = _owner;
            isDispatching = true;
            try
            {
                foreach (Delegate d in list.ToArray())
                {
                    EventCallback1 c1 = d as EventCallback1;
                    if (c1 != null)
                        c1(context);
                    else
                        ((EventCallback0)d)();
                }
            }
            finally
            {
                isDispatching = false;
            }
        }
    }

    /// <summary>Overloads for callbacks that take the context (kept as extensions so that `delegate { }` binds without ambiguity).</summary>
    public static class EventListenerCallback1
    {
        public static void Add(this EventListener listener, EventCallback1 callback) { listener.AddDelegate(callback); }
        public static void Remove(this EventListener listener, EventCallback1 callback) { listener.RemoveDelegate(callback); }
        public static void Set(this EventListener listener, EventCallback1 callback) { listener.SetDelegate(callback); }
    }
}
