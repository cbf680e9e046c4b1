// Stand-in for FairyGUI (Unity UI library): the object kinds (buttons, labels, text fields,
// inputs, loaders, images, graphs, lists, progress bars, groups) and
// NTexture. Written from the app's callers; they keep their state and content, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using UnityEngine;

namespace FairyGUI
{
    public enum ButtonMode { Common, Check, Radio }
    public enum ListSelectionMode { Single, Multiple, Multiple_SingleClick, None }
    public enum ListLayoutType { SingleColumn, SingleRow, FlowHorizontal, FlowVertical, Pagination }
    public enum ProgressTitleType { Percent, ValueAndMax, Value, Max }

    public delegate void ListItemRenderer(int index, GObject item);

    /// <summary>A texture as FairyGUI holds it: the engine texture plus a reference count.</summary>
    public class NTexture
    {
        public Texture nativeTexture { get; private set; }
        public int refCount;
        public bool disposed { get; private set; }

        public NTexture(Texture texture) { nativeTexture = texture; }

        public int width { get { return nativeTexture != null ? nativeTexture.width : 0; } }

        public void Dispose(bool allowDestroyingAssets)
        {
            if (disposed)
                return;
            disposed = true;
            if (allowDestroyingAssets && nativeTexture != null)
                UnityEngine.Object.Destroy(nativeTexture);
            nativeTexture = null;
        }
    }

    /// <summary>Display object that shows a texture (the image of a loader or GImage).</summary>
    public class NImage : DisplayObject
    {
        public NTexture texture;
        public float fillAmount = 1;
    }

    public class MovieClip : NImage
    {
    }

    public class GLabel : GComponent
    {
        string _title, _icon;

        public virtual string title
        {
            get { GObject t = GetChild("title"); return t != null && !(t is GComponent) ? t.text : _title; }
            set
            {
                _title = value;
                GObject t = GetChild("title");
                if (t != null && !(t is GComponent))
                    t.text = value;
            }
        }

        public override string text { get { return title; } set { title = value; } }

        public override string icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                GLoader l = GetChild("icon") as GLoader;
                if (l != null)
                    l.url = value;
            }
        }

    }

    public class GButton : GLabel
    {
        bool _selected;
        public ButtonMode mode = ButtonMode.Common;
        public bool changeStateOnClick = true;

        public bool selected
        {
            get { return _selected; }
            set
            {
                if (mode == ButtonMode.Common || _selected == value)
                    return;
                _selected = value;
            }
        }

        internal override void OnSelfEvent(string type, EventContext context)
        {
            if (type != "onClick" || !changeStateOnClick)
                return;
            if (mode == ButtonMode.Check)
            {
                selected = !_selected;
            }
            else if (mode == ButtonMode.Radio && !_selected)
            {
                selected = true;
            }
        }

        internal override string DescribeKind() { return mode == ButtonMode.Common ? "GButton" : "GButton " + (_selected ? "on" : "off"); }
    }

    public class GTextField : GObject
    {
        protected string _text = string.Empty;

        public override string text { get { return _text; } set { _text = value ?? string.Empty; } }
        public AlignType align { get; set; }
    }

    public class GRichTextField : GTextField
    {
    }

    public class GTextInput : GTextField
    {
        public string promptText { get; set; }
        public int keyboardType { get; set; }
        public bool displayAsPassword { get; set; }
        public int maxLength { get; set; }

        public override string text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                if (maxLength > 0 && _text.Length > maxLength)
                    _text = _text.Substring(0, maxLength);
            }
        }

        internal override string DescribeKind() { return displayAsPassword ? "GTextInput password" : "GTextInput"; }

        internal override void Dump(StringBuilder sb, int depth, bool all)
        {
            if (string.IsNullOrEmpty(_text) && !string.IsNullOrEmpty(promptText))
            {
                string keep = _text;
                _text = "(" + promptText + ")";
                base.Dump(sb, depth, all);
                _text = keep;
            }
            else
                base.Dump(sb, depth, all);
        }
    }

    public class GLoader : GObject
    {
        string _url;
        NTexture _texture;
        NImage _image = new NImage();
        MovieClip _movieClip = new MovieClip();
        GComponent _component;

        /// <summary>
        /// The fill type is only stored in this stub and nothing is scaled, whereas FairyGUI's
        /// loader scales or stretches its content to its own size according to this value.
        /// </summary>
        public FillType fill { get; set; }

        public GLoader() { }

        public string url
        {
            get { return _url; }
            set
            {
                if (_url == value)
                    return;
                ClearContent();
                _url = value;
                LoadContent();
            }
        }

        public override string icon { get { return url; } set { url = value; } }
        public override string text { get { return _url; } set { } }

        /// <summary>The image shown (kept, without texture, once disposed).</summary>
        public NImage image { get { return _image; } }
        public MovieClip movieClip { get { return _movieClip; } }
        public GComponent component { get { return _component; } }

        public NTexture texture
        {
            get { return _texture; }
            set
            {
                url = null;
                _texture = value;
                if (_image != null)
                    _image.texture = value;
                if (_movieClip != null)
                    _movieClip.texture = value;
            }
        }

        protected void LoadContent()
        {
            if (string.IsNullOrEmpty(_url))
                return;
            if (_url.StartsWith("ui://"))
                LoadFromPackage(_url);
            else
                LoadExternal();
        }

        void LoadFromPackage(string itemURL)
        {
            PackageItem item = UIPackage.GetItemByURL(itemURL);
            if (item == null)
            {
                Debug.LogWarning("FairyGUI: resource not found: " + itemURL);
                return;
            }
            if (item.isComponent)
            {
                _component = item.owner.Build(item) as GComponent;
                if (_component != null)
                {
                    _component.parent = null;
                    _component._loaderOwner = this;
                }
            }
            else
            {
                _texture = item.texture;
                _image.texture = _texture;
                _movieClip.texture = _texture;
            }
        }

        /// <summary>Non-package urls: a texture from Resources; subclasses load their own way.</summary>
        protected virtual void LoadExternal()
        {
            Texture tex = Resources.Load(_url) as Texture;
            if (tex != null)
                onExternalLoadSuccess(new NTexture(tex));
            else
                onExternalLoadFailed();
        }

        protected virtual void FreeExternal(NTexture texture)
        {
        }

        protected void onExternalLoadSuccess(NTexture texture)
        {
            if (isDisposed)
                return;
            _texture = texture;
            if (_image != null)
                _image.texture = texture;
            if (_movieClip != null)
                _movieClip.texture = texture;
        }

        protected void onExternalLoadFailed()
        {
            Debug.LogWarning("FairyGUI: external load failed: " + _url);
        }

        public void ClearContent()
        {
            if (_texture != null && !string.IsNullOrEmpty(_url) && !_url.StartsWith("ui://"))
                FreeExternal(_texture);
            _texture = null;
            if (_image != null)
                _image.texture = null;
            if (_movieClip != null)
                _movieClip.texture = null;
            if (_component != null)
            {
                _component.Dispose();
                _component = null;
            }
        }

        public override void Dispose()
        {
            if (isDisposed)
                return;
            ClearContent();
            _url = null;
            base.Dispose();
            _movieClip = null;
        }

        internal override void Dump(StringBuilder sb, int depth, bool all)
        {
            base.Dump(sb, depth, all);
            if (_component != null && internalVisible)
                _component.Dump(sb, depth + 1, all);
        }

        internal override void DumpExtra(StringBuilder sb)
        {
            if (_texture != null && string.IsNullOrEmpty(_url))
                sb.Append(" <texture>");
        }
    }

    public class GImage : GObject
    {
        readonly NImage _content = new NImage();
        public GImage() { }
        public NTexture texture { get { return _content.texture; } set { _content.texture = value; } }
        public float fillAmount { get { return _content.fillAmount; } set { _content.fillAmount = value; } }
    }

    public class GGraph : GObject
    {
        /// <summary>
        /// The body is empty in this stub, so the object passed is dropped and the graph shows
        /// nothing; FairyGUI's GGraph puts the given display object in as its content.
        /// </summary>
        public void SetNativeObject(DisplayObject obj) { }
    }

    public class GGroup : GObject
    {
    }

    public class GProgressBar : GComponent
    {
        double _value, _max = 100, _min;
        public ProgressTitleType titleType = ProgressTitleType.Percent;

        public double value { get { return _value; } set { _value = value; Refresh(); } }
        public double max { get { return _max; } set { _max = value; Refresh(); } }

        /// <summary>
        /// Only the title child's text is refreshed in this stub; FairyGUI's progress bar also
        /// resizes or fills its bar child to match the value between min and max. Here min has no
        /// setter and stays 0, so with the default max of 100 and a value of 37.4, Percent gives
        /// (37.4 - 0) / 100 * 100 = 37.4, which rounds to "37%".
        /// </summary>
        void Refresh()
        {
            GObject t = GetChild("title");
            if (t == null || t is GComponent)
                return;
            switch (titleType)
            {
                case ProgressTitleType.Percent: t.text = (int)Math.Round(_max > _min ? (_value - _min) / (_max - _min) * 100 : 0) + "%"; break;
                case ProgressTitleType.ValueAndMax: t.text = (int)_value + "/" + (int)_max; break;
                case ProgressTitleType.Value: t.text = ((int)_value).ToString(); break;
                case ProgressTitleType.Max: t.text = ((int)_max).ToString(); break;
            }
        }

        internal override string DescribeKind() { return "GProgressBar " + _value + "/" + _max; }
    }

    public class GList : GComponent
    {
        readonly Dictionary<string, Queue<GObject>> _pool = new Dictionary<string, Queue<GObject>>();
        ListLayoutType _layout = ListLayoutType.SingleColumn;
        bool _virtual;
        int _numItems;
        int _columnGap, _lineGap, _columnCount, _lineCount;

        public string defaultItem;
        public ListItemRenderer itemRenderer;
        public ListSelectionMode selectionMode = ListSelectionMode.Single;
        public bool scrollItemToViewOnClick = true;
        public bool foldInvisibleItems;

        public GList() { }

        public ListLayoutType layout { get { return _layout; } set { _layout = value; Arrange(); } }
        public int columnGap { get { return _columnGap; } set { _columnGap = value; Arrange(); } }
        public int lineGap { get { return _lineGap; } set { _lineGap = value; Arrange(); } }
        public int columnCount { get { return _columnCount; } set { _columnCount = value; Arrange(); } }
        public int lineCount { get { return _lineCount; } set { _lineCount = value; Arrange(); } }

        /// <summary>Virtual lists keep one object per item here (nothing is off screen without a screen).</summary>
        public void SetVirtual() { _virtual = true; }

        public GObject GetFromPool(string url)
        {
            if (string.IsNullOrEmpty(url))
                url = defaultItem;
            Queue<GObject> q;
            if (url != null && _pool.TryGetValue(url, out q) && q.Count > 0)
            {
                GObject o = q.Dequeue();
                o.visible = true;
                o.displayObject.gameObject.SetActive(true);
                return o;
            }
            GObject obj = UIPackage.CreateObjectFromURL(url);
            if (obj == null)
                Debug.LogWarning("FairyGUI: list item not found: " + url);
            return obj;
        }

        public void ReturnToPool(GObject obj)
        {
            string url = obj.resourceURL ?? defaultItem ?? string.Empty;
            Queue<GObject> q;
            if (!_pool.TryGetValue(url, out q))
                _pool[url] = q = new Queue<GObject>();
            // Off the stage, the item's engine object is inactive (components on it get OnDisable).
            obj.displayObject.gameObject.SetActive(false);
            q.Enqueue(obj);
        }

        public GObject AddItemFromPool(string url)
        {
            GObject obj = GetFromPool(url);
            return obj == null ? null : AddChild(obj);
        }

        public void RemoveChildToPoolAt(int index)
        {
            GObject child = RemoveChildAt(index);
            ReturnToPool(child);
        }

        public void RemoveChildrenToPool() { RemoveChildrenToPool(0, -1); }

        public void RemoveChildrenToPool(int beginIndex, int endIndex)
        {
            if (endIndex < 0 || endIndex >= numChildren)
                endIndex = numChildren - 1;
            for (int i = beginIndex; i <= endIndex; ++i)
                RemoveChildToPoolAt(beginIndex);
        }

        public override GObject AddChildAt(GObject child, int index)
        {
            base.AddChildAt(child, index);
            Arrange();
            return child;
        }

        public override GObject RemoveChildAt(int index, bool dispose)
        {
            GObject c = base.RemoveChildAt(index, dispose);
            Arrange();
            return c;
        }

        /// <summary>Sets the item count: items come from the pool (itemProvider or defaultItem), then itemRenderer runs for each.</summary>
        public int numItems
        {
            get { return _virtual ? _numItems : numChildren; }
            set
            {
                _numItems = value;
                int cnt = numChildren;
                if (value > cnt)
                {
                    for (int i = cnt; i < value; i++)
                    {
                        // Every new item is built from defaultItem, since the stub has no
                        // itemProvider. FairyGUI's GList asks its itemProvider for each index when
                        // one is set. The loop also stops at the first item that cannot be
                        // created, so numChildren can end below the count asked for.
                        if (AddItemFromPool(defaultItem) == null)
                            break;
                    }
                }
                else if (value < cnt)
                    RemoveChildrenToPool(value, cnt - 1);
                if (itemRenderer != null)
                {
                    for (int i = 0; i < value && i < numChildren; i++)
                        itemRenderer(i, GetChildAt(i));
                }
                Arrange();
            }
        }

        public void ScrollToView(int index) { ScrollToView(index, false, false); }

        public void ScrollToView(int index, bool ani, bool setFirst)
        {
            if (_scrollPane != null && index >= 0 && index < numChildren)
                _scrollPane.ScrollToView(GetChildAt(index), ani, setFirst);
        }

        public void AddSelection(int index, bool scrollItToView)
        {
            if (selectionMode == ListSelectionMode.None || index < 0 || index >= numChildren)
                return;
            if (selectionMode == ListSelectionMode.Single)
                ClearSelection();
            GButton b = GetChildAt(index) as GButton;
            if (b != null)
            {
                if (b.mode == ButtonMode.Common)
                    b.mode = ButtonMode.Radio;
                b.selected = true;
            }
            if (scrollItToView)
                ScrollToView(index);
        }

        public void ClearSelection()
        {
            for (int i = 0; i < numChildren; i++)
            {
                GButton b = GetChildAt(i) as GButton;
                if (b != null)
                    b.selected = false;
            }
        }

        internal override void OnChildEvent(string type, GObject target, EventContext context)
        {
            if (type != "onClick")
                return;
            GObject item = target;
            while (item != null && item.parent != this)
                item = item.parent;
            if (item == null)
                return;
            int index = GetChildIndex(item);
            if (selectionMode == ListSelectionMode.Single || selectionMode == ListSelectionMode.Multiple_SingleClick)
                AddSelection(index, false);
            if (scrollItemToViewOnClick)
                ScrollToView(index);
        }

        protected override void HandleSizeChanged()
        {
            Arrange();
        }

        /// <summary>Lays the items out by the list's layout and gaps, then refreshes the scroll content size.</summary>
        void Arrange()
        {
            float cx = 0, cy = 0, lineSize = 0;
            int inLine = 0;
            int page = 0, onPage = 0;
            for (int i = 0; i < numChildren; i++)
            {
                GObject c = GetChildAt(i);
                if (foldInvisibleItems && !c.visible)
                    continue;
                switch (_layout)
                {
                    case ListLayoutType.SingleColumn:
                        c.SetXY(c.x, cy);
                        cy += c.height + _lineGap;
                        break;
                    case ListLayoutType.SingleRow:
                        c.SetXY(cx, c.y);
                        cx += c.width + _columnGap;
                        break;
                    case ListLayoutType.FlowHorizontal:
                        if (inLine > 0 && ((_columnCount > 0 && inLine >= _columnCount) || (_columnCount <= 0 && cx + c.width > width)))
                        {
                            cx = 0; cy += lineSize + _lineGap; lineSize = 0; inLine = 0;
                        }
                        c.SetXY(cx, cy);
                        cx += c.width + _columnGap;
                        lineSize = Mathf.Max(lineSize, c.height);
                        inLine++;
                        break;
                    case ListLayoutType.FlowVertical:
                        if (inLine > 0 && ((_lineCount > 0 && inLine >= _lineCount) || (_lineCount <= 0 && cy + c.height > height)))
                        {
                            cy = 0; cx += lineSize + _columnGap; lineSize = 0; inLine = 0;
                        }
                        c.SetXY(cx, cy);
                        cy += c.height + _lineGap;
                        lineSize = Mathf.Max(lineSize, c.width);
                        inLine++;
                        break;
                    case ListLayoutType.Pagination:
                        int cols = _columnCount > 0 ? _columnCount : Mathf.Max(1, (int)((width + _columnGap) / Mathf.Max(1, c.width + _columnGap)));
                        int rows = _lineCount > 0 ? _lineCount : Mathf.Max(1, (int)((height + _lineGap) / Mathf.Max(1, c.height + _lineGap)));
                        if (onPage >= cols * rows) { page++; onPage = 0; }
                        c.SetXY(page * width + (onPage % cols) * (c.width + _columnGap), (onPage / cols) * (c.height + _lineGap));
                        onPage++;
                        break;
                }
            }
            if (_scrollPane != null)
                _scrollPane.UpdateContentSize();
        }
    }
}
