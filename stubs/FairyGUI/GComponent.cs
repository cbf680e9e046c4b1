// Stand-in for FairyGUI (Unity UI library): GComponent (children by name and index),
// Controller (pages, selection), Transition (Play completes on the next engine frame)
// and ScrollPane (positions, pages and scroll events, no drawing). Written from the app's callers.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace FairyGUI
{
    public delegate void PlayCompleteCallback();

    public class Controller
    {
        int _selectedIndex;
        internal readonly List<string> _pageNames = new List<string>();

        public string name;

        public Controller() { }

        public int selectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex == value)
                    return;
                if (value < -1 || value >= _pageNames.Count)
                    throw new IndexOutOfRangeException("Controller " + name + ": index out of bounds: " + value);
                // Only the index is stored here, whereas FairyGUI's Controller also applies the
                // new page to its parent's gears and dispatches onChanged.
                _selectedIndex = value;
            }
        }

        public void SetSelectedIndex(int value)
        {
            _selectedIndex = value;
        }

        public string selectedPage
        {
            get { return _selectedIndex >= 0 && _selectedIndex < _pageNames.Count ? _pageNames[_selectedIndex] : null; }
            set
            {
                int i = _pageNames.IndexOf(value);
                selectedIndex = i < 0 ? 0 : i;
            }
        }

        public int pageCount { get { return _pageNames.Count; } }
        public void AddPage(string aName) { _pageNames.Add(aName); }
    }

    public class Transition
    {
        public string name;
        public GComponent owner { get; internal set; }
        public bool playing { get; private set; }
        int _playId;
        int _timesLeft;
        PlayCompleteCallback _onComplete;

        public Transition(GComponent owner) { this.owner = owner; }

        public void Play() { Play(1, 0, null); }
        public void Play(PlayCompleteCallback onComplete) { Play(1, 0, onComplete); }

        /// <summary>Plays `times` rounds (-1 = until Stop); each round ends on the next engine frame.</summary>
        public void Play(int times, float delay, PlayCompleteCallback onComplete)
        {
            Stop(true, true);
            playing = true;
            _timesLeft = times;
            _onComplete = onComplete;
            int id = ++_playId;
            // The delay argument is ignored, so the first round begins on the next engine frame,
            // whereas FairyGUI waits delay seconds before it starts.
            StageEngine.CallLater(() => Round(id));
        }

        void Round(int id)
        {
            if (id != _playId || !playing)
                return;
            if (owner != null && owner.isDisposed)
            {
                playing = false;
                return;
            }
            if (_timesLeft > 0)
                _timesLeft--;
            if (_timesLeft == 0)
                Complete();
            else
                StageEngine.CallLater(() => Round(id));
        }

        void Complete()
        {
            playing = false;
            _playId++;
            PlayCompleteCallback cb = _onComplete;
            _onComplete = null;
            if (cb != null)
                cb();
        }

        public void Stop() { Stop(true, false); }

        public void Stop(bool setToComplete, bool processCallback)
        {
            if (!playing)
                return;
            // setToComplete is ignored here, whereas FairyGUI with setToComplete jumps the
            // transition's tweens to their end values.
            playing = false;
            _playId++;
            PlayCompleteCallback cb = _onComplete;
            _onComplete = null;
            if (processCallback && cb != null)
                cb();
        }
    }

    public class GComponent : GObject
    {
        internal readonly List<GObject> _children = new List<GObject>();
        internal readonly List<Controller> _controllers = new List<Controller>();
        /// <summary>The transitions of the component (the app reads this list directly).</summary>
        public List<Transition> _transitions = new List<Transition>();
        internal ScrollPane _scrollPane;

        public bool fairyBatching { get; set; }

        public GComponent() { }

        public int numChildren { get { return _children.Count; } }
        public ScrollPane scrollPane { get { return _scrollPane; } }
        public float viewWidth { get { return _scrollPane != null ? _scrollPane.viewWidth : width; } set { width = value; } }

        public GObject AddChild(GObject child) { return AddChildAt(child, _children.Count); }

        public virtual GObject AddChildAt(GObject child, int index)
        {
            if (child == null)
                throw new ArgumentNullException("child");
            if (index < 0 || index > _children.Count)
                throw new ArgumentOutOfRangeException("index", "Invalid child index: " + index);
            if (child.parent == this)
            {
                SetChildIndex(child, index);
                return child;
            }
            child.RemoveFromParent();
            child.parent = this;
            _children.Insert(index, child);
            if (_scrollPane != null)
                _scrollPane.UpdateContentSize();
            return child;
        }

        public GObject RemoveChild(GObject child) { return RemoveChild(child, false); }

        public GObject RemoveChild(GObject child, bool dispose)
        {
            int i = _children.IndexOf(child);
            if (i >= 0)
                RemoveChildAt(i, dispose);
            return child;
        }

        public GObject RemoveChildAt(int index) { return RemoveChildAt(index, false); }

        public virtual GObject RemoveChildAt(int index, bool dispose)
        {
            GObject child = _children[index];
            _children.RemoveAt(index);
            child.parent = null;
            if (dispose)
                child.Dispose();
            return child;
        }

        public void RemoveChildren() { RemoveChildren(0, -1, false); }

        public void RemoveChildren(int beginIndex, int endIndex, bool dispose)
        {
            if (endIndex < 0 || endIndex >= _children.Count)
                endIndex = _children.Count - 1;
            for (int i = beginIndex; i <= endIndex; ++i)
                RemoveChildAt(beginIndex, dispose);
        }

        public GObject GetChildAt(int index)
        {
            if (index < 0 || index >= _children.Count)
                throw new ArgumentOutOfRangeException("index", "Invalid child index: " + index + ">" + _children.Count);
            return _children[index];
        }

        /// <summary>First child with this name, or null.</summary>
        public GObject GetChild(string name)
        {
            for (int i = 0; i < _children.Count; i++)
                if (_children[i].name == name)
                    return _children[i];
            return null;
        }

        public GObject[] GetChildren() { return _children.ToArray(); }
        public int GetChildIndex(GObject child) { return _children.IndexOf(child); }

        public void SetChildIndex(GObject child, int index)
        {
            int old = _children.IndexOf(child);
            if (old < 0)
                throw new ArgumentException("Not a child of this container");
            _children.RemoveAt(old);
            if (index > _children.Count) index = _children.Count;
            if (index < 0) index = 0;
            _children.Insert(index, child);
        }

        public Controller GetController(string name) { return _controllers.Find(c => c.name == name); }

        public void AddController(Controller controller)
        {
            _controllers.Add(controller);
        }

        public Transition GetTransition(string name) { return _transitions.Find(t => t.name == name); }

        /// <summary>Makes the component scrollable (used by the package builder and GList).</summary>
        public void SetupScroll(bool horizontal, bool vertical)
        {
            if (_scrollPane == null)
                _scrollPane = new ScrollPane(this, horizontal, vertical);
        }

        protected override void HandleSizeChanged()
        {
            if (_scrollPane != null)
                _scrollPane.UpdateContentSize();
        }

        public override void Dispose()
        {
            if (isDisposed)
                return;
            foreach (Transition t in _transitions)
                t.Stop(false, false);
            for (int i = _children.Count - 1; i >= 0; --i)
            {
                GObject c = _children[i];
                c.parent = null;
                c.Dispose();
            }
            base.Dispose();
        }

        internal override void DumpExtra(StringBuilder sb)
        {
            foreach (Controller c in _controllers)
                sb.Append(" {").Append(c.name).Append('=').Append(c.selectedIndex).Append(c.selectedPage != null ? ":" + c.selectedPage : "").Append('}');
            if (_scrollPane != null)
                sb.Append(" <scroll ").Append(_scrollPane.posX).Append(',').Append(_scrollPane.posY).Append('>');
        }

        internal override void Dump(StringBuilder sb, int depth, bool all)
        {
            base.Dump(sb, depth, all);
            if (!internalVisible && depth > 0 && !all)
                return;
            foreach (GObject c in _children)
            {
                if (all || c.internalVisible)
                    c.Dump(sb, depth + 1, all);
            }
        }
    }

    public class ScrollPane
    {
        readonly GComponent _owner;
        float _posX, _posY;
        bool _endPending;

        public bool horizontal { get; private set; }
        public bool vertical { get; private set; }
        public float contentWidth { get; private set; }
        public float contentHeight { get; private set; }
        EventListener _onScroll, _onScrollEnd;

        public EventListener onScroll { get { return _onScroll ?? (_onScroll = new EventListener(this, "onScroll")); } }
        public EventListener onScrollEnd { get { return _onScrollEnd ?? (_onScrollEnd = new EventListener(this, "onScrollEnd")); } }

        public ScrollPane(GComponent owner, bool horizontal, bool vertical)
        {
            _owner = owner;
            this.horizontal = horizontal;
            this.vertical = vertical;
            UpdateContentSize();
        }

        public float viewWidth { get { return _owner.width; } set { _owner.width = value; } }
        public float viewHeight { get { return _owner.height; } set { _owner.height = value; } }

        /// <summary>Content size = the far edge of the children (at least the view).</summary>
        internal void UpdateContentSize()
        {
            float w = 0, h = 0;
            GList list = _owner as GList;
            foreach (GObject c in _owner._children)
            {
                if (!c.internalVisible && (list == null || list.foldInvisibleItems))
                    continue;
                w = Mathf.Max(w, c.x + c.width);
                h = Mathf.Max(h, c.y + c.height);
            }
            contentWidth = w;
            contentHeight = h;
            _posX = Mathf.Clamp(_posX, 0, overlapWidth);
            _posY = Mathf.Clamp(_posY, 0, overlapHeight);
        }

        float overlapWidth { get { return Mathf.Max(0, contentWidth - viewWidth); } }
        float overlapHeight { get { return Mathf.Max(0, contentHeight - viewHeight); } }

        public float posX { get { return _posX; } set { SetPosX(value, false); } }
        public float posY { get { return _posY; } set { SetPosY(value, false); } }
        public float scrollingPosX { get { return _posX; } }
        public float scrollingPosY { get { return _posY; } }

        /// <summary>Moves at once: onScroll now, onScrollEnd on the next engine frame.</summary>
        public void SetPosX(float value, bool ani)
        {
            // ani is ignored: the position always changes at once, whereas FairyGUI tweens the
            // scroll when ani is true.
            UpdateContentSize();
            value = Mathf.Clamp(value, 0, overlapWidth);
            if (value == _posX)
                return;
            _posX = value;
            Scrolled();
        }

        public void SetPosY(float value, bool ani)
        {
            UpdateContentSize();
            value = Mathf.Clamp(value, 0, overlapHeight);
            if (value == _posY)
                return;
            _posY = value;
            Scrolled();
        }

        void Scrolled()
        {
            onScroll.Call();
            if (_endPending)
                return;
            _endPending = true;
            StageEngine.CallLater(() =>
            {
                _endPending = false;
                if (!_owner.isDisposed)
                    onScrollEnd.Call();
            });
        }

        public int currentPageX
        {
            get { return viewWidth <= 0 ? 0 : Mathf.RoundToInt(_posX / viewWidth); }
            set { SetCurrentPageX(value, false); }
        }

        public void SetCurrentPageX(int value, bool ani) { SetPosX(value * viewWidth, ani); }

        public void ScrollToView(GObject obj, bool ani, bool setFirst)
        {
            UpdateContentSize();
            if (horizontal && (setFirst || obj.x < _posX || obj.x + obj.width > _posX + viewWidth))
                SetPosX(setFirst || obj.x < _posX ? obj.x : obj.x + obj.width - viewWidth, ani);
            if (vertical && (setFirst || obj.y < _posY || obj.y + obj.height > _posY + viewHeight))
                SetPosY(setFirst || obj.y < _posY ? obj.y : obj.y + obj.height - viewHeight, ani);
        }
    }
}
