/*
 * Empty class whose only shown use is as a dictionary key type.
 */
namespace Mirenor.TalnoDex.IAP
{
    public class MsgResponseId
    {
    }
}
