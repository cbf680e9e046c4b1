// Stand-in for Apache Thrift 0.9.3 (C# library): error raised by a protocol on bad input.
namespace Thrift.Protocol
{
    public class TProtocolException : TException
    {
        public const int INVALID_DATA = 1;
        public const int NEGATIVE_SIZE = 2;
        public const int DEPTH_LIMIT = 6;

        public TProtocolException(int type, string message)
            : base(message)
        {
        }
    }
}
