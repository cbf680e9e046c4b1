/*
 * Returns the given transport unchanged; subclasses override GetTransport to wrap it.
 */
namespace Thrift.Transport
{
    public class TTransportFactory
    {
        public TTransportFactory()
        {
        }

        public virtual TTransport GetTransport(TTransport trans)
        {
            return trans;
        }
    }
}
