// Stand-in for Apache Thrift 0.9.3 (C# library): a transport over an in-memory byte buffer.
// Built from bytes it reads them from the start; writes append at the current position.
using System.IO;

namespace Thrift.Transport
{
    public class TMemoryBuffer : TTransport
    {
        private readonly MemoryStream byteStream;

        public TMemoryBuffer()
        {
            byteStream = new MemoryStream();
        }

        public TMemoryBuffer(byte[] buf)
        {
            byteStream = new MemoryStream();
            byteStream.Write(buf, 0, buf.Length);
            byteStream.Position = 0;
        }

        public override int Read(byte[] buf, int off, int len)
        {
            return byteStream.Read(buf, off, len);
        }

        public override void Write(byte[] buf, int off, int len)
        {
            byteStream.Write(buf, off, len);
        }
    }
}
