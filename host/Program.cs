// Plays the Unity player's part: the console program. It starts the player and hands it standard
// input, one line each, until `quit` or the end of input; the log goes to standard output.
using System;
using UnityEngine;
using cn.sharesdk.unity3d;

namespace MirenorHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            // The share clients installed on the device (MIRENOR_SHARE_CLIENTS, e.g. "WeChat,QQ");
            // unset, none.
            foreach (string client in (Environment.GetEnvironmentVariable("MIRENOR_SHARE_CLIENTS") ?? "").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                ShareSDK.InstalledClients.Add((PlatformType)Enum.Parse(typeof(PlatformType), client, true));
            Player.Start();
            string line;
            while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "quit")
                    break;
                if (line.Length > 0 && !line.StartsWith("#"))
                    Player.Do(line);
            }
            EngineHost.RaiseQuit();
            Console.WriteLine("[host] quit; exceptions logged: " + EngineHost.Exceptions.Count);
            return 0;
        }
    }
}
