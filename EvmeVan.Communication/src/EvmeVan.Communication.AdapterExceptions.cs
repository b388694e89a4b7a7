/*
 * Exception types for communication failures. NoConnectionException derives from
 * CommunicationException, so a catch for CommunicationException also catches lost-connection
 * cases. Each type offers the usual constructor set, including the protected constructor that a
 * [Serializable] exception needs in order to be rebuilt from SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

namespace EvmeVan.Communication
{
    [Serializable]
    public class CommunicationException : Exception
    {
        public CommunicationException() {}

        public CommunicationException(string message) : base(message) {}

        public CommunicationException(string message, Exception innerException) : base(message, innerException) {}

        protected CommunicationException(SerializationInfo info, StreamingContext context) : base(info,context) {}
    }

    [Serializable]
    public class NoConnectionException:CommunicationException
    {
        public NoConnectionException()
        {}

        public NoConnectionException(String message)
            : base(message)
        {}

        public NoConnectionException(String message, Exception innerException)
            : base(message, innerException)
        {}

        protected NoConnectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {}
    }
}
