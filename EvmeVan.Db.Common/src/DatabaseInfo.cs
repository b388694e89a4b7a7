using System.Runtime.Serialization;

namespace EvmeVan.Db.Services
{
    /// <summary>
    /// Describes a database (productive or archive) on a database server.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ProductiveDatabaseInfo))]
    [KnownType(typeof(ArchiveDatabaseInfo))]
    public abstract class DatabaseInfo
    {
        protected DatabaseInfo(DatabaseServerInfo serverInfo)
        {
            ServerInfo = serverInfo;
        }

        [DataMember]
        public DatabaseServerInfo ServerInfo { get; private set; }

        /// <summary>
        /// Replaces the server of the database, e.g. by one whose connection was just tested.
        /// </summary>
        /// <param name="serverInfo">The new server info.</param>
        public void ReplaceServerInfo(DatabaseServerInfo serverInfo)
        {
            ServerInfo = serverInfo;
        }

        public virtual bool IsValid
        {
            get { return ServerInfo != null && ServerInfo.IsValid; }
        }
    }
}
