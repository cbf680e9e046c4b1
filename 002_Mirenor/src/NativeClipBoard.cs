/// <summary>
/// Device clipboard. There is no device here: the copied text is kept in Text.
/// </summary>
public static class NativeClipBoard
{
    public static string Text { get; private set; }

    public static void CopyToClipboard(string text)
    {
        Text = text;
    }
}
