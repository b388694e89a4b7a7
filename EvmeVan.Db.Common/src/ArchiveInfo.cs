/*
 * Pairs an archive database name with a settable in-use flag and compares them by value over both.
 */
using System.Runtime.Serialization;

namespace EvmeVan.Db.Services
{
    /// <summary>
    /// An archive database and whether queries use it.
    /// </summary>
    [DataContract]
    public class ArchiveInfo
    {
        public ArchiveInfo(string databaseName, bool inUse)
        {
            DatabaseName = databaseName;
            InUse = inUse;
        }

        [DataMember]
        public string DatabaseName { get; private set; }

        [DataMember]
        public bool InUse { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as ArchiveInfo;
            return other != null && DatabaseName == other.DatabaseName && InUse == other.InUse;
        }

        public override int GetHashCode()
        {
            // Hashes only the name, with null hashed as empty, so changing InUse never changes the
            // hash an entry is stored under.
            return (DatabaseName ?? string.Empty).GetHashCode();
        }
    }
}
