/*
 * Checks two core services against the shipped bundle data. HssdManager lookups find books and
 * roles by id, and unknown ids give null or -1. ZipManager runs a chain of steps: it reads the
 * resource config, takes one zip entry's MD5, unzips the file and records the result. The three
 * zip steps are coroutines or callbacks that must run in order, because the config XML feeds
 * GetMd5 and the MD5 then goes to UnzipFileToPath and into ziprecord.txt.
 */
using System.IO;
using System.Xml;
using Mirenor.TalnoDex;
using UnityEngine;
using Xunit;

namespace Mirenor.Tests
{
    public class CoreTests
    {
        [Fact]
        public void HssdManagerLoadsTheShippedBundleAndLooksUpBooksAndRoles()
        {
            // The shipped bundles are synced first so that Load reads them.
            TestEnv.SyncBundles();
            var hssd = Singleton<HssdManager>.Instance;
            hssd.Load();
            Assert.Equal("B4", hssd.getBookSDByBookId(4).BundleName);
            Assert.Null(hssd.getBookSDByBookId(5));
            Assert.Equal(2, hssd.getBookIdByRoleId(202));
            Assert.Equal(-1, hssd.getBookIdByRoleId(999));
            Assert.Equal("Role401", hssd.getRoleSDByRoleId(401).Prefab);
            Assert.Null(hssd.getRoleSDByRoleId(999));
        }

        [Fact]
        public void ZipManagerUnpacksALuaZipAndRecordsItsMd5()
        {
            TestEnv.SyncBundles();
            string dir = Application.streamingAssetsPath + "/AssetBundles/Android/";
            string zip = dir + "ToLua_Lua.zip";
            string target = Application.persistentDataPath + "/Lua";
            XmlDocument xml = null;
            string md5 = null;
            // Nullable, so the wait can tell a callback not yet fired from one that reported
            // false.
            bool? unzipped = null;
            var runner = SingletonComponent<CoroutineHelper>.Instance;
            runner.StartCoroutine(ZipManager.Instance.GetResConfigContentByWWW(dir, x => xml = x));
            // Each wait is bounded, so a callback that never fires fails the assertion instead of
            // hanging the test.
            Assert.True(EngineHost.RunUntil(() => xml != null, 300));
            runner.StartCoroutine(ZipManager.Instance.GetMd5(xml, "ToLua_Lua.zip", m => md5 = m));
            Assert.True(EngineHost.RunUntil(() => md5 != null, 300));
            ZipManager.Instance.UnzipFileToPath(zip, target, md5, ok => unzipped = ok);
            Assert.True(EngineHost.RunUntil(() => unzipped != null, 300));

            Assert.True(unzipped.Value);
            Assert.True(File.Exists(target + "/ToLua/README.txt"));
            // Each unzip is recorded as one comma-joined line: zip path, MD5 and target directory.
            Assert.Contains(zip + "," + md5 + "," + target, File.ReadAllText(Application.persistentDataPath + "/ziprecord.txt"));
            Assert.True(ZipManager.Instance.CheckMd5(xml, zip, "ToLua_Lua.zip"));
        }
    }
}
