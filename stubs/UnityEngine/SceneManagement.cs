// Stand-in for the Unity engine: UnityEngine.SceneManagement. Scenes are registered by the host
// (SceneManager.RegisterScene(name, build), in build order). A load takes effect at the start of the
// next frame, as in Unity: every root object not kept by DontDestroyOnLoad is destroyed, then the
// scene's build action runs and sceneLoaded is raised.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal int m_Handle;
        internal int m_Index;
        public int buildIndex { get { return m_Index; } }
        public bool IsValid() { return m_Handle != 0; }
        public static bool operator ==(Scene a, Scene b) { return a.m_Handle == b.m_Handle; }
        public static bool operator !=(Scene a, Scene b) { return a.m_Handle != b.m_Handle; }
        public override bool Equals(object o) { return o is Scene && (Scene)o == this; }
        public override int GetHashCode() { return m_Handle; }
    }

    public static class SceneManager
    {
        static readonly List<KeyValuePair<string, Action>> s_Scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<Scene> s_Loaded = new List<Scene>();
        class Pending { public int Index; public LoadSceneMode Mode; public AsyncOperation Op; }
        static readonly List<Pending> s_Pending = new List<Pending>();
        static Scene s_Active;
        static int s_NextHandle = 1;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        /// <summary>Stand-in API: adds a scene to the build list; build creates its objects.</summary>
        public static void RegisterScene(string name, Action build) { s_Scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        static int IndexOf(string name)
        {
            int i = s_Scenes.FindIndex(s => s.Key == name || name != null && name.EndsWith("/" + s.Key + ".unity"));
            if (i < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            return i;
        }

        public static void LoadScene(string sceneName) { LoadScene(IndexOf(sceneName), LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { Queue(sceneBuildIndex, mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Queue(IndexOf(sceneName), LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Queue(IndexOf(sceneName), mode); }

        static AsyncOperation Queue(int index, LoadSceneMode mode)
        {
            if (index < 0 || index >= s_Scenes.Count)
            {
                // A negative index returns null with no message here, though a name that IndexOf
                // could not find was already logged there. Unity logs an error for any build index
                // outside the list.
                if (index >= s_Scenes.Count) Debug.LogError("Scene with build index " + index + " couldn't be loaded: not in the build settings.");
                return null;
            }
            var op = new AsyncOperation();
            s_Pending.Add(new Pending { Index = index, Mode = mode, Op = op });
            return op;
        }

        /// <summary>Called by EngineHost.Frame before Start/Update.</summary>
        internal static void ProcessPending()
        {
            foreach (var p in s_Pending.ToArray())
            {
                // A load whose allowSceneActivation is off is skipped here, and later loads in the
                // list still go ahead. In Unity, such an operation holds back every load queued
                // after it until activation is allowed.
                if (!p.Op.allowSceneActivation) continue;
                s_Pending.Remove(p);
                Load(p.Index, p.Mode);
                p.Op.Complete();
            }
        }

        static void Load(int index, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var go in GameObject.s_All.ToArray())
                    if (!go.m_Destroyed && go.transform.parent == null && !go.m_DontDestroy) Object.DestroyNow(go);
                foreach (var s in s_Loaded.ToArray()) if (sceneUnloaded != null) sceneUnloaded(s);
                s_Loaded.Clear();
            }
            var scene = new Scene { m_Handle = s_NextHandle++, m_Index = index };
            s_Loaded.Add(scene);
            var old = s_Active;
            if (mode == LoadSceneMode.Single || !s_Active.IsValid()) s_Active = scene;
            if (s_Active != old && activeSceneChanged != null) activeSceneChanged(old, s_Active);
            if (s_Scenes[index].Value != null) s_Scenes[index].Value();
            if (sceneLoaded != null) sceneLoaded(scene, mode);
        }

        internal static void ResetScenes()
        {
            s_Scenes.Clear(); s_Loaded.Clear(); s_Pending.Clear();
            s_Active = new Scene();
            sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null;
        }
    }
}
