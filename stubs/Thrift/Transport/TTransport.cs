// Stand-in for Apache Thrift 0.9.3 (C# library): the byte channel a protocol reads and writes.

namespace Thrift.Transport
{
    public abstract class TTransport
    {
        public abstract int Read(byte[] buf, int off, int len);

        /// <summary>
        /// Reads exactly len bytes, or throws EndOfFile when the transport runs dry first.
        /// </summary>
        public int ReadAll(byte[] buf, int off, int len)
        {
            int got = 0;
            while (got < len)
            {
                int ret = Read(buf, off + got, len - got);
                if (ret <= 0)
                {
                    throw new TTransportException(TTransportException.ExceptionType.EndOfFile,
                        "Cannot read, Remote side has closed");
                }
                got += ret;
            }
            return got;
        }

        public abstract void Write(byte[] buf, int off, int len);
    }
}
