using System;
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataAccess
{
    /// <summary>
    /// A failed access to the database (or to the files of the data storage).
    /// </summary>
    [Serializable]
    public class DataAccessException : Exception
    {
        public DataAccessException(string message)
            : base(message)
        {
        }

        public DataAccessException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected DataAccessException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
