namespace Mirenor.TalnoDex
{
    /// <summary>
    /// FairyGUI package names used when opening pages.
    /// </summary>
    public static class PageModule
    {
        public const string TalnoDex = "TalnoDex";
        public const string Common = "Common";
    }
}
