/*
 * Exception for transport failures that records a kind from ExceptionType next to an optional
 * message.
 */
using System;

namespace Thrift.Transport
{
    public class TTransportException : TException
    {
        public enum ExceptionType
        {
            Unknown,
            NotOpen,
            AlreadyOpen,
            TimedOut,
            EndOfFile
        }

        /// <summary>
        /// Constructors taking no type leave this at its default, Unknown, the first member with
        /// value 0.
        /// </summary>
        protected ExceptionType type;

        public TTransportException():base()
        {}

        public TTransportException(ExceptionType type)
            : base()
        {
            this.type = type;
        }

        public TTransportException(ExceptionType type, string message)
            : base(message)
        {
            this.type = type;
        }

        public TTransportException(string message)
            : base(message)
        {}

        public ExceptionType Type
        {
            get { return type; }
        }
    }
}
