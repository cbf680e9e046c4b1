/*
 * Processor contract taking input and output protocols and returning a bool.
 */
using Thrift.Protocol;

namespace Thrift
{
    public interface TProcessor
    {
        bool Process(TProtocol iprot, TProtocol oprot);
    }
}
