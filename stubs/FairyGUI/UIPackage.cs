// Stand-in for FairyGUI (Unity UI library): UIPackage and PackageItem. A package is a plain JSON
// description (no art) that names the components the app opens and, in each, the children,
// controllers and transitions the app looks up; objects are built from it.
//
// Description format (002_Mirenor/Resources/UI/<Package>.json, loaded with Resources.Load):
// {
//   "name": "TalnoDex",
//   "images": ["logo"],                       optional image items, ui://TalnoDex/logo
//   "components": {
//     "<ResName>": {
//       "kind": "component|button|label|progress",             default component
//       "width": 1080, "height": 1920,                         default 1080x1920
//       "scroll": "horizontal|vertical|both",                  gives it a ScrollPane
//       "controllers": [ { "name": "c1", "pages": ["a", "b"], "selected": 0 } ],
//       "transitions": ["t0", "t1"],
//       "children": [ <child>, ... ]
//     }
//   }
// }
// <child>: { "name": "...", "kind": "<kind>", ...optional fields... }
//   kind: component, button, label, progress (component kinds), list, text, richtext, input,
//         loader, image, graph, group. Default: component when "url" or
//         "children" is given, else graph.
//   "url":  for component kinds, the component to build ("Res" in this package or
//           "ui://Pkg/Res"); for a loader, its url as given; for an image, the image item.
//   "children" / "controllers" / "transitions" / "scroll": an inline component (added to the
//           one built from "url", if both).
//   "text" or "title" (text, richtext, input; title of a label or button), "icon", "prompt", "password",
//   "maxLength", "visible", "enabled", "touchable" (booleans, default true), "x", "y",
//   "width", "height" (default 100 or the component's own), "relation": "size|width|height"
//   (follows the parent's size), "gear": "ctrl:0,2" (shown only on those pages of the parent's
//   controller ctrl), button "mode": "check|radio" and "selected", progress "value"
//   and "max", list "defaultItem", "layout": "column|row|flow_h|flow_v|page", "columnGap",
//   "lineGap", "columnCount", "lineCount", "items" (initial item count), "selectionMode":
//   "single|multiple|none".
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace FairyGUI
{
    public class PackageItem
    {
        public UIPackage owner;
        public string name;
        public bool isComponent;
        internal JsonElement desc;
        public NTexture texture;
    }

    public class UIPackage
    {
        static readonly Dictionary<string, UIPackage> _packages = new Dictionary<string, UIPackage>();
        readonly Dictionary<string, PackageItem> _items = new Dictionary<string, PackageItem>();
        JsonDocument _doc;

        public string name { get; private set; }

        /// <summary>Loads the description at the Resources path (once per package name).</summary>
        public static UIPackage AddPackage(string descFilePath)
        {
            // Loads a JSON TextAsset at exactly this path and parses it before looking for a
            // package of the same name. FairyGUI instead loads the binary description at the path
            // with "_fui" added, and its art with it.
            TextAsset asset = Resources.Load(descFilePath) as TextAsset;
            if (asset == null)
                throw new Exception("FairyGUI: Cannot load ui package in '" + descFilePath + "'");
            UIPackage pkg = FromJson(asset.text, descFilePath);
            UIPackage existing;
            if (_packages.TryGetValue(pkg.name, out existing))
                return existing;
            _packages[pkg.name] = pkg;
            return pkg;
        }

        static UIPackage FromJson(string json, string path)
        {
            UIPackage pkg = new UIPackage();
            pkg._doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
            JsonElement root = pkg._doc.RootElement;
            pkg.name = root.GetProperty("name").GetString();
            JsonElement e;
            if (root.TryGetProperty("images", out e))
                foreach (JsonElement img in e.EnumerateArray())
                    pkg._items[img.GetString()] = new PackageItem { owner = pkg, name = img.GetString(), texture = new NTexture((Texture)null) };
            if (root.TryGetProperty("components", out e))
                foreach (JsonProperty p in e.EnumerateObject())
                    pkg._items[p.Name] = new PackageItem { owner = pkg, name = p.Name, isComponent = true, desc = p.Value };
            return pkg;
        }

        public static void RemovePackage(string packageIdOrName)
        {
            // Only names are keys here and an unknown name is skipped without error, unlike
            // FairyGUI, which also accepts the package id, unloads the package's assets and throws
            // on a name or id it does not know.
            _packages.Remove(packageIdOrName);
        }

        /// <summary>
        /// Only forgets the packages, with none of the asset unloading that FairyGUI does for each.
        /// </summary>
        public static void RemoveAllPackages() { _packages.Clear(); }

        public static UIPackage GetByName(string name)
        {
            UIPackage pkg;
            return name != null && _packages.TryGetValue(name, out pkg) ? pkg : null;
        }

        public static List<UIPackage> GetPackages() { return new List<UIPackage>(_packages.Values); }

        public static GObject CreateObject(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            if (pkg == null)
            {
                Debug.LogError("FairyGUI: package not loaded: " + pkgName);
                return null;
            }
            return pkg.CreateObject(resName);
        }

        public static GObject CreateObjectFromURL(string url)
        {
            PackageItem pi = GetItemByURL(url);
            return pi == null ? null : pi.owner.Build(pi);
        }

        public static string GetItemURL(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            if (pkg == null || !pkg._items.ContainsKey(resName))
                return null;
            return "ui://" + pkgName + "/" + resName;
        }

        /// <summary>"ui://Pkg/Res" of a loaded package, else null.</summary>
        public static PackageItem GetItemByURL(string url)
        {
            if (url == null || !url.StartsWith("ui://"))
                return null;
            string rest = url.Substring(5);
            int slash = rest.IndexOf('/');
            if (slash < 0)
                return null;
            UIPackage pkg = GetByName(rest.Substring(0, slash));
            return pkg == null ? null : pkg.GetItemByName(rest.Substring(slash + 1));
        }

        public PackageItem GetItemByName(string itemName)
        {
            PackageItem pi;
            return itemName != null && _items.TryGetValue(itemName, out pi) ? pi : null;
        }

        public GObject CreateObject(string resName)
        {
            PackageItem pi = GetItemByName(resName);
            if (pi == null)
            {
                Debug.LogError("FairyGUI: resource not found - " + resName + " in " + name);
                return null;
            }
            return Build(pi);
        }

        // ---- building ----

        internal GObject Build(PackageItem pi)
        {
            GObject obj;
            if (!pi.isComponent)
            {
                GImage img = new GImage();
                img.texture = pi.texture;
                obj = img;
            }
            else
            {
                obj = NewObject(Str(pi.desc, "kind") ?? "component");
                obj.SetSize(Num(pi.desc, "width", 1080), Num(pi.desc, "height", 1920));
                if (obj is GComponent)
                    ApplyComponent((GComponent)obj, pi.desc);
            }
            obj.name = pi.name;
            obj.packageItem = pi;
            return obj;
        }

        static GObject NewObject(string kind)
        {
            switch (kind)
            {
                case "button": return new GButton();
                case "label": return new GLabel();
                case "progress": return new GProgressBar();
                case "list": return new GList();
                case "text": return new GTextField();
                case "richtext": return new GRichTextField();
                case "input": return new GTextInput();
                case "loader": return UIObjectFactory.NewLoader();
                case "image": return new GImage();
                case "group": return new GGroup();
                case "graph": return new GGraph();
                default: return new GComponent();
            }
        }

        static bool IsComponentKind(string kind)
        {
            return kind == "component" || kind == "button" || kind == "label" || kind == "progress";
        }

        string ResolveURL(string url)
        {
            return url.StartsWith("ui://") ? url : "ui://" + name + "/" + url;
        }

        void ApplyComponent(GComponent com, JsonElement d)
        {
            JsonElement e;
            if (d.TryGetProperty("controllers", out e))
            {
                foreach (JsonElement cd in e.EnumerateArray())
                {
                    Controller c = new Controller();
                    c.name = Str(cd, "name");
                    JsonElement pages;
                    if (cd.TryGetProperty("pages", out pages))
                        foreach (JsonElement p in pages.EnumerateArray())
                            c.AddPage(p.GetString());
                    c.SetSelectedIndex(c.pageCount == 0 ? -1 : (int)Num(cd, "selected", 0));
                    com.AddController(c);
                }
            }
            if (d.TryGetProperty("transitions", out e))
                foreach (JsonElement td in e.EnumerateArray())
                    com._transitions.Add(new Transition(com) { name = td.GetString() });
            string scroll = Str(d, "scroll");
            if (scroll != null)
                com.SetupScroll(scroll != "vertical", scroll != "horizontal");
            if (d.TryGetProperty("children", out e))
            {
                foreach (JsonElement cd in e.EnumerateArray())
                {
                    GObject child = BuildChild(cd);
                    if (child == null)
                        continue;
                    com.AddChild(child);
                    switch (Str(cd, "relation"))
                    {
                        case "size": child.AddRelation(com, RelationType.Size); break;
                        case "width": child.AddRelation(com, RelationType.Width); break;
                        case "height": child.AddRelation(com, RelationType.Height); break;
                    }
                    int count = (int)Num(cd, "items", -1);
                    if (count >= 0 && child is GList)
                        ((GList)child).numItems = count;
                }
            }
        }

        GObject BuildChild(JsonElement cd)
        {
            string url = Str(cd, "url");
            JsonElement e;
            string kind = Str(cd, "kind") ?? (url != null || cd.TryGetProperty("children", out e) ? "component" : "graph");
            GObject o = null;
            if (url != null && IsComponentKind(kind))
            {
                o = CreateObjectFromURL(ResolveURL(url));
                if (o == null)
                    Debug.LogWarning("FairyGUI: " + name + ": child url not found: " + url);
            }
            if (o == null)
                o = NewObject(kind);
            if (o is GComponent && !(o is GList))
                ApplyComponent((GComponent)o, cd);

            o.name = Str(cd, "name") ?? string.Empty;
            float w = Num(cd, "width", url != null && IsComponentKind(kind) ? o.width : 100);
            float h = Num(cd, "height", url != null && IsComponentKind(kind) ? o.height : 100);
            o.SetSize(w, h);
            o.SetXY(Num(cd, "x", 0), Num(cd, "y", 0));
            o.visible = Bool(cd, "visible", true);
            o.enabled = Bool(cd, "enabled", true);
            o.touchable = Bool(cd, "touchable", true);
            string gear = Str(cd, "gear");
            if (gear != null && gear.IndexOf(':') > 0)
            {
                o._gearController = gear.Substring(0, gear.IndexOf(':'));
                o._gearPages = Array.ConvertAll(gear.Substring(gear.IndexOf(':') + 1).Split(','), s => int.Parse(s.Trim()));
            }
            string text = Str(cd, "text") ?? Str(cd, "title");
            if (text != null)
                o.text = text;
            string icon = Str(cd, "icon");
            if (icon != null)
                o.icon = icon;

            GButton button = o as GButton;
            if (button != null)
            {
                string mode = Str(cd, "mode");
                if (mode == "check") button.mode = ButtonMode.Check;
                else if (mode == "radio") button.mode = ButtonMode.Radio;
                button.selected = Bool(cd, "selected", false);
            }
            GTextInput input = o as GTextInput;
            if (input != null)
            {
                input.promptText = Str(cd, "prompt");
                input.displayAsPassword = Bool(cd, "password", false);
                input.maxLength = (int)Num(cd, "maxLength", 0);
            }
            GLoader loader = o as GLoader;
            if (loader != null && url != null)
                loader.url = url;
            GImage image = o as GImage;
            if (image != null && url != null)
            {
                PackageItem pi = GetItemByURL(ResolveURL(url));
                if (pi != null)
                    image.texture = pi.texture;
            }
            GProgressBar progress = o as GProgressBar;
            if (progress != null)
            {
                progress.max = Num(cd, "max", 100);
                progress.value = Num(cd, "value", 0);
            }
            GList list = o as GList;
            if (list != null)
            {
                string item = Str(cd, "defaultItem");
                list.defaultItem = item == null ? null : ResolveURL(item);
                switch (Str(cd, "layout"))
                {
                    case "row": list.layout = ListLayoutType.SingleRow; break;
                    case "flow_h": list.layout = ListLayoutType.FlowHorizontal; break;
                    case "flow_v": list.layout = ListLayoutType.FlowVertical; break;
                    case "page": list.layout = ListLayoutType.Pagination; break;
                    default: list.layout = ListLayoutType.SingleColumn; break;
                }
                list.columnGap = (int)Num(cd, "columnGap", 0);
                list.lineGap = (int)Num(cd, "lineGap", 0);
                list.columnCount = (int)Num(cd, "columnCount", 0);
                list.lineCount = (int)Num(cd, "lineCount", 0);
                switch (Str(cd, "selectionMode"))
                {
                    case "multiple": list.selectionMode = ListSelectionMode.Multiple; break;
                    case "none": list.selectionMode = ListSelectionMode.None; break;
                }
                bool horizontal = list.layout == ListLayoutType.SingleRow || list.layout == ListLayoutType.FlowVertical || list.layout == ListLayoutType.Pagination;
                string scroll = Str(cd, "scroll") ?? (horizontal ? "horizontal" : "vertical");
                list.SetupScroll(scroll != "vertical", scroll != "horizontal");
            }
            return o;
        }

        static string Str(JsonElement d, string key)
        {
            JsonElement e;
            return d.ValueKind == JsonValueKind.Object && d.TryGetProperty(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : null;
        }

        static float Num(JsonElement d, string key, float def)
        {
            JsonElement e;
            return d.ValueKind == JsonValueKind.Object && d.TryGetProperty(key, out e) && e.ValueKind == JsonValueKind.Number ? (float)e.GetDouble() : def;
        }

        static bool Bool(JsonElement d, string key, bool def)
        {
            JsonElement e;
            if (d.ValueKind != JsonValueKind.Object || !d.TryGetProperty(key, out e))
                return def;
            return e.ValueKind == JsonValueKind.True ? true : e.ValueKind == JsonValueKind.False ? false : def;
        }
    }
}
