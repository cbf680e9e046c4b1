/*
 * Gallery image orderings by time or thumbs-up count, plus NULL.
 */
namespace Mirenor.TalnoDex
{
    public enum GalleryImageSort
    {
        TIME_DESC,
        TIME_ASC,
        NULL,
        THUMBS_UP_DESC,
        THUMBS_UP_ASC
    }
}
