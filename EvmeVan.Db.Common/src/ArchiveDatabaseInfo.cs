/*
 * Describes, as a data contract, the archive databases on one server: the name to use for the next
 * archive and the list of archives with their in-use flags. Clone copies each ArchiveInfo, so a
 * flag can change on the copy without touching the original. Equals compares the server, the name
 * and the archive list in order. The hash uses only the server, so equal objects still hash alike.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace EvmeVan.Db.Services
{
    /// <summary>
    /// The archive databases on a database server: the name of the next archive and the archives to query.
    /// </summary>
    [DataContract]
    public class ArchiveDatabaseInfo : DatabaseInfo
    {
        public ArchiveDatabaseInfo(DatabaseServerInfo serverInfo, string archiveName)
            : base(serverInfo)
        {
            ArchiveName = archiveName;
            Archives = new List<ArchiveInfo>();
        }

        public static ArchiveDatabaseInfo CreateEmptyInfo()
        {
            // An empty host and port 0 make IsValid false, so CombinedDatabaseInfo treats this
            // info as absent.
            return new ArchiveDatabaseInfo(new DatabaseServerInfo(string.Empty, 0), string.Empty);
        }

        [DataMember]
        public string ArchiveName { get; private set; }

        [DataMember]
        public List<ArchiveInfo> Archives { get; private set; }

        public ArchiveDatabaseInfo Clone()
        {
            // The clone shares the same ServerInfo reference; only the ArchiveInfo entries are new
            // objects.
            var clone = new ArchiveDatabaseInfo(ServerInfo, ArchiveName);
            foreach (var archive in Archives)
            {
                clone.Archives.Add(new ArchiveInfo(archive.DatabaseName, archive.InUse));
            }
            return clone;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ArchiveDatabaseInfo;
            return other != null && Equals(ServerInfo, other.ServerInfo) && ArchiveName == other.ArchiveName &&
                   Archives.SequenceEqual(other.Archives);
        }

        public override int GetHashCode()
        {
            return ServerInfo != null ? ServerInfo.GetHashCode() : 0;
        }

        public override string ToString()
        {
            return "ArchiveDatabaseInfo " + ServerInfo + " " + ArchiveName;
        }
    }
}
