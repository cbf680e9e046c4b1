/*
 * Starts the program from a reset engine and checks that it reaches MainPage with book1 to book4
 * and no new engine exceptions. It then deletes one unzipped Lua file and starts again, to show
 * that the second start does not unzip the Lua archives anew.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Mirenor.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheStartRunsFromTheSplashToMainPageWithTheShippedBooksAndDoesNotUnzipTwice()
        {
            string unzipped = TestEnv.Persistent + "/Lua/ToLua/README.txt";
            EngineHost.Reset();
            int exceptions = EngineHost.Exceptions.Count;
            MirenorHost.Player.Start();
            string tree = MirenorHost.Player.Do("tree");
            Assert.Contains("MainPage [GComponent]", tree);
            foreach (string book in new[] { "book1", "book2", "book3", "book4" })
                Assert.Contains(book + " [GComponent]", tree);
            Assert.Equal(exceptions, EngineHost.Exceptions.Count);

            // The Lua zips are recorded under their full path, so the next start finds them unchanged.
            Assert.True(File.Exists(unzipped));
            File.Delete(unzipped);
            EngineHost.Reset();
            MirenorHost.Player.Start();
            Assert.Contains("MainPage [GComponent]", MirenorHost.Player.Do("tree"));
            // Had the second start unzipped again, the deleted README would be back.
            Assert.False(File.Exists(unzipped));
        }
    }
}
