namespace Mirenor.TalnoDex.FairyGUIEx
{
    /// <summary>
    /// What the AR page's hint does: NO stops it, TAP shows the tap hint.
    /// </summary>
    public enum ToastTipsType
    {
        TOASTTIPS_NO = 0,
        TOASTTIPS_TAP = 1,
    }
}
