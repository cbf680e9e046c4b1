// Plays the Unity player's part: loads scene 0, runs the frames, and feeds the device's input from
// standard input, one line each (see README.md, "Start"). The log goes to standard output.
using System;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MirenorHost
{
    static class Program
    {
        // After each input line: at least MinFrames, then more until nothing is pending (coroutines,
        // timed invokes, web requests, scene loads) for QuietFrames in a row, at most MaxFrames.
        // A frame also waits (a frame's length at most) for web requests in flight.
        const int MinFrames = 10, QuietFrames = 5, MaxFrames = 300;

        static int Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            Scenes.Register();
            SceneManager.LoadScene(0);
            Settle(3 * MaxFrames);
            string line;
            while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                Console.WriteLine("> " + line);
                if (line == "quit")
                    break;
                try
                {
                    if (Do(line))
                        Settle(MaxFrames);
                }
                catch (Exception e)
                {
                    Console.WriteLine("[host] " + line + ": " + e);
                }
            }
            EngineHost.RaiseQuit();
            Console.WriteLine("[host] quit; exceptions logged: " + EngineHost.Exceptions.Count);
            return 0;
        }

        // One input line; false when it ran its own frames (or none are due).
        static bool Do(string line)
        {
            string[] p = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string arg = p.Length > 1 ? p[1] : "";
            switch (p[0])
            {
                case "click":
                    Report(GRoot.inst.Click(arg));
                    return true;
                case "type":
                    Report(GRoot.inst.Input(arg, p.Length > 2 ? p[2] : ""));
                    return true;
                case "tap":
                    Vector2 at = new Vector2(float.Parse(arg), float.Parse(p.Length > 2 ? p[2] : "0"));
                    EngineHost.SetTouches(new Touch { fingerId = 0, position = at, phase = TouchPhase.Began, tapCount = 1 });
                    EngineHost.SetMousePosition(at);
                    EngineHost.SetMouseButton(0, true);
                    EngineHost.Frame();
                    EngineHost.SetTouches();
                    EngineHost.SetMouseButton(0, false);
                    return true;
                case "key":
                    EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                    return true;
                case "track":
                case "lose":
                    if (!Vuforia.TrackerManager.Instance.SetTargetFound(arg, p[0] == "track"))
                        Console.WriteLine("[host] no change: target " + arg + " is not in an active data set of a running tracker, or already so");
                    return true;
                case "frames":
                    EngineHost.RunFrames(int.Parse(arg));
                    return false;
                case "tree":
                    Console.Write(GRoot.inst.DumpTree());
                    return false;
                default:
                    Console.WriteLine("[host] unknown line (click, type, tap, key, track, lose, frames, tree, quit)");
                    return false;
            }
        }

        static void Settle(int max)
        {
            EngineHost.RunFrames(MinFrames);
            int quiet = 0;
            for (int i = 0; i < max && quiet < QuietFrames; i++)
            {
                EngineHost.Frame();
                quiet = Pending() == 0 ? quiet + 1 : 0;
            }
        }

        // TODO(host): EngineHost.Pending once the engine stand-in offers it (requested).
        static int Pending()
        {
            System.Reflection.BindingFlags bf = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
            Func<string, object> f = n => typeof(EngineHost).GetField(n, bf).GetValue(null);
            int n0 = 0;
            foreach (object inv in (System.Collections.IList)f("s_Invokes"))
                if ((float)inv.GetType().GetField("Repeat").GetValue(inv) <= 0f) n0++;
            return n0 + ((System.Collections.IList)f("s_Coroutines")).Count + (int)f("s_InFlight");
        }

        static void Report(string refused)
        {
            if (refused != null)
                Console.WriteLine("[host] refused: " + refused);
        }
    }
}
