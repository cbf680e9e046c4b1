using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mirenor.Tests
{
    /// <summary>
    /// One persistent data folder for the whole run (the app's singletons keep paths they read
    /// once), and the first-run copy of the shipped bundles, as HotUpdateHandler starts it.
    /// </summary>
    static class TestEnv
    {
        public static readonly string Persistent = Path.Combine(Path.GetTempPath(), "mirenor-tests-" + Guid.NewGuid().ToString("N"));

        static TestEnv()
        {
            Environment.SetEnvironmentVariable("MIRENOR_PERSISTENT", Persistent);
            Environment.SetEnvironmentVariable("MIRENOR_QUIET", "1");
        }

        public static void SyncBundles()
        {
            bool done = false;
            RalviTor.AssetBundles.PTResourceManager.Instance.SyncResToPersistentPath(() => done = true);
            Assert.True(EngineHost.RunUntil(() => done, 3000), "bundles not copied");
        }
    }
}
