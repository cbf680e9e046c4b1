/// <summary>
/// Debug log of the app's own messages, written to the engine log.
/// </summary>
public static class PTDebug
{
    public static void Log(object message)
    {
        UnityEngine.Debug.Log(message);
    }
}
