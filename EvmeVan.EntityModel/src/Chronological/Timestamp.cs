using System;
using System.Globalization;
using System.Runtime.Serialization;


namespace EvmeVan.EntityModel.Chronological {
    /// <summary>
    /// Wrapper for datetime structure with millisecond precision.
    /// </summary>
    /// This wrapper class is needed to be able to serialize it with
    /// domain object serializer. The intern used .Net serialization
    /// serializes only datetime string up to seconds.
    [DataContract]
    public class Timestamp: IComparable<Timestamp> {
        public static Timestamp Maximum {
            get { return new Timestamp(DateTime.MaxValue); }
        }


        public static Timestamp Minimum {
            get { return new Timestamp(DateTime.MinValue); }
        }


        /// <summary>
        /// Gets the stored <tt>DateTime</tt> value.
        /// </summary>
        [DataMember]
        public DateTime Value { get; private set; }


        public static bool operator >(Timestamp first, Timestamp second) {
            if(first == null) {
                throw new ArgumentNullException("first");
            }
            if(second == null) {
                throw new ArgumentNullException("second");
            }

            return first.Value > second.Value;
        }


        public static bool operator <(Timestamp first, Timestamp second) {
            if(first == null) {
                throw new ArgumentNullException("first");
            }
            if(second == null) {
                throw new ArgumentNullException("second");
            }

            return first.Value < second.Value;
        }

        
        /// <summary>
        /// Wrapper for datetime structure with millisecond precision.
        /// </summary>
        public Timestamp(DateTime value) {
            this.Value = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second, value.Millisecond, DateTimeKind.Unspecified);
        }


        public override bool Equals(object obj) {
            Timestamp timestamp = obj as Timestamp;
            if(timestamp == null) {
                return false;
            }
            return this.Value.Equals(timestamp.Value);
        }


        public override int GetHashCode() {
            return this.Value.GetHashCode();
        }


        public int CompareTo(Timestamp other) {
            if(other == null) {
                return 1;
            }
            return this.Value.CompareTo(other.Value);
        }


        public override string ToString() {
            string result = string.Format(CultureInfo.InvariantCulture, "{0}", this.Value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
            return result;
        }
    }
}
