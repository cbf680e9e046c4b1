// Stand-in for FairyGUI (Unity UI library): GObject, its display object and relations.
// Written from the app's callers. No drawing: an object keeps its geometry and state; relations
// follow the target's size; tweens run over engine frames through DOTween.
using System;
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using UnityEngine;

namespace FairyGUI
{
    public enum RelationType
    {
        Center_Center, Right_Left, Right_Right,
        Middle_Middle, Bottom_Top, Bottom_Bottom,
        Width, Height, RightExt_Right,
        BottomExt_Bottom, Size
    }

    public enum AlignType { Center }
    public enum FillType { ScaleFree }

    /// <summary>The engine-side object of a GObject; its GameObject is made on first use.</summary>
    public class DisplayObject
    {
        GameObject _gameObject;
        public bool isDisposed { get; private set; }
        public bool touchable = true;
        public bool touchChildren = true;
        internal GObject owner;

        public GameObject gameObject
        {
            get
            {
                if (_gameObject == null && !isDisposed)
                    _gameObject = new GameObject(owner != null && !string.IsNullOrEmpty(owner.name) ? owner.name : "GObject");
                return _gameObject;
            }
        }

        public virtual void Dispose()
        {
            if (isDisposed)
                return;
            isDisposed = true;
            if (_gameObject != null)
                UnityEngine.Object.Destroy(_gameObject);
            _gameObject = null;
        }
    }

    /// <summary>Wraps an engine GameObject for a GGraph; with no drawing, nothing keeps it.</summary>
    public class GoWrapper : DisplayObject
    {
        /// <summary>
        /// The game object passed in is ignored and nothing is kept or shown, unlike FairyGUI,
        /// whose GoWrapper holds that object and renders it inside the UI.
        /// </summary>
        public GoWrapper(GameObject go) { }
    }

    public class Relations
    {
        readonly GObject _owner;
        internal readonly List<KeyValuePair<GObject, RelationType>> items = new List<KeyValuePair<GObject, RelationType>>();
        public Relations(GObject owner) { _owner = owner; }

        public void Add(GObject target, RelationType type)
        {
            if (target == null || target == _owner)
                return;
            // Every call appends an entry, so adding the same target and type twice applies each
            // resize twice; FairyGUI instead skips a type already set for that target.
            items.Add(new KeyValuePair<GObject, RelationType>(target, type));
            target._dependents.Add(_owner);
        }

        public void Remove(GObject target, RelationType type)
        {
            if (items.RemoveAll(p => p.Key == target && p.Value == type) > 0 && !items.Exists(p => p.Key == target))
                target._dependents.Remove(_owner);
        }

        public void ClearAll()
        {
            foreach (var p in items)
                p.Key._dependents.Remove(_owner);
            items.Clear();
        }

        internal void OnTargetSizeChanged(GObject target, float dw, float dh)
        {
            foreach (var p in items.ToArray())
            {
                if (p.Key != target)
                    continue;
                switch (p.Value)
                {
                    case RelationType.Size: _owner.SetSize(_owner.width + dw, _owner.height + dh); break;
                    case RelationType.Width: _owner.width += dw; break;
                    case RelationType.Height: _owner.height += dh; break;
                    case RelationType.Center_Center: _owner.x += dw * 0.5f; break;
                    case RelationType.Middle_Middle: _owner.y += dh * 0.5f; break;
                    // Right_Left moves the owner by the whole width change here (and Bottom_Top
                    // below by the height change), unlike FairyGUI, where the target's left or top
                    // edge, and so an owner tied to it, stays put when the target only resizes.
                    case RelationType.Right_Right: case RelationType.Right_Left: _owner.x += dw; break;
                    case RelationType.Bottom_Bottom: case RelationType.Bottom_Top: _owner.y += dh; break;
                    case RelationType.RightExt_Right: _owner.width += dw; break;
                    case RelationType.BottomExt_Bottom: _owner.height += dh; break;
                }
            }
        }
    }

    public class GObject
    {
        static uint _gInstanceCounter;

        public string id;
        public string name = string.Empty;
        public PackageItem packageItem;
        public GComponent parent { get; internal set; }
        public Relations relations { get; private set; }
        internal readonly List<GObject> _dependents = new List<GObject>();
        internal GObject _loaderOwner;
        internal string _gearController;
        internal int[] _gearPages;

        float _x, _y, _width = 100, _height = 100;
        float _scaleX = 1, _scaleY = 1, _rotation;
        bool _visible = true, _touchable = true, _grayed, _enabled = true;
        int _sortingOrder;
        readonly Dictionary<string, EventListener> _listeners = new Dictionary<string, EventListener>();
        protected DisplayObject _displayObject;

        public GObject()
        {
            id = "_n" + _gInstanceCounter++;
            relations = new Relations(this);
            _displayObject = new DisplayObject();
            _displayObject.owner = this;
        }

        public DisplayObject displayObject { get { return _displayObject; } }

        /// <summary>The parent, or for the component inside a GLoader, the loader.</summary>
        internal GObject eventParent { get { return parent != null ? (GObject)parent : _loaderOwner; } }
        public bool isDisposed { get { return _displayObject.isDisposed; } }

        // ---- events ----
        internal EventListener GetListener(string type)
        {
            EventListener l;
            if (!_listeners.TryGetValue(type, out l))
            {
                l = new EventListener(this, type);
                l.bubbles = type == "onClick";
                _listeners[type] = l;
            }
            return l;
        }

        public EventListener onClick { get { return GetListener("onClick"); } }
        public EventListener onLongTouch { get { return GetListener("onLongTouch"); } }

        public void RemoveEventListeners()
        {
            foreach (EventListener l in _listeners.Values)
                l.Clear();
        }

        /// <summary>Built-in reaction of the target itself (buttons change state on click) before its callbacks run.</summary>
        internal virtual void OnSelfEvent(string type, EventContext context) { }

        /// <summary>Built-in reaction of an ancestor to an event that bubbled up from a descendant.</summary>
        internal virtual void OnChildEvent(string type, GObject target, EventContext context) { }

        // ---- geometry ----
        public float x { get { return _x; } set { SetPosition(value, _y, 0); } }
        public float y { get { return _y; } set { SetPosition(_x, value, 0); } }
        public float z { get; set; }
        public Vector2 xy { get { return new Vector2(_x, _y); } set { SetPosition(value.x, value.y, 0); } }
        public Vector3 position { get { return new Vector3(_x, _y, z); } set { z = value.z; SetPosition(value.x, value.y, value.z); } }
        public void SetXY(float xv, float yv) { SetPosition(xv, yv, z); }

        public void SetPosition(float xv, float yv, float zv)
        {
            if (_x == xv && _y == yv)
                return;
            _x = xv;
            _y = yv;
            z = zv;
            HandlePositionChanged();
        }

        protected virtual void HandlePositionChanged() { }

        public float width { get { return _width; } set { SetSize(value, _height); } }
        public float height { get { return _height; } set { SetSize(_width, value); } }
        public Vector2 size { get { return new Vector2(width, height); } set { SetSize(value.x, value.y); } }
        public float actualWidth { get { return width * _scaleX; } }
        public float actualHeight { get { return height * _scaleY; } }

        public void SetSize(float wv, float hv) { SetSize(wv, hv, false); }

        /// <summary>
        /// ignorePivot is not used here, unlike FairyGUI, where a pivot that is not an anchor
        /// shifts the position as the size changes unless this is true.
        /// </summary>
        public virtual void SetSize(float wv, float hv, bool ignorePivot)
        {
            if (wv < 0) wv = 0;
            if (hv < 0) hv = 0;
            if (_width == wv && _height == hv)
                return;
            float dw = wv - _width, dh = hv - _height;
            _width = wv;
            _height = hv;
            HandleSizeChanged();
            NotifySizeChanged(dw, dh);
        }

        internal void NotifySizeChanged(float dw, float dh)
        {
            foreach (GObject d in _dependents.ToArray())
                d.relations.OnTargetSizeChanged(this, dw, dh);
        }

        protected virtual void HandleSizeChanged() { }

        public float rotation { get { return _rotation; } set { _rotation = value; } }
        public void SetPivot(float xv, float yv) { SetPivot(xv, yv, false); }
        /// <summary>
        /// Empty body: the pivot is dropped, unlike FairyGUI, which stores it and turns and scales
        /// the object around it.
        /// </summary>
        public void SetPivot(float xv, float yv, bool asAnchor) { }

        public void AddRelation(GObject target, RelationType relationType) { relations.Add(target, relationType); }

        // ---- state ----
        public bool visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>Visible and allowed by its controller gear (if the description gave one).</summary>
        public bool internalVisible
        {
            get
            {
                if (!_visible)
                    return false;
                if (_gearController != null && parent != null)
                {
                    Controller c = parent.GetController(_gearController);
                    if (c != null && Array.IndexOf(_gearPages, c.selectedIndex) < 0)
                        return false;
                }
                return true;
            }
        }

        /// <summary>True when this object and every ancestor up to GRoot is visible.</summary>
        public bool onStage
        {
            get
            {
                GObject o = this;
                for (; o.eventParent != null; o = o.eventParent)
                    if (!o.internalVisible)
                        return false;
                return o is GRoot;
            }
        }

        public bool touchable { get { return _touchable; } set { _touchable = value; _displayObject.touchable = value; } }
        public bool grayed { get { return _grayed; } set { _grayed = value; } }
        /// <summary>
        /// Only a separate flag and grayed are set here. In FairyGUI the setter also sets
        /// touchable, and the getter is true only when the object is neither grayed nor
        /// untouchable.
        /// </summary>
        public bool enabled { get { return _enabled; } set { _enabled = value; _grayed = !value; } }
        public int sortingOrder { get { return _sortingOrder; } set { _sortingOrder = value; } }
        /// <summary>
        /// Joins package and item names with a slash, unlike FairyGUI, which joins the package id
        /// and item id.
        /// </summary>
        public string resourceURL { get { return packageItem != null ? "ui://" + packageItem.owner.name + "/" + packageItem.name : null; } }

        public virtual string text { get { return null; } set { } }
        public virtual string icon { get { return null; } set { } }

        public GComponent asCom { get { return this as GComponent; } }
        public GButton asButton { get { return this as GButton; } }
        public GTextField asTextField { get { return this as GTextField; } }
        public GTextInput asTextInput { get { return this as GTextInput; } }
        public GLoader asLoader { get { return this as GLoader; } }
        public GList asList { get { return this as GList; } }
        public GGraph asGraph { get { return this as GGraph; } }
        public GImage asImage { get { return this as GImage; } }

        public void RemoveFromParent()
        {
            if (parent != null)
                parent.RemoveChild(this);
        }

        public virtual void Dispose()
        {
            if (isDisposed)
                return;
            RemoveFromParent();
            relations.ClearAll();
            foreach (GObject d in _dependents.ToArray())
                d.relations.Remove(this, RelationType.Size);
            RemoveEventListeners();
            _displayObject.Dispose();
        }

        // ---- tweens (advance over engine frames through DOTween) ----
        Tweener TweenFloat(Action<float> apply, float duration)
        {
            float t = 0;
            return DOTween.To(() => t, v => { t = v; apply(v); }, 1f, duration);
        }

        /// <summary>
        /// Returns a DOTween Tweener, unlike FairyGUI, which returns a GTweener from its own
        /// GTween.
        /// </summary>
        public Tweener TweenMoveX(float endValue, float duration)
        {
            float from = x;
            return TweenFloat(t => x = from + (endValue - from) * t, duration);
        }

        public Tweener TweenRotate(float endValue, float duration)
        {
            float from = rotation;
            return TweenFloat(t => rotation = from + (endValue - from) * t, duration);
        }

        // ---- host helpers: tree dump ----

        internal virtual string DescribeKind() { return GetType().Name; }

        internal virtual void DumpExtra(StringBuilder sb) { }

        /// <summary>Appends one line per object ("name [kind] "text" (hidden)"), indented by depth.</summary>
        internal virtual void Dump(StringBuilder sb, int depth, bool all)
        {
            sb.Append(' ', depth * 2);
            sb.Append(string.IsNullOrEmpty(name) ? "(" + id + ")" : name);
            sb.Append(" [").Append(DescribeKind()).Append(']');
            string t = text;
            if (!string.IsNullOrEmpty(t))
                sb.Append(" \"").Append(t.Replace("\n", "\\n")).Append('"');
            if (!internalVisible)
                sb.Append(" (hidden)");
            else if (!_enabled || !_touchable)
                sb.Append(!_enabled ? " (disabled)" : " (untouchable)");
            DumpExtra(sb);
            sb.Append('\n');
        }
    }
}
