using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Mirenor.Tests.ByName", "Mirenor.Tests")]

namespace Mirenor.Tests
{
    /// <summary>
    /// The app's singletons and its event bus live for the whole run, as in the app, so the test
    /// classes run in one fixed order (by name) and each run sees the same history.
    /// </summary>
    public class ByName : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            return collections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
        }
    }

    /// <summary>
    /// One persistent data folder and one server stand-in for the whole run (the app's singletons
    /// keep the paths and addresses they read once), and the first-run copy of the shipped
    /// bundles, as HotUpdateHandler starts it.
    /// </summary>
    static class TestEnv
    {
        public static readonly string Persistent = Path.Combine(Path.GetTempPath(), "mirenor-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string Server;
        static Process server;

        static TestEnv()
        {
            Environment.SetEnvironmentVariable("MIRENOR_PERSISTENT", Persistent);
            Environment.SetEnvironmentVariable("MIRENOR_QUIET", "1");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string dll = Path.Combine(Application.dataPath, "../stubs/Server/bin/Debug/net10.0/MirenorServer.dll");
            server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { server.Kill(); } catch (Exception) { } };
            // The server names the address it took in its "listening on" line.
            string line;
            while ((line = server.StandardOutput.ReadLine()) != null && !line.Contains("listening on ")) { }
            new System.Threading.Thread(() => server.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
            Server = line.Substring(line.IndexOf("listening on ") + 13).Split(' ')[0].TrimEnd('/');
            Environment.SetEnvironmentVariable("MIRENOR_SERVER", Server);
        }

        public static void SyncBundles()
        {
            bool done = false;
            RalviTor.AssetBundles.PTResourceManager.Instance.SyncResToPersistentPath(() => done = true);
            Assert.True(EngineHost.RunUntil(() => done, 3000), "bundles not copied");
        }

        /// <summary>For the app's own WebClient transfers (HttpDataUpLoader), which the frame loop does not wait for.</summary>
        public static bool RunUntilInTime(Func<bool> cond, int seconds)
        {
            var clock = Stopwatch.StartNew();
            while (!cond() && clock.Elapsed.TotalSeconds < seconds)
            {
                EngineHost.Frame();
                System.Threading.Thread.Sleep(10);
            }
            return cond();
        }

        /// <summary>Posts to a test-only call of the server stand-in (nothing in the app makes them).</summary>
        public static string Post(string path, string form)
        {
            var client = new WebClient();
            client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            return client.UploadString(Server + path, form);
        }
    }
}
