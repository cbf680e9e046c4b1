/*
 * Kinds of downloadable content, with explicit values from zero.
 */
namespace Mirenor.TalnoDex
{
    public enum DownloadType
    {
        Book = 0,
        Page = 1,
        Role = 2,
    }
}
