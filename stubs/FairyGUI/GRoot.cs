// Stand-in for FairyGUI (Unity UI library): GRoot, Stage, StageCamera, UIPanel, UIContentScaler,
// UIConfig, UIObjectFactory and the frame driver that finishes transitions and scroll ends on the
// next engine frame. Written from the app's callers.
//
// Host helpers (stand-in only, for a program that plays the device's input):
//   GRoot.inst.FindByPath("MainPage.button_ar")  -> the object; the first name is looked up
//       anywhere under GRoot (visible objects first), each next name is a child of the previous
//       one (a number is a child index, e.g. "book_list.2"; a loader's content counts as its children).
//   GRoot.inst.DumpTree(all)  -> printable tree: one line per visible object
//       `name [Kind] "text" {controller=index:page} (hidden)`; all=true also lists hidden ones.
//   GRoot.inst.Click(path) / GRoot.inst.Input(path, text)  -> null when done, else why not
//       (not found / not visible / not touchable). Click calls onClick.Call() on the object (it
//       bubbles to the ancestors).
//   GRoot.ResetAll()  -> disposes everything under GRoot and unloads the packages (runs by itself
//       on EngineHost.Reset).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace FairyGUI
{
    /// <summary>Hidden engine object that runs FairyGUI's next-frame work.</summary>
    public class StageEngine : MonoBehaviour
    {
        static StageEngine _driver;
        static bool _alive;
        static List<Action> _queue = new List<Action>();

        static bool _hooked;

        internal static void Ensure()
        {
            if (!_hooked)
            {
                _hooked = true;
                EngineHost.Resetting += GRoot.ResetAll;
            }
            if (_alive)
                return;
            _alive = true;
            GameObject go = new GameObject("[FairyGUI.Stage]");
            UnityEngine.Object.DontDestroyOnLoad(go);
            _driver = go.AddComponent<StageEngine>();
        }

        /// <summary>Forgets the queue (and the driver, which an engine reset destroys).</summary>
        internal static void ClearQueue()
        {
            _queue.Clear();
            if (_driver != null)
                UnityEngine.Object.Destroy(_driver.gameObject);
            _driver = null;
            _alive = false;
        }

        /// <summary>Runs the action in the next engine frame's Update.</summary>
        internal static void CallLater(Action action)
        {
            Ensure();
            _queue.Add(action);
        }

        void Update()
        {
            GRoot r = GRoot.inst;
            if (_queue.Count == 0)
                return;
            List<Action> run = _queue;
            _queue = new List<Action>();
            foreach (Action a in run)
                a();
        }

        void OnDestroy()
        {
            if (_driver != this)
                return;
            _alive = false;
            _driver = null;
            _queue.Clear();
        }
    }

    public class GRoot : GComponent
    {
        static GRoot _inst;

        /// <summary>The root of all UI; its size follows Screen (divided by UIContentScaler.scaleFactor).</summary>
        public static GRoot inst
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new GRoot();
                    _inst.name = "GRoot";
                }
                StageEngine.Ensure();
                _inst.ApplyScreenSize();
                return _inst;
            }
        }

        void ApplyScreenSize()
        {
            float f = UIContentScaler.scaleFactor <= 0 ? 1 : UIContentScaler.scaleFactor;
            SetSize(Mathf.Round(Screen.width / f), Mathf.Round(Screen.height / f));
        }

        /// <summary>Disposes everything under GRoot and unloads every package.</summary>
        public static void ResetAll()
        {
            StageEngine.ClearQueue();
            if (_inst != null)
            {
                _inst.RemoveChildren(0, -1, true);
                _inst.touchable = true;
            }
            Stage._inst = null;
            StageCamera._main = null;
            UIPackage.RemoveAllPackages();
        }

        // ---- host helpers ----

        /// <summary>See the file header: first name anywhere (visible first), then children by name or index.</summary>
        public GObject FindByPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            string[] parts = path.Split('.');
            GObject cur = FindAnywhere(parts[0], true) ?? FindAnywhere(parts[0], false);
            for (int i = 1; i < parts.Length && cur != null; i++)
                cur = ChildOf(cur, parts[i]);
            return cur;
        }

        static IEnumerable<GObject> ChildrenOf(GObject o)
        {
            GLoader l = o as GLoader;
            if (l != null)
                return l.component != null ? new GObject[] { l.component } : new GObject[0];
            GComponent c = o as GComponent;
            return c != null ? (IEnumerable<GObject>)c._children : new GObject[0];
        }

        static GObject ChildOf(GObject o, string name)
        {
            GLoader l = o as GLoader;
            if (l != null && l.component != null && l.component.name != name)
                o = l.component;
            int index;
            if (int.TryParse(name, out index))
            {
                GComponent c = o as GComponent;
                return c != null && index >= 0 && index < c.numChildren ? c.GetChildAt(index) : null;
            }
            GObject hidden = null;
            foreach (GObject ch in ChildrenOf(o))
            {
                if (ch.name != name)
                    continue;
                if (ch.internalVisible)
                    return ch;
                if (hidden == null)
                    hidden = ch;
            }
            return hidden;
        }

        GObject FindAnywhere(string name, bool visibleOnly)
        {
            Queue<GObject> q = new Queue<GObject>();
            q.Enqueue(this);
            while (q.Count > 0)
            {
                GObject o = q.Dequeue();
                foreach (GObject ch in ChildrenOf(o))
                {
                    if (visibleOnly && !ch.internalVisible)
                        continue;
                    if (ch.name == name)
                        return ch;
                    q.Enqueue(ch);
                }
            }
            return null;
        }

        /// <summary>Printable tree of what is shown (all=true: hidden objects too).</summary>
        public string DumpTree(bool all)
        {
            StringBuilder sb = new StringBuilder();
            if (!touchable || !Stage.inst.touchable)
                sb.Append("(input blocked)\n");
            foreach (GObject c in _children)
                if (all || c.internalVisible)
                    c.Dump(sb, 0, all);
            return sb.ToString();
        }

        public string DumpTree() { return DumpTree(false); }

        string CheckInput(GObject o)
        {
            if (o == null)
                return "not found";
            if (!o.onStage)
                return "not visible";
            if (!Stage.inst.touchable)
                return "not touchable (stage)";
            for (GObject p = o; p != null; p = p.eventParent)
                if (!p.touchable || !p.enabled && p != o)
                    return "not touchable (" + (string.IsNullOrEmpty(p.name) ? p.id : p.name) + ")";
            if (!o.enabled)
                return "disabled";
            return null;
        }

        /// <summary>Taps the object at the path: null when done, else the reason it could not be tapped.</summary>
        public string Click(string path)
        {
            GObject o = FindByPath(path);
            string why = CheckInput(o);
            if (why != null)
                return why;
            o.onClick.Call();
            return null;
        }

        /// <summary>Types text into the input at the path.</summary>
        public string Input(string path, string text)
        {
            GObject o = FindByPath(path);
            string why = CheckInput(o);
            if (why != null)
                return why;
            GTextInput input = o as GTextInput;
            if (input == null)
                return "not an input";
            input.text = text;
            return null;
        }
    }

    public class Stage : DisplayObject
    {
        internal static Stage _inst;
        public static Stage inst { get { return _inst ?? (_inst = new Stage()); } }
    }

    public class StageCamera : MonoBehaviour
    {
        internal static Camera _main;

        /// <summary>The UI camera (made on first use).</summary>
        public static Camera main
        {
            get
            {
                if (_main == null)
                {
                    GameObject go = new GameObject("Stage Camera");
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    _main = go.AddComponent<Camera>();
                    go.AddComponent<StageCamera>();
                }
                return _main;
            }
        }
    }

    public class UIContentScaler : MonoBehaviour
    {
        public enum ScaleMode { ScaleWithScreenSize }
        public enum ScreenMatchMode { MatchWidth, MatchHeight }

        public static float scaleFactor = 1;
        public ScaleMode scaleMode;
        public ScreenMatchMode screenMatchMode;
        public int designResolutionX;
        public int designResolutionY;

        public void ApplyChange()
        {
            if (scaleMode == ScaleMode.ScaleWithScreenSize && designResolutionX > 0 && designResolutionY > 0)
            {
                float sx = (float)Screen.width / designResolutionX, sy = (float)Screen.height / designResolutionY;
                scaleFactor = screenMatchMode == ScreenMatchMode.MatchWidth ? sx : screenMatchMode == ScreenMatchMode.MatchHeight ? sy : Mathf.Min(sx, sy);
            }
            else
                scaleFactor = 1;
        }

        void OnEnable() { ApplyChange(); }
    }

    public static class UIConfig
    {
        public static string defaultFont = string.Empty;
        public static float buttonSoundVolumeScale = 1;
        public static Color inputHighlightColor = new Color(1, 0.87f, 0.4f, 1);
    }

    public static class UIObjectFactory
    {
        static Type _loaderType;

        /// <summary>Every loader built from a package description is of this type from then on.</summary>
        public static void SetLoaderExtension(Type type) { _loaderType = type; }

        internal static GLoader NewLoader()
        {
            return _loaderType != null ? (GLoader)Activator.CreateInstance(_loaderType) : new GLoader();
        }
    }

    public class UIPanel : MonoBehaviour
    {
        public string packagePath;
        public string packageName;
        public string componentName;
        public bool fitScreen = true;
        GComponent _ui;

        /// <summary>Made on first use from packageName/componentName (the package is loaded from Resources "UI/&lt;packageName&gt;" if needed) and put under GRoot.</summary>
        public GComponent ui
        {
            get
            {
                if (_ui == null || _ui.isDisposed)
                    CreateUI();
                return _ui;
            }
        }

        public void CreateUI()
        {
            if (UIPackage.GetByName(packageName) == null)
                UIPackage.AddPackage(string.IsNullOrEmpty(packagePath) ? "UI/" + packageName : packagePath);
            _ui = UIPackage.CreateObject(packageName, componentName) as GComponent;
            if (_ui == null)
            {
                Debug.LogError("FairyGUI: UIPanel cannot create " + packageName + "/" + componentName);
                return;
            }
            if (fitScreen)
                _ui.SetSize(GRoot.inst.width, GRoot.inst.height);
            GRoot.inst.AddChild(_ui);
        }

        void OnDestroy()
        {
            if (_ui != null)
                _ui.Dispose();
            _ui = null;
        }
    }
}
