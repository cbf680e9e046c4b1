/*
 * Page show modes: Normal, FromRight or FromLeft; Normal is zero.
 */
namespace Mirenor.TalnoDex
{
    public enum PageShowType
    {
        Normal,
        FromRight,
        FromLeft
    }
}
