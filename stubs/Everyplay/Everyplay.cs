// Stand-in for the Everyplay SDK (screen recording): no recorder on this host, so recording is
// reported unsupported; Start/Stop still raise their events so callers see the sequence.
using UnityEngine;

public static class Everyplay
{
    public delegate void ReadyForRecordingDelegate(bool enabled);
    public delegate void RecordingStartedDelegate();
    public delegate void RecordingStoppedDelegate();

    public static event ReadyForRecordingDelegate ReadyForRecording;
    public static event RecordingStartedDelegate RecordingStarted;
    public static event RecordingStoppedDelegate RecordingStopped;

    static bool recording;

    static Everyplay()
    {
        EngineHost.Resetting += () => recording = false;
    }

    public static bool IsRecordingSupported()
    {
        return false;
    }

    public static void StartRecording()
    {
        if (recording)
            return;
        recording = true;
        if (RecordingStarted != null)
            RecordingStarted();
    }

    public static void StopRecording()
    {
        if (!recording)
            return;
        recording = false;
        if (RecordingStopped != null)
            RecordingStopped();
    }

    public static void PauseRecording()
    {
    }

    public static void ResumeRecording()
    {
    }
}

// The camera component that keeps the HUD out of recordings; ready once it has started.
public class EveryplayHudCamera : MonoBehaviour
{
    public bool IsFinishInit { get; private set; }

    void Start()
    {
        IsFinishInit = true;
    }
}
