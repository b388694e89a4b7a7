using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.Services;
using Npgsql;

namespace EvmeVan.Tests.DataAccess
{
    /// <summary>
    /// The throwaway PostgreSQL cluster of tests/run.sh (127.0.0.1:$EVMEVAN_TEST_PGPORT, super user postgres with
    /// password $EVMEVAN_TEST_PGPASSWORD), and plain SQL on it for setting up and checking the tests.
    /// </summary>
    public static class PgTestServer
    {
        public const string Host = "127.0.0.1";

        public static int Port
        {
            get { return int.Parse(Environment.GetEnvironmentVariable("EVMEVAN_TEST_PGPORT") ?? "54329", CultureInfo.InvariantCulture); }
        }

        public static string Password
        {
            get { return Environment.GetEnvironmentVariable("EVMEVAN_TEST_PGPASSWORD") ?? "postgres"; }
        }

        public static DatabaseServerInfo ServerInfo
        {
            get { return new DatabaseServerInfo(Host, Port, Password); }
        }

        public static ProductiveDatabaseInfo ProductiveDatabaseInfo
        {
            get { return new ProductiveDatabaseInfo(ServerInfo); }
        }

        public static string ConnectionString(string database, int port = 0, string user = "postgres", string password = null)
        {
            return new NpgsqlConnectionStringBuilder
                   {
                       Host = Host, Port = port > 0 ? port : Port, Database = database, Username = user,
                       Password = password ?? Password, Pooling = false
                   }.ConnectionString;
        }

        /// <summary>
        /// Runs <paramref name="sql"/> ({0}, {1}... are the parameters) and returns the first value.
        /// </summary>
        public static object Scalar(string database, string sql, params object[] parameters)
        {
            return ScalarOn(ConnectionString(database), sql, parameters);
        }

        public static object ScalarOn(string connectionString, string sql, params object[] parameters)
        {
            using (var connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                using (var command = new NpgsqlCommand(sql, connection))
                {
                    var placeholders = new object[parameters.Length];
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        placeholders[i] = ":p" + i;
                        command.Parameters.AddWithValue("p" + i, parameters[i]);
                    }
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, sql, placeholders);
                    return command.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Drops every database but the system ones, so each test starts on an empty server.
        /// </summary>
        public static void DropDatabases(int port = 0)
        {
            NpgsqlConnection.ClearAllPools();
            ForgetResultParameterSets();
            string connectionString = ConnectionString("postgres", port);
            var names = (string[])ScalarOn(connectionString,
                "SELECT COALESCE(array_agg(datname), '{{}}') FROM pg_database WHERE datname NOT IN ('postgres', 'template0', 'template1')");
            foreach (string name in names)
            {
                ScalarOn(connectionString, "SELECT pg_terminate_backend(pid) FROM pg_stat_activity WHERE datname = {0}", name);
                ScalarOn(connectionString, "DROP DATABASE \"" + name + "\"");
            }
        }

        /// <summary>
        /// Empties the process-wide pool of result parameter sets (keyed by connection string and id): it outlives the
        /// databases that the tests drop and create anew under the same name.
        /// </summary>
        public static void ForgetResultParameterSets()
        {
            var pool = typeof(PgDatabaseResultQueryAdapter).GetField("ResultParameterSetPool", BindingFlags.NonPublic | BindingFlags.Static);
            pool.FieldType.GetMethod("Clear").Invoke(pool.GetValue(null), null);
        }

        /// <summary>
        /// Starts a second throwaway cluster on <paramref name="port"/> with the same super user password
        /// (initdb/pg_ctl from the PATH); returns its directory for <see cref="StopCluster"/>.
        /// </summary>
        public static string StartCluster(int port)
        {
            string script = "set -e; d=$(mktemp -d /tmp/evmevan-pg.XXXXXX); echo \"$EVMEVAN_PW\" > $d.pw; chmod 644 $d.pw; R=; " +
                            "if [ $(id -u) = 0 ]; then chown postgres $d; R='runuser -u postgres --'; fi; " +
                            "$R $(command -v initdb) -D $d/data -U postgres -A scram-sha-256 --pwfile=$d.pw >/dev/null; " +
                            "$R $(command -v pg_ctl) -D $d/data -l $d/log -w -o \"-h 127.0.0.1 -p " + port + " -k $d\" start >/dev/null; echo $d";
            return Bash(script).Trim();
        }

        public static void StopCluster(string directory)
        {
            Bash("R=; [ $(id -u) = 0 ] && R='runuser -u postgres --'; $R $(command -v pg_ctl) -D " + directory +
                 "/data -m immediate stop >/dev/null; rm -rf " + directory + " " + directory + ".pw");
        }

        private static string Bash(string script)
        {
            var startInfo = new ProcessStartInfo("bash", "-c '" + script.Replace("'", "'\\''") + "'")
                            {
                                UseShellExecute = false, RedirectStandardOutput = true
                            };
            startInfo.EnvironmentVariables["EVMEVAN_PW"] = Password;
            using (Process process = Process.Start(startInfo))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("bash failed: " + script);
                }
                return output;
            }
        }
    }
}
