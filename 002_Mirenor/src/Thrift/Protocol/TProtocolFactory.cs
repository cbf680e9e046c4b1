/*
 * Factory that creates a TProtocol on top of a given transport.
 */
using Thrift.Transport;

namespace Thrift.Protocol
{
    public interface TProtocolFactory
    {
        TProtocol GetProtocol(TTransport trans);
    }
}
