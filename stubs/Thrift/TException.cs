// Stand-in for Apache Thrift 0.9.3 (C# library): base of every Thrift error.
using System;

namespace Thrift
{
    public class TException : Exception
    {
        public TException()
        {
        }

        public TException(string message)
            : base(message)
        {
        }
    }
}
