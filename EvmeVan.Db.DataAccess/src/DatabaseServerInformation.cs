namespace EvmeVan.Db.DataAccess
{
    using System;

    using log4net;

    using EvmeVan.Db.Services;

    using Npgsql;

    using System.Collections.Generic;


    /// <summary>
    /// The implementation of the postgres database server information implements the interface
    /// <see cref="IDatabaseServerInformation"/>.
    /// </summary>
    /// <threadSafety static="false" instance="false"/>
    public class DatabaseServerInformation : IDatabaseServerInformation
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(DatabaseServerInformation));

        /// <summary>
        /// Checks whether the database size exceeds the given <paramref name="maxSize"/>.
        /// </summary>
        /// <param name="databaseServerInfo">
        /// The database server information.
        /// </param>
        /// <param name="maxSize">
        /// The maximum size of the database.
        /// </param>
        /// <param name="currentSize">
        /// The current size of the database in bytes.
        /// </param>
        /// <returns>
        /// True if current database has bigger size than given value, otherwise false.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="databaseServerInfo"/> might not be null.
        /// </exception>
        public bool DatabaseNeedsArchiving(DatabaseServerInfo databaseServerInfo, long maxSize, out long currentSize)
        {
            if (databaseServerInfo == null)
            {
                throw new ArgumentNullException("databaseServerInfo");
            }

            var superUserAccountDescription = SuperUserAccountDescription.CreateForProductiveDatabase(databaseServerInfo);
            if (PgDatabaseAdapterUtil.IsValidDatabase(superUserAccountDescription).Failed)
            {
                Logger.Debug(
                    "DatabaseNeedsArchiving: no valid database server information: " + databaseServerInfo);
                currentSize = 0;
                return false;
            }

            var systemAccountDescription = SuperUserAccountDescription.CreateForSystemDatabase(databaseServerInfo);
            currentSize = PgDatabaseAdapterUtil.DatabaseSize(systemAccountDescription, "prcdb");

            return currentSize > maxSize;
        }

        /// <summary>
        /// Gets the archive database names from the  given database server account.
        /// </summary>
        /// <param name="databaseServerInfo">
        /// The database server information.
        /// </param>
        /// <returns>
        /// A <see cref="string"/> array of valid archive database names.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="databaseServerInfo"/> might not be null.
        /// </exception>
        public string[] GetArchiveDatabaseNames(DatabaseServerInfo databaseServerInfo)
        {
            if (databaseServerInfo == null)
            {
                throw new ArgumentNullException("databaseServerInfo");
            }

            var unwantedDatabaseNames = new[] { "%" };
            var ignoredDatabaseNames = new[] { "postgres", "template0", "template1", "prcdb", "prcdb_template" };
            var systemDatabaseAccount = AccountDescription.CreateForSystemDatabase(databaseServerInfo);

            // first of all check whether the postgres database is accessible, in determining the database name list postgres database access is needed
            if (PgDatabaseAdapterUtil.IsValidDatabase(systemDatabaseAccount).Succeeded)
            {
                var allDatabaseNames = PgDatabaseAdapterUtil.GetDatabaseNames(
                    systemDatabaseAccount.ConnectionString,
                    unwantedDatabaseNames,
                    ignoredDatabaseNames);
                var validDatabaseNames = new List<string>();
                foreach (var databaseName in allDatabaseNames)
                {
                    var databaseAccount = AccountDescription.CreateForArchiveDatabase(databaseServerInfo, databaseName);
                    databaseAccount.CheckDatabaseVersion = true;
                    if (PgDatabaseAdapterUtil.IsValidDatabase(databaseAccount).Succeeded)
                    {
                        validDatabaseNames.Add(databaseName);
                    }
                }

                return validDatabaseNames.ToArray();
            }

            return new string[0];
        }

        /// <summary>
        /// Gets the database age from the given database server account.
        /// </summary>
        /// <param name="databaseServerInfo">
        /// The database server information.
        /// </param>
        /// <returns>
        /// The database age <see cref="int"/> or -1 if no access to database.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="databaseServerInfo"/> might not be null.
        /// </exception>
        public int GetDatabaseAge(DatabaseServerInfo databaseServerInfo)
        {
            if (databaseServerInfo == null)
            {
                throw new ArgumentNullException("databaseServerInfo");
            }

            var superUserAccount = SuperUserAccountDescription.CreateForProductiveDatabase(databaseServerInfo);
            if (PgDatabaseAdapterUtil.IsValidDatabase(superUserAccount).Succeeded)
            {
                return PgDatabaseAdapterUtil.DatabaseAge(superUserAccount.ConnectionString);
            }

            return -1;
        }

        /// <summary>
        /// Gets the database size.
        /// </summary>
        /// <param name="databaseServerInfo">
        /// The database server information.
        /// </param>
        /// <returns>
        /// The database size <see cref="long"/> in Bytes or -1 if no access to database.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="databaseServerInfo"/> might not be null.
        /// </exception>
        public long GetDatabaseSize(DatabaseServerInfo databaseServerInfo)
        {
            if (databaseServerInfo == null)
            {
                throw new ArgumentNullException("databaseServerInfo");
            }

            var productiveAccount = AccountDescription.CreateForProductiveDatabase(databaseServerInfo);
            if (PgDatabaseAdapterUtil.IsValidDatabase(productiveAccount).Failed)
            {
                // there is no productive database for the given serverInfo
                return -1;
            }

            try
            {
                var systemAccount = AccountDescription.CreateForSystemDatabase(databaseServerInfo);
                var databaseSize = PgDatabaseAdapterUtil.DatabaseSize(systemAccount, "prcdb");
                return databaseSize;
            }
            catch (Exception)
            {
                // if no access to system information table return -1
                return -1;
            }
        }

        /// <summary>
        /// Checks whether the database is valid.
        /// </summary>
        /// <param name="databaseInfo">
        /// The database information.
        /// </param>
        /// <returns>
        /// The <see cref="DatabaseAccessResult"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="databaseInfo"/> might not be null.
        /// </exception>
        public DatabaseAccessResult IsValidDatabase(DatabaseInfo databaseInfo)
        {
            if (databaseInfo == null)
            {
                throw new ArgumentNullException("databaseInfo");
            }

            return DataAccessManager.IsValidDatabase(databaseInfo);
        }

        /// <summary>
        /// Checks whether the database server is valid.
        /// </summary>
        /// <param name="databaseServerInfo">
        /// The database server information.
        /// </param>
        /// <returns>
        /// The <see cref="DatabaseAccessResult"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="databaseServerInfo"/> might not be null.
        /// </exception>
        public DatabaseAccessResult IsValidDatabaseServer(DatabaseServerInfo databaseServerInfo)
        {
            if (databaseServerInfo == null)
            {
                throw new ArgumentNullException("databaseServerInfo");
            }

            return DataAccessManager.IsValidDatabaseServer(databaseServerInfo);
        }

        /// <summary>
        /// Checks whether a productive database exist or not.
        /// </summary>
        /// <param name="databaseServerInfo">
        /// The database server information.
        /// </param>
        /// <returns>
        /// It returns true whether productive database exist, otherwise it returns false.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="databaseServerInfo"/> might not be null.
        /// </exception>
        public bool ProductiveDatabaseExists(DatabaseServerInfo databaseServerInfo)
        {
            if (databaseServerInfo == null)
            {
                throw new ArgumentNullException("databaseServerInfo");
            }

            var unwantedDatabaseNames = new[] { "prcdb" };
            var ignoredDatabaseNames = new[] { "postgres", "template0", "template1", "prcdb_template" };

            var allDatabaseNames = (string[])null;

            //First try the system database access without password and after this try with user name and password.         
            var usePassword = false;

            try
            {
                var systemDatabaseAccount = AccountDescription.CreateForSystemDatabase(databaseServerInfo);

                //// first of all check whether the postgres database is accessible, in determining the database name list postgres database access is needed
                if (PgDatabaseAdapterUtil.IsValidDatabase(systemDatabaseAccount).Succeeded)
                {
                    allDatabaseNames = PgDatabaseAdapterUtil.GetDatabaseNames(
                        systemDatabaseAccount.ConnectionString,
                        unwantedDatabaseNames,
                        ignoredDatabaseNames);
                }
                else
                {
                    usePassword = true;
                }
            }
            catch (NpgsqlException)
            {
                usePassword = true;
            }

            if (usePassword && databaseServerInfo.UsePassword)
            {
                var systemDatabaseAccountWithUser = SuperUserAccountDescription.CreateForSystemDatabase(
                    databaseServerInfo);
                if (PgDatabaseAdapterUtil.IsValidDatabase(systemDatabaseAccountWithUser).Succeeded)
                {
                    allDatabaseNames = PgDatabaseAdapterUtil.GetDatabaseNames(
                        systemDatabaseAccountWithUser.ConnectionString,
                        unwantedDatabaseNames,
                        ignoredDatabaseNames);
                }
            }

            return allDatabaseNames != null && allDatabaseNames.Length > 0;
        }
    }
}
