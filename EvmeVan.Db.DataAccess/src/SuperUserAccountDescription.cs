/*
 * Describes a PostgreSQL superuser login to one database on one server. Instances come from three
 * factories that target the productive database, a named archive database or the "postgres" system
 * database. The host, port and password come from a DatabaseServerInfo, and the user name is
 * always the superuser constant. The Npgsql connection string is built on first read and cached.
 * Equality and hashing include the password, while ToString and the debug logs hide it by calling
 * GetDetails(false).
 */
using System;
using System.Globalization;
using log4net;
using Npgsql;
using EvmeVan.Db.Services;

namespace EvmeVan.Db.DataAccess
{
    internal class SuperUserAccountDescription : AccountDescription
    {
        /// <summary>
        /// The user name every instance gets; CreateForSystemDatabase also uses this same literal
        /// as the database name.
        /// </summary>
        private const string PgSuperUserName = "postgres";

        private static readonly ILog Logger = LogManager.GetLogger(typeof(SuperUserAccountDescription));

        /// <summary>
        /// Holds the connection string, null until ConnectionString is first read and never reset.
        /// Changing SuperUserName through its protected setter after that read does not change the
        /// cached string.
        /// </summary>
        private string _connectionString;

        /// <summary>
        /// Protected, so instances come from the static factories or subclasses. After the base
        /// constructor runs, a null password throws ArgumentNullException before either superuser
        /// property is set.
        /// </summary>
        protected SuperUserAccountDescription(string serverName, int portNumber, string databaseName,
            string superUserPassword)
            : base(serverName, portNumber, databaseName)
        {
            if (superUserPassword == null) throw new ArgumentNullException("superUserPassword");

            SuperUserName = PgSuperUserName;
            SuperUserPassword = superUserPassword;

            // Checking IsDebugEnabled first skips the string formatting when debug logging is off.
            if (Logger.IsDebugEnabled)
            {
                string messagePattern = "Created a new super user account description: {0}";
                string message = string.Format(CultureInfo.InvariantCulture, messagePattern, GetDetails(false));
                Logger.Debug(message);
            }
        }

        /// <summary>
        /// Adds the password to the base comparison. SuperUserPassword is assigned only in the
        /// constructor, after the null check, so calling Equals on it cannot hit null.
        /// </summary>
        protected bool Equals(SuperUserAccountDescription other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other) && SuperUserPassword.Equals(other.SuperUserPassword);
        }

        /// <summary>
        /// The password is replaced by a placeholder unless the flag is true; every call in this
        /// class passes false.
        /// </summary>
        protected string GetDetails(bool includeSuperUserPassword)
        {
            string superUserPassword = "<not shown here>";
            if (includeSuperUserPassword)
            {
                superUserPassword = SuperUserPassword;
            }
            string
                messagePattern =
                "ServerName={0} PortNumber={1} SuperUserName={2} SuperUserPassword={3} DatabaseName={4} DetectedType={5}";
            string result = string.Format(CultureInfo.InvariantCulture, messagePattern, ServerName, PortNumber, SuperUserName, superUserPassword,
                DatabaseName, DetectedType);
            return result;
        }

        /// <summary>
        /// Because of this exact-type check, a subclass instance never equals a
        /// SuperUserAccountDescription.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof (SuperUserAccountDescription)) return false;
            return Equals((SuperUserAccountDescription) obj);
        }

        /// <summary>
        /// Folds five fields with multiply-by-397 and XOR; unchecked lets overflow wrap instead of
        /// throwing. For example, a DatabaseName hash of 1 and port 5432 give 1*397 = 397, then 397
        /// ^ 5432 = 5301 before the server name is folded in.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = (DatabaseName != null ? DatabaseName.GetHashCode() : 0);
                result = (result*397) ^ PortNumber.GetHashCode();
                result = (result*397) ^ (ServerName != null ? ServerName.GetHashCode() : 0);
                result = (result*397) ^ (SuperUserName != null ? SuperUserName.GetHashCode() : 0);
                result = (result*397) ^ (SuperUserPassword != null ? SuperUserPassword.GetHashCode() : 0);
                return result;
            }
        }

        public override string ToString()
        {
            return GetDetails(false);
        }

        /// <summary>
        /// Uses the caller's archive database name with the server's host, port and password; a
        /// null serverInfo throws ArgumentNullException.
        /// </summary>
        internal static SuperUserAccountDescription CreateForArchiveDatabase(DatabaseServerInfo serverInfo, string archiveDatabaseName)
        {
            if (serverInfo == null)
            {
                throw new ArgumentNullException("serverInfo");
            }
            return new SuperUserAccountDescription(serverInfo.Host, serverInfo.Port, archiveDatabaseName, serverInfo.Password);
        }

        /// <summary>
        /// Same as the archive factory, but the database is ProductiveDatabaseName.
        /// </summary>
        internal static SuperUserAccountDescription
            CreateForProductiveDatabase(DatabaseServerInfo serverInfo)
        {
            if (serverInfo == null)
            {
                throw new ArgumentNullException("serverInfo");
            }
            return new SuperUserAccountDescription(serverInfo.Host, serverInfo.Port, ProductiveDatabaseName,
                serverInfo.Password);
        }

        /// <summary>
        /// Targets the "postgres" database on the given server, for work that must not run inside
        /// the productive or archive database.
        /// </summary>
        internal static SuperUserAccountDescription
            CreateForSystemDatabase(DatabaseServerInfo databaseServerInfo)
        {
            if (databaseServerInfo == null)
            {
                throw new ArgumentNullException("databaseServerInfo");
            }
            return new SuperUserAccountDescription(databaseServerInfo.Host, databaseServerInfo.Port, "postgres",
                databaseServerInfo.Password);
        }

        internal override string ConnectionString
        {
            get
            {
                // Later reads return the cached string, skipping both the rebuild and the debug
                // log.
                if (_connectionString != null) return _connectionString;

                var connectionStringBuilder = new NpgsqlConnectionStringBuilder
                                              {
                                                  Host = ServerName,
                                                  Port = PortNumber,
                                                  Database = DatabaseName,
                                                  Username = SuperUserName,
                                                  Password = SuperUserPassword,
                                                  // connections opened from this one's ConnectionString need the password
                                                  PersistSecurityInfo = true
                                              };
                // Caching the builder's output means equal reads return the same string instance.
                _connectionString = connectionStringBuilder.ConnectionString;

                if (Logger.IsDebugEnabled)
                {
                    string
                        messagePattern = "Created the connection string for: {0}";
                    string message = string.Format(CultureInfo.InvariantCulture, messagePattern, GetDetails(false));
                    Logger.Debug(message);
                }
                return _connectionString;
            }
        }

        internal override DatabaseServerInfo ServerInfo
        {
            get
            {
                // A new DatabaseServerInfo is created on each read from the same host, port and
                // password the factories read from their argument. So passing it back to a factory
                // addresses the same server.
                return new DatabaseServerInfo(ServerName, PortNumber, SuperUserPassword);
            }
        }

        /// <summary>
        /// Set only in the constructor, after its null check, so it is never null.
        /// </summary>
        internal string SuperUserPassword { get; private set; }
        /// <summary>
        /// Set to PgSuperUserName by the constructor; only subclasses can change it.
        /// </summary>
        protected internal string SuperUserName { get; protected set; }
    }
}
