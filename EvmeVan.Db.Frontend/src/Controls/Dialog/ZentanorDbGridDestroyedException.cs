/*
 * Declares a serializable exception, with the standard constructors, that signals a grid that can
 * no longer be used.
 */
using System;
using System.Runtime.Serialization;

namespace EvmeVan.Db.Frontend.UI.Controls.Dialog
{
    /// <summary>
    /// ZentanorDbGridDestroyedException exception core object
    /// </summary>
    [Serializable]
    public class ZentanorDbGridDestroyedException : Exception
    {
        public ZentanorDbGridDestroyedException()
        {
        }

        public ZentanorDbGridDestroyedException(string message) : base(message)
        {
        }

        public ZentanorDbGridDestroyedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data so that deserializing it, as the
        /// Serializable attribute allows, restores the message and inner exception.
        /// </summary>
        protected ZentanorDbGridDestroyedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
