using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace EvmeVan.Db.Common
{
    /// <summary>
    /// Point in time of the storage system (the data acquisition's clock), as opposed to the
    /// press control's <see cref="EvmeVan.EntityModel.Chronological.Timestamp"/>.
    /// </summary>
    [DataContract]
    public class SystemTimestamp
    {
        /// <summary>
        /// Initializes a new instance holding the current system time.
        /// </summary>
        public SystemTimestamp()
            : this(DateTime.Now)
        {
        }

        public SystemTimestamp(DateTime value)
        {
            Value = value;
        }

        [DataMember]
        public DateTime Value { get; private set; }

        public static explicit operator DateTime(SystemTimestamp systemTimestamp)
        {
            if (systemTimestamp == null)
            {
                throw new ArgumentNullException("systemTimestamp");
            }
            return systemTimestamp.Value;
        }

        public override string ToString()
        {
            return Value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }
    }
}
