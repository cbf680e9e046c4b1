/*
 * Adds Read, so implementers both write and read through TProtocol.
 */
namespace Thrift.Protocol
{
    public interface TBase : TAbstractBase
    {
        void Read(TProtocol tProtocol);
    }
}
