// Shim over the ZXing.Net package: its net builds have only BarcodeReaderGeneric, while the code
// names the non-generic BarcodeReader that decodes raw pixel buffers. All work is the package's.
namespace ZXing
{
    public class BarcodeReader : BarcodeReaderGeneric
    {
    }
}
