// Stand-in for tolua's LuaInterface.LuaState: a Lua VM without a parser (the project ships no Lua
// source). Each state owns a value stack that the generated *Wrap.cs functions read and push through
// LuaDLL/ToLua, a global table tree that RegFunction/RegVar fill while LuaBinder runs, C#-backed
// functions called through that stack, and Lua's file/module lookup over search paths.
// Values on the stack: null = nil, bool, double (every number), string, LuaTable, LuaFunction, and
// any other C# object as userdata.
using System;
using System.Collections.Generic;
using System.IO;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static int lastId;

        public IntPtr L { get; private set; }
        internal readonly List<object> stack = new List<object>();
        internal int frameBase;                       // absolute slot of argument 1 of the running function
        readonly LuaTable globals, loaded;
        readonly Stack<LuaTable> regs = new Stack<LuaTable>();
        readonly Dictionary<Type, LuaTable> classes = new Dictionary<Type, LuaTable>();
        readonly List<string> searchPaths = new List<string>();
        readonly List<LuaBaseRef> delayed = new List<LuaBaseRef>();

        public LuaState()
        {
            L = new IntPtr(++lastId);
            states[L] = this;
            globals = new LuaTable(this);
            loaded = new LuaTable(this);
            globals.RawSet("_G", globals);
            LuaTable package = new LuaTable(this);
            package.RawSet("loaded", loaded);
            globals.RawSet("package", package);
        }

        public static LuaState Get(IntPtr L)
        {
            LuaState s;
            states.TryGetValue(L, out s);
            return s;
        }

        /// <summary>
        /// Start does nothing in this stub, whereas tolua's Start loads its base Lua libraries.
        /// </summary>
        public void Start() { }
        public void DelayDispose(LuaBaseRef r) { if (r != null) delayed.Add(r); }
        public void Collect()
        {
            foreach (LuaBaseRef r in delayed) r.Dispose();
            delayed.Clear();
        }
        public void Dispose()
        {
            Collect();
            stack.Clear();
            states.Remove(L);
        }

        public LuaTable NewTable() { return new LuaTable(this); }

        // ---- registration (LuaBinder and the Wraps' Register) ----
        LuaTable Current { get { return regs.Count > 0 ? regs.Peek() : globals; } }
        LuaTable SubTable(LuaTable t, string name)
        {
            LuaTable s = t.RawGet(name) as LuaTable;
            if (s == null) t.RawSet(name, s = new LuaTable(this));
            return s;
        }
        public void BeginModule(string name) { regs.Push(name == null ? globals : SubTable(Current, name)); }
        public void EndModule() { regs.Pop(); }
        public void BeginClass(Type t, Type baseType, string name = null)
        {
            LuaTable c = SubTable(Current, name ?? t.Name);
            c.type = t;
            c.baseType = baseType;
            classes[t] = c;
            regs.Push(c);
        }
        public void EndClass() { regs.Pop(); }
        public void BeginEnum(Type t) { BeginClass(t, null); }
        public void EndEnum() { regs.Pop(); }
        public void BeginStaticLibs(string name) { regs.Push(SubTable(Current, name)); }
        public void EndStaticLibs() { regs.Pop(); }
        public void RegFunction(string name, LuaCSFunction f) { Current.RawSet(name, new LuaFunction(this, f)); }
        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            if (get != null) SubTable(Current, ".get").RawSet(name, new LuaFunction(this, get));
            if (set != null) SubTable(Current, ".set").RawSet(name, new LuaFunction(this, set));
        }

        // ---- globals by dotted path ("EasyTouch.GetTouchCount", "Mirenor.TalnoDex.EventCenter.New") ----
        public object this[string path]
        {
            get
            {
                object v = globals;
                foreach (string k in path.Split('.'))
                {
                    if (v == null) return null;
                    v = Index(v, k);
                }
                return v;
            }
            set
            {
                int i = path.LastIndexOf('.');
                object t = i < 0 ? globals : this[path.Substring(0, i)];
                if (t == null) throw new LuaException("attempt to index a nil value (" + path.Substring(0, i) + ")");
                NewIndex(t, path.Substring(i + 1), value);
            }
        }
        public LuaFunction GetFunction(string name) { return this[name] as LuaFunction; }
        public LuaTable GetTable(string name) { return this[name] as LuaTable; }

        // ---- chunks and modules ----
        public void AddSearchPath(string fullPath)
        {
            fullPath = fullPath.Replace('\\', '/').TrimEnd('/');
            if (!searchPaths.Contains(fullPath)) searchPaths.Add(fullPath);
        }
        public void ClearSearchPath() { searchPaths.Clear(); }
        public string FindFile(string fileName)
        {
            if (!fileName.EndsWith(".lua")) fileName += ".lua";
            if (Path.IsPathRooted(fileName)) return File.Exists(fileName) ? fileName : null;
            foreach (string p in searchPaths)
                if (File.Exists(p + "/" + fileName)) return p + "/" + fileName;
            return null;
        }

        public object[] DoFile(string fileName)
        {
            string path = FindFile(fileName);
            if (path == null) throw new LuaException(string.Format("cannot open {0}: No such file or directory", fileName));
            // Any file with a line that is neither blank nor begins with "--" throws here, where
            // tolua would compile and run it in the native Lua VM. So a "--[[ ... ]]" block
            // comment whose inner lines lack "--" also throws here, though Lua treats the whole
            // block as a comment.
            return RunSource(File.ReadAllText(path), "@" + fileName);
        }
        object[] RunSource(string source, string chunkName)
        {
            // Comments and blank lines only: an empty chunk returns nothing, as in Lua.
            foreach (string line in source.Split('\n'))
                if (line.Trim().Length > 0 && !line.Trim().StartsWith("--"))
                    throw new LuaException(chunkName + ": Lua source cannot run in this VM (no parser)");
            return new object[0];
        }
        public object Require(string name)
        {
            object v = loaded.RawGet(name);
            if (v != null) return v;
            // Only .lua files under the search paths are tried here, so the not-found message
            // lists just those paths. Lua's require also tries package.preload and the C loaders,
            // and its message lists those too.
            string path = FindFile(name.Replace('.', '/'));
            if (path == null)
            {
                string msg = string.Format("module '{0}' not found:", name);
                foreach (string p in searchPaths) msg += "\n\tno file '" + p + "/" + name.Replace('.', '/') + ".lua'";
                throw new LuaException(msg);
            }
            object[] r = RunSource(File.ReadAllText(path), "@" + path);
            v = r.Length > 0 && r[0] != null ? r[0] : true;
            loaded.RawSet(name, v);
            return v;
        }

        // ---- stack ----
        internal int Top { get { return stack.Count - frameBase; } }
        internal int Abs(int idx) { return idx > 0 ? frameBase + idx - 1 : stack.Count + idx; }
        internal object At(int idx)
        {
            int a = Abs(idx);
            return a >= frameBase && a < stack.Count ? stack[a] : null;
        }
        internal bool IsNone(int idx) { int a = Abs(idx); return a < frameBase || a >= stack.Count; }
        internal void Push(object o) { stack.Add(Normalize(o)); }

        internal object Normalize(object o)
        {
            if (o == null || o is string || o is bool || o is double || o is LuaBaseRef) return o;
            if (o is UnityEngine.Object && (UnityEngine.Object)o == null) return null;
            if (o is LuaCSFunction) return new LuaFunction(this, (LuaCSFunction)o);
            if (o is Enum || o is IntPtr || o is char) return o;
            if (o.GetType().IsPrimitive || o is decimal) return Convert.ToDouble(o);
            return o;
        }

        internal static string TypeName(object v)
        {
            if (v == null) return "nil";
            if (v is bool) return "boolean";
            if (v is double) return "number";
            if (v is string) return "string";
            if (v is LuaTable) return "table";
            if (v is LuaFunction) return "function";
            return "userdata";
        }

        // Calls the function at absolute slot pos with the values above it as arguments; leaves
        // its results from pos on. On error the slots from pos on are dropped and LuaException flies.
        internal int CallAt(int pos)
        {
            LuaFunction f = stack[pos] as LuaFunction;
            int oldBase = frameBase;
            try
            {
                if (f == null) throw new LuaException("attempt to call a " + TypeName(stack[pos]) + " value");
                frameBase = pos + 1;
                int n = f.cs(L);
                List<object> res = stack.GetRange(stack.Count - n, n);
                stack.RemoveRange(pos, stack.Count - pos);
                stack.AddRange(res);
                return n;
            }
            catch (Exception e)
            {
                if (pos < stack.Count) stack.RemoveRange(pos, stack.Count - pos);
                if (e is LuaException) throw;
                throw new LuaException(e.Message, e);
            }
            finally
            {
                frameBase = oldBase;
            }
        }

        internal object[] Invoke(LuaFunction f, object[] args)
        {
            int pos = stack.Count;
            stack.Add(f);
            foreach (object a in args) Push(a);
            int n = CallAt(pos);
            object[] r = stack.GetRange(pos, n).ToArray();
            stack.RemoveRange(pos, n);
            return r;
        }

        // ---- t[k] and t[k] = v with tolua's class semantics: class tables and userdata look through
        // their registered class, its ".get"/".set" accessors and then the base classes ----
        LuaTable ClassOf(object o)
        {
            LuaTable c;
            for (Type t = o.GetType(); t != null; t = t.BaseType)
                if (classes.TryGetValue(t, out c)) return c;
            return null;
        }
        LuaTable BaseOf(LuaTable c)
        {
            LuaTable b;
            for (Type t = c.baseType; t != null; t = t.BaseType)
                if (classes.TryGetValue(t, out b)) return b;
            return null;
        }
        static LuaFunction Accessor(LuaTable c, string kind, object key)
        {
            LuaTable acc = c.RawGet(kind) as LuaTable;
            return acc == null ? null : acc.RawGet(key) as LuaFunction;
        }

        public object Index(object target, object key)
        {
            LuaTable t = target as LuaTable;
            if (t != null)
            {
                object v = t.RawGet(key);
                if (v != null || (t.type == null && t.Parent == null)) return v;
                if (t.type == null) return Index(t.Parent, key);
            }
            else if (target == null || target is string || target is double || target is bool || target is LuaFunction)
            {
                // Strings throw here as well, whereas in Lua strings index the string library
                // through their metatable, so ("abc").len is a function there.
                throw new LuaException("attempt to index a " + TypeName(target) + " value");
            }
            for (LuaTable c = t ?? ClassOf(target); c != null; c = BaseOf(c))
            {
                object v = c == t ? null : c.RawGet(key);
                if (v != null && !(key is string && ((string)key).StartsWith("."))) return v;
                LuaFunction g = Accessor(c, ".get", key);
                if (g != null) return Invoke(g, new object[] { target })[0];
            }
            return null;
        }

        public void NewIndex(object target, object key, object value)
        {
            LuaTable t = target as LuaTable;
            for (LuaTable c = t != null ? (t.type != null ? t : null) : ClassOf(target); c != null; c = BaseOf(c))
            {
                LuaFunction s = Accessor(c, ".set", key);
                if (s != null)
                {
                    Invoke(s, new object[] { target, value });
                    return;
                }
            }
            if (t == null) throw new LuaException(string.Format("field or property {0} does not exist", key));
            t.RawSet(key, value);
        }
    }
}
