/*
 * Callback that receives the result of an AR scan as a scanned flag.
 */
namespace Mirenor.TalnoDex
{
    public interface IARScanListener
    {
        void OnARScanModel(bool scanned);
    }
}
