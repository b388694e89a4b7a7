/*
 * Describes, as a data contract, the productive database by its server alone. Equality and the
 * hash defer to DatabaseServerInfo, so the case of the host is ignored and passwords must match.
 */
using System.Runtime.Serialization;

namespace EvmeVan.Db.Services
{
    /// <summary>
    /// The productive database on a database server.
    /// </summary>
    [DataContract]
    public class ProductiveDatabaseInfo : DatabaseInfo
    {
        public ProductiveDatabaseInfo(DatabaseServerInfo serverInfo)
            : base(serverInfo)
        {
        }

        public ProductiveDatabaseInfo Clone()
        {
            // The clone shares this ServerInfo instance, so ReplaceServerInfo on the clone only
            // swaps the clone's reference.
            return new ProductiveDatabaseInfo(ServerInfo);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ProductiveDatabaseInfo;
            return other != null && Equals(ServerInfo, other.ServerInfo);
        }

        public override int GetHashCode()
        {
            return ServerInfo != null ? ServerInfo.GetHashCode() : 0;
        }

        public override string ToString()
        {
            return "ProductiveDatabaseInfo " + ServerInfo;
        }
    }
}
