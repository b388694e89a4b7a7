/*
 * Static helpers for the PostgreSQL layer, built on Npgsql. One group adds optional filter
 * conditions to an NpgsqlCommand. There a private Prepare...Expression method writes the SQL
 * fragment naming a parameter, and a matching Prepare...Value method builds the string array bound
 * under that same name. Another group turns reader values, which may be DBNull, into typed results
 * or caller defaults. The rest check servers and databases (reachability, credentials, version,
 * age, size, names), keep the libpq pgpass.conf file, and read large objects. Every method that
 * talks to the server opens and disposes a connection of its own.
 */
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Services;
using EvmeVan.Utilities;
using log4net;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using NpgsqlTypes;

namespace EvmeVan.Db.DataAccess
{
    /// <summary>
    /// Stateless utility class whose members are all static, so callers in the data access layer
    /// use it without an instance.
    /// </summary>
    internal class PgDatabaseAdapterUtil
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PgDatabaseAdapterUtil));

        /// <summary>
        /// When Use is false the command comes back untouched. Otherwise the appended text starts
        /// with the operator, for example " AND ...", so the command text must already end where
        /// that operator can join it. The parameter is named after the column, so one command can
        /// carry only one such condition per column.
        /// </summary>
        internal static NpgsqlCommand AppendCondition(NpgsqlCommand command, string relationalOperator,
          string databaseColumnName, SearchCriteriaSelectListPattern searchCriteriaPattern)
        {
            if (searchCriteriaPattern.Use)
            {
                command.CommandText += PrepareConditionExpression(relationalOperator,
                  databaseColumnName, searchCriteriaPattern);
                // The bound value is a string array, because the expression compares the column
                // with ANY or ALL of its elements.
                command.Parameters.AddWithValue(databaseColumnName,
                  PrepareConditionExpressionValue(searchCriteriaPattern));
            }
            return command;
        }

        /// <summary>
        /// The same as the select-list overload, but the condition is always a LIKE ANY or LIKE ALL
        /// pattern match built by PrepareConditionExpression.
        /// </summary>
        internal static NpgsqlCommand AppendCondition(NpgsqlCommand command, string relationalOperator,
          string databaseColumnName, SearchCriteriaPattern searchCriteriaPattern)
        {
            if (searchCriteriaPattern.Use)
            {
                command.CommandText += PrepareConditionExpression(relationalOperator,
                  databaseColumnName, searchCriteriaPattern);
                command.Parameters.AddWithValue(databaseColumnName,
                  PrepareConditionExpressionValue(searchCriteriaPattern));
            }
            return command;
        }

        /// <summary>
        /// Adds a range filter with three freshly generated parameter names, so several ranges,
        /// even on the same column, can share one command. COALESCE replaces a NULL column with the
        /// minimum. With min 10 and max 20, a NULL row becomes 10 BETWEEN 10 AND 20 and is kept.
        /// </summary>
        internal static NpgsqlCommand AppendCondition(NpgsqlCommand command, string relationalOperator,
          string databaseColumnName, SearchCriteriaValueRange searchCriteriaValueRange)
        {
            if (searchCriteriaValueRange.Use)
            {
                string appendMinName = CreateBindingVariableName();
                string firstComparedMinName = CreateBindingVariableName();
                string lastComparedMinName = CreateBindingVariableName();
                command.CommandText += String.Format(CultureInfo.InvariantCulture, " {0} COALESCE({1}, :{2}) BETWEEN :{3} AND :{4}",
                  relationalOperator.Trim(), databaseColumnName.Trim(), appendMinName, firstComparedMinName, lastComparedMinName);
                // The minimum is bound twice: once as the COALESCE fallback and once as the lower
                // bound.
                command.Parameters.AddWithValue(appendMinName,
                  searchCriteriaValueRange.SearchItemValueRange.MinValue);
                command.Parameters.AddWithValue(firstComparedMinName,
                  searchCriteriaValueRange.SearchItemValueRange.MinValue);
                command.Parameters.AddWithValue(lastComparedMinName,
                  searchCriteriaValueRange.SearchItemValueRange.MaxValue);
            }
            return command;
        }

        /// <summary>
        /// Differs from AppendCondition only when no pattern is used. Then each selected value also
        /// matches its slash-separated children, through the values built by
        /// PrepareSearchValuesForProjectVariants.
        /// </summary>
        internal static NpgsqlCommand AppendConditionForProjectVariants(NpgsqlCommand command, string relationalOperator,
          string databaseColumnName, SearchCriteriaSelectListPattern searchCriteriaPattern)
        {
            if (searchCriteriaPattern.Use)
            {
                command.CommandText += PrepareConditionExpressionForProjectVariants(relationalOperator,
                  databaseColumnName, searchCriteriaPattern);
                command.Parameters.AddWithValue(databaseColumnName,
                  PrepareConditionExpressionValueForProjectVariants(searchCriteriaPattern));
            }
            return command;
        }

        /// <summary>
        /// Guid.ToString() has the form xxxxxxxx-xxxx-..., so Substring(9, 4) takes the second
        /// group of four hex digits. For 3f2504e0-4f89-... the name is B4f89V. The leading B keeps
        /// the name from starting with a digit, and four hex digits give 65,536 possible names.
        /// </summary>
        internal static string CreateBindingVariableName()
        {
            return String.Format(CultureInfo.InvariantCulture, "B{0}V", Guid.NewGuid().ToString().Substring(9, 4));
        }

        /// <summary>
        /// Returns the day field of the interval between now and the created value in the about
        /// table. Parse failures leave the result 0; with an empty about table the scalar is null,
        /// so Int32.Parse throws ArgumentNullException and 0 is returned. Connection and query
        /// errors are logged at debug level and rethrown to the caller.
        /// </summary>
        internal static int DatabaseAge(string connectionString)
        {
            int age = 0;
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            {
                try
                {
                    connection.Open();

                    NpgsqlCommand command = connection.CreateCommand();
                    command.CommandText = "SELECT TO_CHAR(now() - created, 'DD') FROM about";
                    string ageString = (string)command.ExecuteScalar();

                    try
                    {
                        age = Int32.Parse(ageString, CultureInfo.InvariantCulture);
                    }
                    catch (ArgumentNullException)
                    {
                        // ignored
                    }
                    catch (FormatException)
                    {
                        // ignored
                    }
                    catch (OverflowException)
                    {
                        // ignored
                    }
                }
                catch (Exception e)
                {
                    Logger.Debug("DatabaseAge: " + e.Message);
                    // There is no database, we could not get a connection to the database
                    // There is no need and also doesn't not make sense to log the fatal nor throw a DataAccessException
                    throw;
                }
            }
            return age;
        }

        /// <summary>
        /// Asks the server for the on-disk size in bytes of the named database. It connects with
        /// the system account, not with the database itself, so the database needs no open
        /// connection of its own. Errors are logged at debug level and rethrown.
        /// </summary>
        internal static long DatabaseSize(AccountDescription systemDatabaseAccount, string databaseName)
        {
            long databaseSize;
            string connectionString = systemDatabaseAccount.ConnectionString;
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    NpgsqlCommand command = connection.CreateCommand();
                    command.CommandText = "SELECT pg_database_size(:name)";
                    command.Parameters.AddWithValue("name", databaseName);
                    // pg_database_size returns bigint, which Npgsql hands back as a boxed long, so
                    // this direct unbox matches.
                    databaseSize = (long)command.ExecuteScalar();

                    if (Logger.IsDebugEnabled)
                    {
                        // Bytes to mebibytes: 52,428,800 bytes / 1024 / 1024 = 50.0, printed with
                        // one decimal.
                        double megaBytes = databaseSize / 1024.0 / 1024.0;
                        string message = String.Format(CultureInfo.InvariantCulture,
                          "Database size of {0} is {1} Bytes = {2:F1} MB.   Database account: {3}",
                          databaseName, databaseSize, megaBytes, systemDatabaseAccount);
                        Logger.Debug(message);
                    }
                }
                catch (Exception e)
                {
                    Logger.Debug("DatabaseSize: " + e.Message);
                    // There is no database, we could not get a connection to the database
                    // There is no need and also doesn't not make sense to log the fatal nor throw a DataAccessException
                    throw;
                }
            }
            return databaseSize;
        }

        /// <summary>
        /// Excluded names must match exactly; included names are LIKE patterns, for example evme%.
        /// With included {"evme%"} and excluded {"evme_template"}, every database starting with
        /// evme except evme_template is returned. An empty included array matches nothing, and an
        /// empty excluded array excludes nothing. The query has no ORDER BY, so the order is the
        /// server's.
        /// </summary>
        internal static string[] GetDatabaseNames(string connectionString, string[] includedNames, string[] excludedNames)
        {
            List<string> databases = new List<string>();
            using (NpgsqlConnection conn = new NpgsqlConnection(connectionString))
            {
                conn.Open();

                NpgsqlCommand command = conn.CreateCommand();
                command.CommandText = "SELECT datname\r\n" +
                  "                          FROM   pg_database\r\n" +
                  "                          WHERE  datname NOT IN (SELECT datname\r\n" +
                  "                                                 FROM   pg_database\r\n" +
                  "                                                 WHERE  datname = ANY (:excluded_names))\r\n" +
                  "                            AND  datname LIKE ANY (:included_names)";
                command.Parameters.AddWithValue("excluded_names", excludedNames);
                command.Parameters.AddWithValue("included_names", includedNames);
                NpgsqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // A NULL name would be added as an empty string rather than skipped.
                    string value = GetValue(reader.GetValue(0), string.Empty);
                    databases.Add(value);
                }
            }
            return databases.ToArray();
        }

        /// <summary>
        /// Each GetValue overload returns the default for DBNull, and otherwise unboxes to its
        /// exact type. A value of any other runtime type, such as a boxed long passed here, throws
        /// InvalidCastException.
        /// </summary>
        internal static string GetValue(object value, string defaultValue)
        {
            string stringValue = defaultValue;
            if (value != DBNull.Value)
            {
                stringValue = (string)value;
            }
            return stringValue;
        }

        internal static string[] GetValue(object value, string[] defaultValue)
        {
            if (value != DBNull.Value)
            {
                return (string[])value;
            }
            return defaultValue;
        }

        internal static int GetValue(object value, int defaultValue)
        {
            int intValue = defaultValue;
            if (value != DBNull.Value)
            {
                intValue = (int)value;
            }
            return intValue;
        }

        internal static int[] GetValue(object value, int[] defaultValue)
        {
            if (value != DBNull.Value)
            {
                return (int[])value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Accepts both a boxed int (integer column) and a boxed long (bigint column), widening the
        /// int: boxed 5 gives 5L. Any other runtime type throws on the unbox.
        /// </summary>
        internal static long GetValue(object value, long defaultValue)
        {
            long longValue = defaultValue;
            if (value != DBNull.Value)
            {
                if (value.GetType().Equals(typeof(int)))
                {
                    longValue = (int)value;
                }
                else
                {
                    longValue = (long)value;
                }
            }
            return longValue;
        }

        /// <summary>
        /// Unlike the other array overloads, this one returns the default, without throwing, when
        /// the value is not exactly a long[].
        /// </summary>
        internal static long[] GetValue(object value, long[] defaultValue)
        {
            if (value != DBNull.Value
              && value.GetType().Equals(typeof(long[])))
            {
                return (long[])value;
            }
            return defaultValue;
        }

        /// <summary>
        /// numeric columns arrive as decimal and are converted, and double precision arrives as
        /// double. Any other type, for example a float from a real column, returns the default
        /// without an error.
        /// </summary>
        internal static double GetValue(object value, double defaultValue)
        {
            if (value != DBNull.Value)
            {
                if (value.GetType().Equals(typeof(decimal)))
                {
                    return (double)((decimal)value);
                }
                if (value.GetType().Equals(typeof(double)))
                {
                    return (double)value;
                }
            }
            return defaultValue;
        }

        internal static double[] GetValue(object value, double[] defaultValue)
        {
            if (value != DBNull.Value)
            {
                return (double[])value;
            }
            return defaultValue;
        }

        internal static DateTime GetValue(object value, DateTime defaultValue)
        {
            DateTime timeValue = defaultValue;
            if (value != DBNull.Value)
            {
                timeValue = (DateTime)value;
            }
            return timeValue;
        }

        internal static bool GetValue(object value, bool defaultValue)
        {
            if (value != DBNull.Value)
            {
                return (bool)value;
            }
            return defaultValue;
        }

        internal static bool[] GetValue(object value, bool[] defaultValue)
        {
            if (value != DBNull.Value)
            {
                return (bool[])value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Succeeds when a connection opens and, if CheckDatabaseVersion is set, the server passes
        /// the version check on that open connection. Failures are reported through the result, not
        /// thrown; only a null account throws.
        /// </summary>
        internal static DatabaseAccessResult IsValidDatabase(AccountDescription databaseAccount)
        {
            if (databaseAccount == null)
            {
                throw new ArgumentNullException("databaseAccount");
            }

            DatabaseAccessResult result = DatabaseAccessResult.Failure;
            using (NpgsqlConnection connection = new NpgsqlConnection(databaseAccount.ConnectionString))
            {
                try
                {
                    connection.Open();

                    if (databaseAccount.CheckDatabaseVersion)
                    {
                        result.Succeeded = PgDatabaseAdministrationAdapter.DatabaseHasSupportedVersion(connection);
                    }
                    else
                    {
                        result.Succeeded = true;
                    }
                }
                catch (NpgsqlException x)
                {
                    // The error is recorded first, so it stays in the result unless the
                    // authentication exception below clears it.
                    result.SetErrorDetails(x, databaseAccount.ToString());
                    if (databaseAccount.AuthenticationFailureAllowed)
                    {
                        // SQLSTATE 28000 (invalid authorization) and 28P01 (invalid password) mean
                        // the server answered and rejected the credentials, which is enough when
                        // only reachability matters. Errors that are not PostgresException give a
                        // null SqlState and never match.
                        if ("28000".Equals((x as PostgresException)?.SqlState) || "28P01".Equals((x as PostgresException)?.SqlState))
                        {
                            result.Succeeded = true;
                            result.SetErrorDetails(null, null);
                        }
                    }
                }
                catch (Exception x)
                {
                    Logger.Fatal(x);
                    result.SetErrorDetails(x, databaseAccount.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Reports success without contacting any server.
        /// </summary>
        internal static DatabaseAccessResult IsValidDatabase_NT()
        {
            DatabaseAccessResult result = DatabaseAccessResult.Failure;

            result.Succeeded = true;

            return result;
        }

        /// <summary>
        /// An invalid server description fails at once, without a connection attempt. When no
        /// password is to be used, a copy with a placeholder password is checked and authentication
        /// rejection is allowed, so a reachable server counts as valid. Otherwise the given
        /// credentials must really log in to the system database.
        /// </summary>
        internal static DatabaseAccessResult IsValidDatabaseServer(DatabaseServerInfo databaseServerInfo)
        {
            if (databaseServerInfo == null)
            {
                throw new ArgumentNullException("databaseServerInfo");
            }
            if (false == databaseServerInfo.IsValid)
            {
                return DatabaseAccessResult.Failure;
            }

            SuperUserAccountDescription account;
            if (false == databaseServerInfo.UsePassword)
            {
                // A dummy is sufficient to get a connection.
                DatabaseServerInfo databaseServerInfo2 = new DatabaseServerInfo(databaseServerInfo.Host,
                  databaseServerInfo.Port, "dummy");
                account = SuperUserAccountDescription.CreateForSystemDatabase(databaseServerInfo2);

                // No password provided, so allow for password failure.
                account.AuthenticationFailureAllowed = true;
            }
            else
            {
                account = SuperUserAccountDescription.CreateForSystemDatabase(databaseServerInfo);
            }

            DatabaseAccessResult result = IsValidDatabase(account);

            return result;
        }

        /// <summary>
        /// Adds a line in libpq's password-file format, host:port:database:username:password, to
        /// %APPDATA%\postgresql\pgpass.conf. That is where libpq on Windows looks for passwords. An
        /// empty field or a port of 0 or less makes this do nothing. File errors surface as
        /// DataAccessException carrying only the original message.
        /// </summary>
        internal static void MaintainPgPass(string hostname, int port, string database, string username, string password)
        {
            if (!String.IsNullOrEmpty(hostname)
              && !(port <= 0)
              && !String.IsNullOrEmpty(database)
              && !String.IsNullOrEmpty(username)
              && !String.IsNullOrEmpty(password))
            {
                try
                {
                    string entry = String.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}:{3}:{4}",
                      hostname.Trim(), port, database.Trim(), username.Trim(), password.Trim());

                    string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\postgresql";
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    string fileName = folder + @"\pgpass.conf";

                    // OpenOrCreate makes sure the file exists, so the duplicate scan also works on
                    // first use and reads an empty file.
                    using (FileStream fileStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read))
                    {
                        using (StreamReader reader = new StreamReader(fileStream))
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                // Exact ordinal comparison against the trimmed entry: a line that
                                // differs only in letter case or spacing does not count, and a
                                // second line is appended.
                                if (entry.Equals(line))
                                {
                                    return; // no need to write the line
                                }
                            }
                        }
                    }

                    using (FileStream fileStream = new FileStream(fileName, FileMode.Append, FileAccess.Write))
                    {
                        using (StreamWriter writer = new StreamWriter(fileStream))
                        {
                            writer.WriteLine(entry);
                            writer.Flush();
                        }
                    }

                }
                catch (Exception x)
                {
                    throw new DataAccessException(x.Message);
                }
            }
        }

        /// <summary>
        /// Returns true when the server accepts a connection, or rejects only the placeholder
        /// credentials. It makes at most two attempts, five seconds apart. Only a 57P03 error
        /// (server starting up) or an IOException on the first attempt leads to the retry; every
        /// other failure ends at once with false.
        /// </summary>
        internal static bool PingDatabase(Services.DatabaseServerInfo databaseServerInfo)
        {
            Logger.Debug("PingDatabase");

            bool success = false;

            // Building the connection string is meant to avoid exceptions. If the connection string is built from a
            // valid DatabaseServerInfo object, then the constructed database is supposed to exist.
            NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder
            {
                Host = databaseServerInfo.Host,
                Port = databaseServerInfo.Port,
                Database = "postgres",
                Username = "postgres",
                Password = "dummy"
            };

            // firstCall allows the single retry, and ongoing ends the loop after the second
            // attempt. Trace: 57P03 twice gives sleep 5 s, then firstCall is false, so ongoing
            // becomes false and the method returns false without logging the second error.
            bool firstCall = true;
            bool ongoing = true;

            while (ongoing)
            {
                try
                {
                    using (NpgsqlConnection connection = new NpgsqlConnection(builder.ConnectionString))
                    {
                        connection.Open();
                        success = true;
                        break;
                    }
                }
                catch (NpgsqlException e)
                {
                    // connecting to a database on a host : authentication password error 28000 if UID is valid, but not the PW; 28P01
                    if ("28000".Equals((e as PostgresException)?.SqlState) || "28P01".Equals((e as PostgresException)?.SqlState))
                    {
                        success = true;
                        break;
                    }

                    // PostgreSQL is starting up
                    if (!"57P03".Equals((e as PostgresException)?.SqlState))
                    {
                        Logger.Error("PingDatabase", e);
                        break;
                    }
                }
                catch (IOException e)
                {
                    // sometimes "No connection could be made because the target machine actively refused it"
                    if (!firstCall)
                    {
                        Logger.Error("PingDatabase", e);
                        break;
                    }
                }
                catch (Exception e)
                {
                    Logger.Error("PingDatabase", e);
                    break;
                }

                if (firstCall)
                {
                    Logger.Info("PingDatabase another try");
                    Thread.Sleep(1000 * 5);
                    firstCall = false;
                }
                else
                {
                    ongoing = false;
                }
            }
            Logger.Info("PingDatabase success = " + success);

            return success;
        }

        /// <summary>
        /// Turns a list such as "1-3, 5" into [-1, 1, 2, 3, 5]. -1 is always first, and later
        /// values keep first-appearance order without sorting, so "5,1-2" gives [-1, 5, 1, 2].
        /// Unparseable parts are skipped. A minus sign is read as a range separator, so "-2" yields
        /// the parts "" and "2" and contributes only 2.
        /// </summary>
        internal static int[] PrepareSearchAxisList(string searchValueString)
        {
            List<int> axisValues = new List<int>();
            // Defaults
            axisValues.Add(-1);

            if (!String.IsNullOrEmpty(searchValueString))
            {
                string[] tokens = searchValueString.Split(',');
                foreach (string token in tokens)
                {
                    // Start values that invert the range: if no part of the token parses, min
                    // stays 9999 and max stays -1, and the loop below adds nothing.
                    int min = 9999;
                    int max = -1;
                    string[] values = token.Trim().Split('-');
                    foreach (string value in values)
                    {
                        int intValue = -2;
                        try
                        {
                            intValue = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                        }
                        catch (FormatException)
                        {
                            // ignored
                            continue;
                        }
                        catch (OverflowException)
                        {
                            // ignored
                            continue;
                        }

                        if (intValue < min)
                        {
                            min = intValue;
                        }
                        if (intValue > max)
                        {
                            max = intValue;
                        }
                    }

                    // A single number gives min == max, so exactly that value is added. Contains
                    // keeps values, including -1, from being added twice.
                    for (int i = min; i <= max; i++)
                    {
                        if (!axisValues.Contains(i))
                        {
                            axisValues.Add(i);
                        }
                    }
                }
            }
            return axisValues.ToArray();
        }

        /// <summary>
        /// Opens a second connection from the given one's connection string, leaving the caller's
        /// connection and any transaction on it untouched. PostgreSQL large objects can only be
        /// accessed inside a transaction, hence the begin and commit around the read. An object of
        /// length 0 returns null.
        /// </summary>
        internal static byte[] ReadObject(NpgsqlConnection connection, int objectId)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(connection.ConnectionString))
            {
                NpgsqlTransaction transaction = null;
                byte[] buffer = null;
                try
                {
                    conn.Open();
                    transaction = conn.BeginTransaction();

                    NpgsqlLargeObjectManager lbm = new NpgsqlLargeObjectManager(conn);
                    // The int is reinterpreted as an unsigned OID, so -1 would become 4294967295.
                    using (NpgsqlLargeObjectStream lo = lbm.OpenRead((uint)objectId))
                    {
                        if (lo.Length > 0)
                        {
                            buffer = new byte[lo.Length];
                            lo.Read(buffer, 0, buffer.Length);
                        }
                    }

                    transaction.Commit();
                    return buffer;
                }
                catch (Exception x)
                {
                    // transaction is still null if Open or BeginTransaction failed, which
                    // TryRollback accepts.
                    TryRollback(transaction);
                    DataAccessException dae = new DataAccessException("Read object", x);
                    Logger.Fatal(dae);
                    throw dae;
                }
            }
        }

        /// <summary>
        /// Errors during rollback are logged and swallowed, so the exception that caused the
        /// rollback is the one the caller sees.
        /// </summary>
        internal static void TryRollback(NpgsqlTransaction transaction)
        {
            if (transaction == null)
            {
                return;
            }


            try
            {
                transaction.Rollback();
            }
            catch (Exception x)
            {
                Logger.Fatal(x);
            }
            return;
        }

        /// <summary>
        /// For operator AND, column name, case-insensitive and OR relation, this yields " AND
        /// LOWER(name) LIKE ANY (:name)". LIKE ALL requires the column to match every pattern; LIKE
        /// ANY requires at least one. LOWER pairs with PrepareSearchValues lowercasing the patterns
        /// in the same case.
        /// </summary>
        private static string PrepareConditionExpression(string relationalOperator, string databaseColumnName,
          SearchCriteriaPattern searchCriteria)
        {
            string expression = " " + relationalOperator.Trim() + " ";

            if (searchCriteria.CaseSensitive)
            {
                expression += databaseColumnName.Trim();
            }
            else
            {
                expression += "LOWER(" + databaseColumnName.Trim() + ")";
            }

            if (searchCriteria.UseAndRelation)
            {
                expression += " LIKE ALL (:" + databaseColumnName.Trim() + ")";
            }
            else
            {
                expression += " LIKE ANY (:" + databaseColumnName.Trim() + ")";
            }

            return expression;
        }

        /// <summary>
        /// Pattern mode delegates to the LIKE version. Otherwise a row is kept only when the column
        /// equals one of the selected values exactly.
        /// </summary>
        private static string PrepareConditionExpression(string relationalOperator, string databaseColumnName,
          SearchCriteriaSelectListPattern searchCriteria)
        {
            string expression;

            if (searchCriteria.UsePattern)
            {
                expression = PrepareConditionExpression(relationalOperator, databaseColumnName, (SearchCriteriaPattern)searchCriteria);
            }
            else
            {
                expression = " " + relationalOperator.Trim() + " " + databaseColumnName.Trim();
                expression += " = ANY (:" + databaseColumnName.Trim() + ")";
            }

            return expression;
        }

        private static string PrepareConditionExpressionForProjectVariants(string relationalOperator, string databaseColumnName,
          SearchCriteriaSelectListPattern searchCriteria)
        {
            string expression;

            if (searchCriteria.UsePattern)
            {
                expression = PrepareConditionExpression(relationalOperator, databaseColumnName, (SearchCriteriaPattern)searchCriteria);
            }
            else
            {
                expression = " " + relationalOperator.Trim() + " " + databaseColumnName.Trim();
                expression += " LIKE ANY (:" + databaseColumnName.Trim() + ")";
            }

            return expression;
        }

        /// <summary>
        /// The "%" default is returned only when Use is false; otherwise the patterns come from the
        /// search text.
        /// </summary>
        private static string[] PrepareConditionExpressionValue(SearchCriteriaPattern searchCriteriaPattern)
        {
            string[] values = new string[] { "%" };

            if (searchCriteriaPattern.Use)
            {
                values = PrepareSearchValues(searchCriteriaPattern.SearchValue, searchCriteriaPattern.CaseSensitive);
            }

            return values;
        }

        /// <summary>
        /// The value mode must follow the same UsePattern choice as PrepareConditionExpression, so
        /// the array has the form its expression expects: LIKE patterns or exact values.
        /// </summary>
        private static string[] PrepareConditionExpressionValue(SearchCriteriaSelectListPattern searchCriteriaPattern)
        {
            string[] values = new string[] { "%" };

            if (searchCriteriaPattern.Use)
            {
                if (searchCriteriaPattern.UsePattern)
                {
                    values = PrepareSearchValues(searchCriteriaPattern.SearchValue, searchCriteriaPattern.CaseSensitive);
                }
                else
                {
                    values = searchCriteriaPattern.SearchValues();
                }
            }

            return values;
        }

        private static string[] PrepareConditionExpressionValueForProjectVariants(SearchCriteriaSelectListPattern searchCriteriaPattern)
        {
            string[] values = new string[] { "%" };

            if (searchCriteriaPattern.Use)
            {
                if (searchCriteriaPattern.UsePattern)
                {
                    values = PrepareSearchValues(searchCriteriaPattern.SearchValue, searchCriteriaPattern.CaseSensitive);
                }
                else
                {
                    values = PrepareSearchValuesForProjectVariants(searchCriteriaPattern.SearchValues());
                }
            }

            return values;
        }

        /// <summary>
        /// The search text is tokenized with a space and a double quote as arguments. Each token is
        /// wrapped in % for a substring match and lowercased when matching is case-insensitive. If
        /// the tokens are Van and Motor, the result is ["%van%", "%motor%"].
        /// </summary>
        private static string[] PrepareSearchValues(string searchValueString, bool caseSensitive)
        {
            string searchString = searchValueString;
            List<string> searchValues = new List<string>(StringTokenizer.TokenizeString(searchString, new[]
            {
                ' '
            }, '\"'));
            for (int i = 0; i < searchValues.Count; i++)
            {
                if (caseSensitive)
                {
                    searchValues[i] = "%" + searchValues[i] + "%";
                }
                else
                {
                    searchValues[i] = "%" + searchValues[i].ToLowerInvariant() + "%";
                }
            }
            return searchValues.ToArray();
        }

        /// <summary>
        /// Each value is kept as-is and also followed by a pattern for its children: ["A1"] becomes
        /// ["A1", "A1/%"], matching A1 itself and anything like A1/x.
        /// </summary>
        private static string[] PrepareSearchValuesForProjectVariants(IEnumerable<string> searchValues)
        {
            List<string> searchValuesForProjectVariants = new List<string>();
            foreach (string searchValue in searchValues)
            {
                searchValuesForProjectVariants.Add(searchValue);
                searchValuesForProjectVariants.Add(searchValue + "/%");
            }
            return searchValuesForProjectVariants.ToArray();
        }
    }
}
