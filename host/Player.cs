// Plays the Unity player's part: starts the build's first scene, runs the frames, and takes the
// device's input one line at a time (see README.md, "Start"). Program.cs feeds it standard input;
// tests call it in-process.
using System;
using System.IO;
using System.Text;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MirenorHost
{
    public static class Player
    {
        // After each input line: at least MinFrames, then more until nothing is pending (coroutines,
        // timed invokes, web requests) for QuietFrames in a row, at most MaxFrames. A frame also
        // waits (a frame's length at most) for web requests in flight.
        const int MinFrames = 10, QuietFrames = 5, MaxFrames = 300;

        /// <summary>Registers the scenes, loads scene 0 and runs frames until the start settles.</summary>
        public static void Start()
        {
            Scenes.Register();
            SceneManager.LoadScene(0);
            Settle(3 * MaxFrames);
        }

        /// <summary>Runs one input line and the frames after it; returns what was printed meanwhile
        /// (it is printed as well).</summary>
        public static string Do(string line)
        {
            TextWriter console = Console.Out;
            StringWriter captured = new StringWriter();
            Console.SetOut(new Tee(console, captured));
            try
            {
                Console.WriteLine("> " + line);
                if (Run(line.Trim()))
                    Settle(MaxFrames);
            }
            catch (Exception e)
            {
                Console.WriteLine("[host] " + line + ": " + e);
            }
            finally
            {
                Console.SetOut(console);
            }
            return captured.ToString();
        }

        // One input line; false when no frames are due after it (it ran its own, or none).
        static bool Run(string line)
        {
            string[] p = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string arg = p.Length > 1 ? p[1] : "";
            string rest = p.Length > 2 ? p[2] : "";
            switch (p.Length > 0 ? p[0] : "")
            {
                case "click":
                    return Report(GRoot.inst.Click(arg));
                case "type":
                    return Report(GRoot.inst.Input(arg, rest));
                case "tap":
                    Vector2 at = new Vector2(float.Parse(arg), float.Parse(rest));
                    EngineHost.SetTouches(new Touch { position = at });
                    EngineHost.SetMouseButton(0, true);
                    EngineHost.Frame();
                    EngineHost.SetTouches();
                    EngineHost.SetMouseButton(0, false);
                    return true;
                case "key":
                    // A shown web view has the focus: it takes Android's back key (4) itself.
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), arg, true);
                    if (key == KeyCode.Escape && ShownWebView() != null)
                        ShownWebView().ReceiveKeyCode(4);
                    else
                        EngineHost.PressKey(key);
                    // Under a second of frames (at most 2 * MinFrames), so that a second key line
                    // lands inside the app's one-second double-press window; what is still pending
                    // (a toast's timer) runs on in the next line's frames.
                    Settle(MinFrames);
                    return false;
                case "guitext":
                case "guibutton":
                    // IMGUI for the line's frames: the text typed into the shown TextField, or the
                    // label of the Button pressed.
                    if (p[0] == "guitext")
                        GUI.TypedText = line.Substring(7).Trim();
                    else
                        GUI.PressedButton = line.Substring(9).Trim();
                    Settle(MaxFrames);
                    GUI.TypedText = GUI.PressedButton = null;
                    return false;
                case "pause":
                case "resume":
                    // The app goes to the background (no frames run there) or comes back.
                    EngineHost.RaisePause(p[0] == "pause");
                    return p[0] == "resume";
                case "native":
                    // A message from the device's native side to the named object, as Android's
                    // UnitySendMessage delivers it. The pay SDKs' answers are not delivered: billing
                    // answers unpaid.
                    if (arg == "IAPUnityHelper")
                        return Report("the pay SDKs' answers are not delivered");
                    GameObject receiver = GameObject.Find(arg);
                    if (receiver == null)
                        return Report("no object " + arg);
                    string[] message = rest.Split(new[] { ' ' }, 2);
                    receiver.SendMessage(message[0], message.Length > 1 ? message[1] : "");
                    return true;
                case "qr":
                    // The camera sees a QR code holding the text for one second (the scanner reads a
                    // frame a second), then looks away.
                    ZXing.Common.BitMatrix bits = new ZXing.QrCode.QRCodeWriter().encode(line.Substring(2).Trim(), ZXing.BarcodeFormat.QR_CODE, 120, 120);
                    byte[] gray = new byte[bits.Width * bits.Height];
                    for (int i = 0; i < gray.Length; i++)
                        gray[i] = bits[i % bits.Width, i / bits.Width] ? (byte)0 : (byte)255;
                    Vuforia.CameraDevice.Instance.SetCameraFrame(gray, bits.Width, bits.Height);
                    EngineHost.RunFrames((int)(1f / EngineHost.DeltaTime) + 1);
                    Vuforia.CameraDevice.Instance.SetCameraFrame(null, 0, 0);
                    return true;
                case "page":
                    // The shown web page sends a message, e.g. uniwebview://action?msg_type=close
                    if (ShownWebView() == null)
                        return Report("no web view shown");
                    ShownWebView().ReceiveMessageFromPage(line.Substring(4).Trim());
                    return true;
                case "scroll":
                    // A finger drag that leaves the scroll pane of the object at the path at x (and y).
                    GComponent pane = GRoot.inst.FindByPath(arg) as GComponent;
                    if (pane == null || pane.scrollPane == null)
                        return Report(pane == null ? "not found" : "no scroll pane");
                    string[] xy = rest.Split(' ');
                    pane.scrollPane.SetPosX(float.Parse(xy[0]), true);
                    if (xy.Length > 1)
                        pane.scrollPane.SetPosY(float.Parse(xy[1]), true);
                    return true;
                case "track":
                case "lose":
                    if (!Vuforia.TrackerManager.Instance.SetTargetFound(arg, p[0] == "track"))
                        Console.WriteLine("[host] no change: target " + arg + " is not in an active data set of a running tracker, or is already so");
                    return true;
                case "frames":
                    EngineHost.RunFrames(int.Parse(arg));
                    return false;
                case "tree":
                    Console.Write(GRoot.inst.DumpTree());
                    return false;
                default:
                    Console.WriteLine("[host] unknown line (click, type, tap, key, guitext, guibutton, pause, resume, native, qr, page, scroll, track, lose, frames, tree, quit)");
                    return false;
            }
        }

        static bool Report(string refused)
        {
            if (refused != null)
                Console.WriteLine("[host] refused: " + refused);
            return refused == null;
        }

        static UniWebView ShownWebView()
        {
            foreach (UniWebView w in UnityEngine.Object.FindObjectsOfType<UniWebView>())
                if (w.IsShowing)
                    return w;
            return null;
        }

        static void Settle(int max)
        {
            EngineHost.RunFrames(MinFrames);
            for (int i = 0, quiet = 0; i < max && quiet < QuietFrames; i++)
            {
                EngineHost.Frame();
                quiet = EngineHost.Pending == 0 ? quiet + 1 : 0;
            }
        }

        // Writes to the console and to the capture of Do.
        class Tee : TextWriter
        {
            readonly TextWriter a, b;
            public Tee(TextWriter a, TextWriter b) { this.a = a; this.b = b; }
            public override Encoding Encoding { get { return a.Encoding; } }
            public override void Write(char value) { a.Write(value); b.Write(value); }
            public override void Write(string value) { a.Write(value); b.Write(value); }
            public override void WriteLine(string value) { a.WriteLine(value); b.WriteLine(value); }
        }
    }
}
