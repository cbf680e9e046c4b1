/*
 * Thrift contract for structures that write themselves to a protocol.
 */
namespace Thrift.Protocol
{
    public interface TAbstractBase
    {
        void Write(TProtocol tProtocol);
    }
}
