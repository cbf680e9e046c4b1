/*
 * Page component kinds: AR page, capture page and AR camera variants, None first.
 */
namespace Mirenor.TalnoDex
{
    public enum PageComponentType
    {
        None,
        ARPage_Normal,
        ARPage_UV,
        ARPage_GetUV,
        CapturePage_Photo,
        CapturePage_UV,
        ARCameraPage_Client,
        ARCameraPage_Network
    }
}
