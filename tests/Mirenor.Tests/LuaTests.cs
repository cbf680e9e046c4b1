/*
 * Calls functions that the Lua bridge exposes, fetching each from the shared LuaState by its
 * dotted name and calling it as a script would. Each test reaches the VM through L, so all of them
 * share the one state that LuaMain holds. The page test first runs the setup steps that the page
 * manager needs. C# lambdas wrapped as LuaFunction record the calls that come back from Lua. The
 * component test builds a Lua class table in C#, lets EngineHost's frame loop drive it, and clears
 * the global it set.
 */
using System.Collections.Generic;
using DranoTec;
using LuaInterface;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.I18n;
using UnityEngine;
using Xunit;

namespace Mirenor.Tests
{
    /// <summary>
    /// The Lua bridge: the functions LuaBinder registered, called through the VM's stack
    /// as a script would, and a LuaComponent driven by the frame loop.
    /// </summary>
    public class LuaTests
    {
        /// <summary>
        /// Resolved on every access, so each test sees whatever state the LuaMain singleton
        /// currently holds.
        /// </summary>
        static LuaState L { get { return LuaMain.getInstance().luaState; } }

        [Fact]
        public void ShowPageFromLuaShowsTheNamedPage()
        {
            TestEnv.SyncBundles();
            // The listener is created only when absent, so several tests in one run don't stack
            // duplicates.
            if (AndroidBackKeyListener.Instance == null)
            {
                new GameObject("AOSBackKeyListener").AddComponent<AndroidBackKeyListener>();
            }
            RalviTor.Core.PTMonoSingleton<RalviTor.AssetBundles.PTResourceManager>.Instance.Initialize();
            FairyGUIConfig.Init();
            // The page manager is rebuilt when missing or when an earlier test disposed its root
            // view; otherwise the existing one is reused.
            if (PageMgr.Instance == null || PageMgr.Instance.rootView.isDisposed)
            {
                PageMgr.Initialize();
            }
            I18nMgr.Load();
            AboutPage page = PageMgr.Instance.CreatePage<AboutPage>(PageModule.TalnoDex, "AboutPage");
            // Both hiding calls put the page in a known hidden state, so visibility after the Lua
            // call can only come from ShowPage.
            page.Hide();
            page.root.visible = false;
            // The current page is saved so it can be restored at the end and later tests see the
            // page manager as it was.
            BasePage before = PageMgr.Instance.curPage;

            L.GetFunction("Mirenor.TalnoDex.PageLuaHelperFunc.ShowPage").Call("AboutPage");

            Assert.True(page.root.visible);
            // ShowPage must also make the page current, not just visible.
            Assert.Same(page, PageMgr.Instance.curPage);
            L.GetFunction("Mirenor.TalnoDex.PageLuaHelperFunc.HidePage").Call("AboutPage");
            Assert.False(page.root.visible);
            // Restores the saved current page, which ShowPage replaced.
            PageMgr.Instance.curPage = before;
        }

        [Fact]
        public void ALuaListenerAddedToAnEventCenterHearsItsDispatch()
        {
            // The Lua constructor returns a real C# EventCenter, so the listeners below are
            // registered on a C# object.
            object center = L.GetFunction("Mirenor.TalnoDex.EventCenter.New").Call()[0];
            Assert.IsType<EventCenter>(center);
            List<string> heard = new List<string>();
            LuaFunction low = new LuaFunction(L, a => { heard.Add("low:" + a[0]); return null; });
            LuaFunction high = new LuaFunction(L, a => { heard.Add("high:" + a[0]); return null; });
            LuaFunction add = L.GetFunction("Mirenor.TalnoDex.EventCenter.AddListener");
            // The low-priority listener is added first, so the ordered result below proves
            // dispatch sorts by priority, not by insertion.
            add.Call(center, 4242, low, L["Mirenor.TalnoDex.EPriority.Low"]);
            add.Call(center, 4242, high, L["Mirenor.TalnoDex.EPriority.High"]);

            L.GetFunction("Mirenor.TalnoDex.EventCenter.Dispatch").Call(center, 4242, "ping");
            // High runs before Low even though it was registered second.
            Assert.Equal(new[] { "high:ping", "low:ping" }, heard);

            L.GetFunction("Mirenor.TalnoDex.EventCenter.RemoveListener").Call(center, 4242, high);
            L.GetFunction("Mirenor.TalnoDex.EventCenter.Dispatch").Call(center, 4242, "again");
            Assert.Equal("low:again", heard[heard.Count - 1]);
            // Two entries from the first dispatch plus one from the second make 3, which proves
            // the removed listener was not called again.
            Assert.Equal(3, heard.Count);
        }

        [Fact]
        public void ALuaComponentGetsAwakeStartAndUpdateFromTheFrameLoop()
        {
            List<string> calls = new List<string>();
            GameObject go = new GameObject("LuaTestObject");
            LuaTable cls = L.NewTable();
            // Awake receives the instance table as its first argument, and the table's gameObject
            // field must be the very GameObject under test.
            cls["Awake"] = new LuaFunction(L, a => { calls.Add("Awake:" + (((LuaTable)a[0])["gameObject"] == (object)go)); return null; });
            cls["Start"] = new LuaFunction(L, a => { calls.Add("Start"); return null; });
            // The second argument to Update must be positive for both frames.
            cls["Update"] = new LuaFunction(L, a => { calls.Add("Update:" + ((double)a[1] > 0)); return null; });
            L["LuaTestsClass"] = cls;
            try
            {
                // The object is inactive while the component is added, so Unity delays Awake until
                // activation, after useLuaClassName has been set.
                go.SetActive(false);
                LuaComponent c = go.AddComponent<LuaComponent>();
                c.useLuaClassName = "LuaTestsClass";
                go.SetActive(true);
                // Activation alone runs Awake; Start and Update wait for the frame loop.
                Assert.Equal(new[] { "Awake:True" }, calls);

                EngineHost.RunFrames(2);
                // Two frames give one Start followed by one Update per frame.
                Assert.Equal(new[] { "Awake:True", "Start", "Update:True", "Update:True" }, calls);
            }
            finally
            {
                // Object.Destroy is deferred in Unity, so a frame is stepped after clearing the
                // global to let the destruction happen before the next test.
                Object.Destroy(go);
                L["LuaTestsClass"] = null;
                EngineHost.Frame();
            }
        }
    }
}
