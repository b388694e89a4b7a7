/*
 * A value key made of axis id, result parameter set id and connection string, under which the pool
 * files parameter lists.
 */
namespace EvmeVan.Db.DataAccess
{
    class ResultParameterSetKey
    {
        internal bool Equals(ResultParameterSetKey other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.AxisId == AxisId && other.ResultParameterSetId == ResultParameterSetId && Equals(other.ConnectionString, ConnectionString);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Because of this exact-type check, an instance of a derived class never compares
            // equal to this one.
            if (obj.GetType() != typeof(ResultParameterSetKey)) return false;
            return Equals((ResultParameterSetKey)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // ConnectionString.GetHashCode is called directly, so a key needs a non-null
                // ConnectionString before hashing, even though Equals tolerates null there.
                int result = AxisId;
                result = (result*397) ^ ResultParameterSetId;
                result = (result*397) ^ ConnectionString.GetHashCode();
                return result;
            }
        }
        internal int AxisId { get; set; }
        internal string ConnectionString { get; set; }
        internal int ResultParameterSetId { get; set; }
    }
}
