/*
 * Describes one PostgreSQL target, meaning a server, a port and a database, together with the
 * account credentials that the constructor sets. The constructor sorts the database into a
 * DetectedType by its name. ConnectionString and ServerInfo are built anew from the properties on
 * every read, and both are virtual, so a derived type may supply other values. The static
 * factories take a DatabaseServerInfo and choose the database: the system database postgres, the
 * productive database, or a named archive. Callers such as DataAccessManager set the two flag
 * properties on a description before handing it to a check. Equality treats two descriptions of
 * the same server, port, database and role as one target.
 */
using System;
using System.Globalization;
using Npgsql;
using EvmeVan.Db.Services;

namespace EvmeVan.Db.DataAccess
{
    /// <summary>
    /// A database on a server and the account of the productive role that accesses it.
    /// </summary>
    internal class AccountDescription
    {
        /// <summary>
        /// The schema version written into and expected in the table <c>about</c>.
        /// </summary>
        internal const string DatabaseVersion = "2.0";

        /// <summary>
        /// The constructor's switch also matches this name, so a description built with it gets the
        /// type Productive.
        /// </summary>
        internal const string ProductiveDatabaseName = "prcdb";

        /// <summary>
        /// The constructor assigns this role and password to every description, and no constructor
        /// parameter changes them.
        /// </summary>
        private const string ProductiveUserName = "prcuser";
        private const string ProductiveUserPassword = "prcuser";

        /// <summary>
        /// The productive account (its role name is granted the schema privileges).
        /// </summary>
        internal static readonly AccountDescription Default = new AccountDescription("localhost", 5432, ProductiveDatabaseName);

        /// <summary>
        /// Protected, so instances come from the factories, from Default, or from a derived type.
        /// </summary>
        protected AccountDescription(string serverName, int portNumber, string databaseName)
        {
            ServerName = serverName;
            PortNumber = portNumber;
            DatabaseName = databaseName;
            UserName = ProductiveUserName;
            UserPassword = ProductiveUserPassword;
            // Matches the exact name, case-sensitively. For example, postgres gives System and
            // prcdb_template gives ProductiveTemplate. Any other non-empty name, such as an
            // archive name, gives Archive, and a null or empty name gives Unknown.
            switch (databaseName)
            {
                case "postgres":
                    DetectedType = AccountDatabaseType.System;
                    break;
                case ProductiveDatabaseName:
                    DetectedType = AccountDatabaseType.Productive;
                    break;
                case "prcdb_template":
                    DetectedType = AccountDatabaseType.ProductiveTemplate;
                    break;
                default:
                    DetectedType = string.IsNullOrEmpty(databaseName) ? AccountDatabaseType.Unknown : AccountDatabaseType.Archive;
                    break;
            }
        }

        internal string ServerName { get; private set; }

        internal int PortNumber { get; private set; }

        internal string DatabaseName { get; private set; }

        internal AccountDatabaseType DetectedType { get; private set; }

        internal string UserName { get; private set; }

        internal string UserPassword { get; private set; }

        /// <summary>
        /// A refused password still counts as a valid server.
        /// </summary>
        internal bool AuthenticationFailureAllowed { get; set; }

        /// <summary>
        /// The database counts as valid only with a supported version in <c>about</c>.
        /// </summary>
        internal bool CheckDatabaseVersion { get; set; }

        /// <summary>
        /// Built on each read. Only the two flags have public setters and they do not enter this
        /// string, so it stays fixed after construction.
        /// </summary>
        internal virtual string ConnectionString
        {
            get
            {
                var builder = new NpgsqlConnectionStringBuilder
                              {
                                  Host = ServerName,
                                  Port = PortNumber,
                                  Database = DatabaseName,
                                  Username = UserName,
                                  Password = UserPassword,
                                  // connections opened from an open connection's ConnectionString need the password
                                  PersistSecurityInfo = true
                              };
                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// Returns a new object on each read. It carries only the host and port, not the database.
        /// </summary>
        internal virtual DatabaseServerInfo ServerInfo
        {
            get { return new DatabaseServerInfo(ServerName, PortNumber); }
        }

        /// <summary>
        /// Each factory throws on a null serverInfo before it reads Host and Port.
        /// </summary>
        internal static AccountDescription CreateForSystemDatabase(DatabaseServerInfo serverInfo)
        {
            if (serverInfo == null) throw new ArgumentNullException("serverInfo");
            return new AccountDescription(serverInfo.Host, serverInfo.Port, "postgres");
        }

        internal static AccountDescription CreateForProductiveDatabase(DatabaseServerInfo serverInfo)
        {
            if (serverInfo == null) throw new ArgumentNullException("serverInfo");
            return new AccountDescription(serverInfo.Host, serverInfo.Port, ProductiveDatabaseName);
        }

        /// <summary>
        /// archiveDatabaseName is not checked here. A null or empty name gives a description of
        /// type Unknown.
        /// </summary>
        internal static AccountDescription CreateForArchiveDatabase(DatabaseServerInfo serverInfo, string archiveDatabaseName)
        {
            if (serverInfo == null) throw new ArgumentNullException("serverInfo");
            return new AccountDescription(serverInfo.Host, serverInfo.Port, archiveDatabaseName);
        }

        /// <summary>
        /// Compares server, port, database and user with ordinal string equality. Password,
        /// DetectedType and the two flags play no part.
        /// </summary>
        protected bool Equals(AccountDescription other)
        {
            if (ReferenceEquals(null, other)) return false;
            return string.Equals(ServerName, other.ServerName) && PortNumber == other.PortNumber &&
                   string.Equals(DatabaseName, other.DatabaseName) && string.Equals(UserName, other.UserName);
        }

        public override bool Equals(object obj)
        {
            // Because of the exact type check, an instance of a derived type never equals a base
            // instance with the same fields.
            return obj != null && obj.GetType() == GetType() && Equals((AccountDescription)obj);
        }

        public override int GetHashCode()
        {
            // Hashes only the database, server and port, a subset of what Equals compares, so
            // equal descriptions still get equal hashes. A null name hashes as an empty string.
            return (DatabaseName ?? string.Empty).GetHashCode() ^ PortNumber ^ (ServerName ?? string.Empty).GetHashCode();
        }

        public override string ToString()
        {
            // Lists every identifying field but leaves out the password.
            return string.Format(CultureInfo.InvariantCulture, "ServerName={0} PortNumber={1} UserName={2} DatabaseName={3} DetectedType={4}",
                ServerName, PortNumber, UserName, DatabaseName, DetectedType);
        }
    }
}
