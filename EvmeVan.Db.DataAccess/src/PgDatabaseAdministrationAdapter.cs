/*
 * Administers the application's PostgreSQL databases. It installs a template database and clones
 * the production database 'prcdb' from it. To archive 'prcdb', it renames it and clones a fresh
 * one, and it can move that archive to another server with pg_dump and pg_restore. It also empties
 * the production tables and checks the schema version kept in the 'about' table. Server-level
 * statements (create, rename, drop, end sessions) go over a connection to the system database,
 * since PostgreSQL will not rename or drop the database a session is using; work inside one
 * database opens its own connection. Helpers log start and exit and turn every failure into a
 * DataAccessException with a resource-formatted message, and other sessions are ended before any
 * clone, rename or drop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Npgsql;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataAccess.Sql;

namespace EvmeVan.Db.DataAccess
{
	internal class PgDatabaseAdministrationAdapter
	{
		#region fields

		private static readonly log4net.ILog Logger =
			log4net.LogManager.GetLogger(typeof (PgDatabaseAdministrationAdapter));

		/// <summary>
		/// Account of the production database 'prcdb'; used where the code must work inside that
		/// database, such as writing the 'about' row or deleting table contents.
		/// </summary>
		private readonly SuperUserAccountDescription _productiveDatabaseAccount;
		/// <summary>
		/// Account on the same server as the production account but pointing at the system
		/// database; every create, rename, drop and session-termination statement runs over this
		/// connection.
		/// </summary>
		private readonly SuperUserAccountDescription _systemDatabaseAccount;

		#endregion fields

		#region public methods

		/// <summary>
		/// Reads every 'version' value from the 'about' table and returns true only when the last
		/// row read equals AccountDescription.DatabaseVersion. The query has no ORDER BY, so "last"
		/// is whatever order the server returns the rows in. An empty table gives false.
		/// </summary>
		internal static bool DatabaseHasSupportedVersion(NpgsqlConnection connection)
		{
			bool retval = false;
			try
			{
				var versions = new List<string>();
				NpgsqlCommand cmd = connection.CreateCommand();
				cmd.CommandText = "SELECT version FROM about";
				NpgsqlDataReader dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					versions.Add(dr.GetString(0));
				}
				// The reader is closed explicitly because the connection belongs to the caller and
				// stays open after this method returns.
				dr.Close();

				if (versions.Count > 0)
				{
					string lastVersion = versions[versions.Count - 1];
					if (lastVersion == AccountDescription.DatabaseVersion)
					{
						retval = true;
					}
				}
			}
			catch (Exception e)
			{
				// Any failure, such as a missing 'about' table or a closed connection, is only
				// logged; the method then returns false instead of throwing.
				Logger.Error(e);
			}

			return retval;
		}

		#endregion public methods

		#region constructor

		/// <summary>
		/// Derives the system-database account from the production account's server info, so both
		/// accounts address the same server. A null argument fails here with a
		/// NullReferenceException.
		/// </summary>
		internal PgDatabaseAdministrationAdapter(SuperUserAccountDescription productiveDatabaseAccount)
		{
			_productiveDatabaseAccount = productiveDatabaseAccount;
			_systemDatabaseAccount = SuperUserAccountDescription.CreateForSystemDatabase(
				productiveDatabaseAccount.ServerInfo);
		}

		#endregion constructor

		#region internal methods

		/// <summary>
		/// Turns the current 'prcdb' into an archive named archiveDatabaseName and replaces it with
		/// a fresh clone of 'prcdb_template'. Steps, with progress percentages: check 'prcdb'
		/// exists and the archive name is free (15, 25); end its sessions and rename it (30, 40);
		/// rename a 'prcdb' tablespace if present (50); clone the template into a new 'prcdb' (55,
		/// 75); stamp 'created' in the new database and 'archived' in the archive (80); end
		/// sessions on the archive (90). It never reports 100, so the caller may report completion.
		/// </summary>
		internal void ArchiveDatabaseLocal(string archiveDatabaseName, ProgressMessageNotification progressMessageNotification)
		{
			Logger.Debug("ArchiveDatabaseLocal: start");
			try
			{
				// The system database is used because the database being renamed cannot be the one
				// this session is connected to.
				using (NpgsqlConnection connection = new NpgsqlConnection(_systemDatabaseAccount.ConnectionString))
				{
					try
					{
						connection.Open();
					}
					catch (Exception e)
					{
						string s = "open database connection: " + e.Message;
						Logger.Error(s);
						throw new DataAccessException(s);
					}

					// pre check
					if (!ExistsDatabase(connection, "prcdb"))
					{
						string e = string.Format(CultureInfo.InvariantCulture,
							Resources.E_NoProductionDatabaseToArchive);
						Logger.Error(e);
						throw new DataAccessException(e);
					}
					// The delegate may be null; the helper then skips the report.
					ProgressMessageNotification(progressMessageNotification, 15);

					// stop if the archive database name already exists
					if (ExistsDatabase(connection, archiveDatabaseName))
					{
						string e = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseAlreadyExists,
							archiveDatabaseName);
						Logger.Error(e);
						throw new DataAccessException(e);
					}

					ProgressMessageNotification(progressMessageNotification, 25);

					// terminate connections to 'prcdb'
					TerminateConnections(connection, "prcdb");

					// RenameDatabase ends sessions again itself, so sessions opened between these
					// two calls do not block the rename.
					ProgressMessageNotification(progressMessageNotification, 30);

					// rename database 'prcdb' to archive database name
					RenameDatabase(connection, "prcdb", archiveDatabaseName);

					// A database created with its own tablespace gets one named like the database,
					// so the tablespace is renamed as well to keep both names matching for the
					// archive. Without such a tablespace this step is skipped.
					ProgressMessageNotification(progressMessageNotification, 40);

					// rename tablespace 'prcdb' to archive tablespace name
					if (ExistsTablespace(connection, "prcdb"))
					{
						RenameTablespace(connection, "prcdb", archiveDatabaseName);
					}

					ProgressMessageNotification(progressMessageNotification, 50);

					// terminate connections to 'prcdb_template' for cloning
					TerminateConnections(connection, "prcdb_template");

					// PostgreSQL refuses CREATE DATABASE ... TEMPLATE while any other session is
					// connected to the template, hence the termination just before.
					ProgressMessageNotification(progressMessageNotification, 55);
					
					// clone database 'prcdb_template' to database 'prcdb'
					CreateDatabaseWithTemplate(
						connection,
						"prcdb",
						"prcdb_template");

					ProgressMessageNotification(progressMessageNotification, 75);

					// set about entries
					WriteAbout(_productiveDatabaseAccount.ConnectionString, false);
					// The new 'prcdb' came from the template, so its 'about' row already exists;
					// with archive = false WriteAbout then only refreshes 'created'.
					ProgressMessageNotification(progressMessageNotification, 80);
					// Same server and credentials as production, with only the database name
					// swapped, so WriteAbout reaches the renamed archive and stamps 'archived'
					// there.
					NpgsqlConnectionStringBuilder connectionStringBuilder = new NpgsqlConnectionStringBuilder(
						_productiveDatabaseAccount.ConnectionString);
					connectionStringBuilder.Database = archiveDatabaseName;
					WriteAbout(connectionStringBuilder.ConnectionString, true);

					// terminate connections
					TerminateConnections(connection, archiveDatabaseName);

					ProgressMessageNotification(progressMessageNotification, 90);

					Logger.Debug("ArchiveDatabaseLocal: exit");
				}
			}
			catch (Exception e)
			{
				// Every exception, including the DataAccessExceptions thrown above, is wrapped
				// again; only the message text is carried over.
				Logger.Error("ArchiveDatabaseLocal: " + e.Message);
				throw new DataAccessException(e.Message);
			}
		}

		/// <summary>
		/// Archives locally under the remote account's database name, then moves the result to the
		/// remote server. It creates the role and an empty database there and dumps the local
		/// archive to pathForDump. It restores that dump remotely, stamps 'archived' there, and
		/// drops the local archive. If any step after ArchiveDatabaseLocal fails, 'prcdb' has
		/// already been replaced and nothing undoes the local archive.
		/// </summary>
		internal void ArchiveDatabaseRemote(SuperUserAccountDescription remoteArchiveDatabaseAccount, string pathForDump, 
			ProgressMessageNotification progressMessageNotification)
		{
			Logger.Debug("ArchiveDatabaseRemote: start");

			if (remoteArchiveDatabaseAccount == null)
			{
				throw new ArgumentNullException("remoteArchiveDatabaseAccount");
			}

			string archiveDatabaseName = remoteArchiveDatabaseAccount.DatabaseName;
			// Runs first so the local archive exists before anything is done remotely; its
			// progress reports are the only ones this method sends.
			ArchiveDatabaseLocal(archiveDatabaseName, progressMessageNotification);

			// Like the local side, the remote side needs a system-database connection to create
			// the role and the target database.
			SuperUserAccountDescription remoteSystemDatabaseAccount = SuperUserAccountDescription.CreateForSystemDatabase(
				remoteArchiveDatabaseAccount.ServerInfo);
			string remoteSystemConnectionString = remoteSystemDatabaseAccount.ConnectionString;
			try
			{
				// open connection on system database
				using (NpgsqlConnection connection = new NpgsqlConnection(remoteSystemConnectionString))
				{
					connection.Open();

					// create role and database if it not exists
					// deviation of daily archive account is not possible if the task is used
					CreateRole(connection, remoteArchiveDatabaseAccount);
					// The remote database gets no own tablespace. When the role or database
					// already exists, these calls do nothing, so a rerun can reuse them.
					CreateDatabase(connection, archiveDatabaseName, false);
				}
			}
			catch (Exception e)
			{
				// Whatever failed in this block, including role or database creation, is reported
				// with the connection-opening prefix.
				string s = "open database connection: " + e.Message;
				Logger.Error(s);
				throw new DataAccessException(s);
			}

			// dump local database into file on local harddisk
			string dumpFileName = CreateDatabaseDumpFileName(pathForDump, archiveDatabaseName);
			// Account addressing the freshly renamed archive on the local server; it supplies
			// pg_dump with host, port, credentials and database name.
			SuperUserAccountDescription localArchiveDatabaseAccount =
				SuperUserAccountDescription.CreateForArchiveDatabase(
					_productiveDatabaseAccount.ServerInfo, archiveDatabaseName);
			DumpDatabase(localArchiveDatabaseAccount, dumpFileName);

			// restore database dump on remote server
			RestoreDatabase(remoteArchiveDatabaseAccount, dumpFileName);

			// set about entries
			WriteAbout(remoteArchiveDatabaseAccount.ConnectionString, true);

			// drop local archive database
			DropDatabase(_systemDatabaseAccount.ConnectionString, archiveDatabaseName);

			// The dump file at pathForDump is left in place after the restore.
			Logger.Debug("ArchiveDatabaseRemote: exit");
		}

		/// <summary>
		/// Deletes all rows from the listed production tables in the order given, inside one
		/// transaction: either every DELETE takes effect or, after a rollback, none does. Tables
		/// that are already empty do not count as a failure.
		/// </summary>
		internal void ClearDatabase()
		{
			string[] sqlStatements =
			{
				"DELETE FROM value_log",
				"DELETE FROM tolerance",
				"DELETE FROM parameter",
				"DELETE FROM observer_value",
				"DELETE FROM observer",
				"DELETE FROM supervision",
				"DELETE FROM curve",
				"DELETE FROM setting",
				"DELETE FROM axis",
				"DELETE FROM result",
				"DELETE FROM result_parameter_set",
				"DELETE FROM system_dataset",
				"DELETE FROM dataset",
				"DELETE FROM product_information",
				"DELETE FROM project",
				"DELETE FROM prip_event",
				"DELETE FROM system_event",
				"DELETE FROM controller_property_event",
				"DELETE FROM controller_property_range",
				"DELETE FROM controller_property",
				"DELETE FROM controller"
			};

			// Uses the production account, because the tables live in 'prcdb' and not in the
			// system database.
			NpgsqlConnection connection = new NpgsqlConnection(_productiveDatabaseAccount.ConnectionString);
			try
			{
				connection.Open();

				// transaction - rollback on failure of any statement - 0 rows affected is not a failure
				NpgsqlTransaction transaction = connection.BeginTransaction();
				try
				{
					NpgsqlCommand cmd = connection.CreateCommand();
					foreach (string sqlStatement in sqlStatements)
					{
						cmd.CommandText = sqlStatement;
						cmd.ExecuteNonQuery();
					}
					transaction.Commit();
				}
				catch (Exception e)
				{
					// Rolls back through the shared helper. The failure is logged as fatal and
					// rethrown with the original exception attached as inner exception.
					PgDatabaseAdapterUtil.TryRollback(transaction);
					DataAccessException exc = new DataAccessException(String.Format(
						CultureInfo.InvariantCulture, Resources.E_ClearDatabase, e.Message), e);
					Logger.Fatal(exc);
					throw exc;
				}
			}
			finally
			{
				// The connection is disposed on every path, including when Open or the rollback
				// throws.
				if (connection != null)
				{
					connection.Dispose();
				}
			}
		}

		/// <summary>
		/// Brings the server to a usable state and may be called again: each step runs only if its
		/// object is missing. The steps create the production role (10%), create 'prcdb_template'
		/// and fill it with the schema (15–30%), and clone 'prcdb' from it with a fresh 'created'
		/// stamp (60–100%). Objects that already exist are left unchanged.
		/// </summary>
		internal void InstallProductionDatabase(ProgressMessageNotification progressMessageNotification)
		{
			Logger.Debug("InstallProductionDatabase: start");

			try
			{
				using (NpgsqlConnection connection = new NpgsqlConnection(_systemDatabaseAccount.ConnectionString))
				{
					connection.Open();

					// create role
					ProgressMessageNotification(progressMessageNotification, 10);
					// An existing role keeps its current password; CreateRole only creates missing
					// roles.
					CreateRole(connection, _productiveDatabaseAccount);

					// create template database
					ProgressMessageNotification(progressMessageNotification, 15);
					// Schema objects are created only together with a new template; an existing
					// template is used as is.
					if (!ExistsDatabase(connection, "prcdb_template"))
					{
						CreateDatabase(connection, "prcdb_template", false);

						ProgressMessageNotification(progressMessageNotification, 30);
						CreateSchemaObjects(connection, "prcdb_template");
					}

					// create production database
					ProgressMessageNotification(progressMessageNotification, 60);
					if (! ExistsDatabase(connection, "prcdb"))
					{
						// Sessions on the template, such as one left from schema creation, would
						// make the clone fail.
						TerminateConnections(connection, "prcdb_template");

						CreateDatabaseWithTemplate(
							connection, 
							"prcdb",
							"prcdb_template");
						// The clone copies the template's 'about' row, so this only sets 'created'
						// to the time the production database was made.
						WriteAbout(_productiveDatabaseAccount.ConnectionString, false);
					}

					ProgressMessageNotification(progressMessageNotification, 100);
					Logger.Debug("InstallProductionDatabase: exit");
				}
			}
			catch (Exception e)
			{
				string s = "open database connection: " + e.Message;
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}
		#endregion internal methods

		#region private methods

		/// <summary>
		/// Wraps a name in double quotes and doubles any embedded quote, e.g. a"b becomes "a""b";
		/// null becomes "". Quoted identifiers in PostgreSQL keep their exact case, so names must
		/// match the catalog exactly.
		/// </summary>
		private static string QuoteIdentifier(string name)
		{
			return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
		}

		/// <summary>
		/// Wraps a value in single quotes and doubles any embedded quote, e.g. O'Hara becomes
		/// 'O''Hara'; null becomes ''.
		/// </summary>
		private static string QuoteLiteral(string value)
		{
			return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
		}

		/// <summary>
		/// Asks the server for its 'data_directory' setting. With local = true it appends
		/// "/prcdb_tblspc/", the name and a "_yyyyMMdd-hhmmss" timestamp, giving a fresh path per
		/// call. With local = false it returns the setting unchanged.
		/// </summary>
		private static string CreateDataDirectoryName(NpgsqlConnection connection, string name, bool local)
		{
			Logger.Debug("CreateDataDirectoryName: start");
			string dir;
			try
			{
				NpgsqlCommand cmd = connection.CreateCommand();
				cmd.CommandText = "SELECT setting FROM pg_settings WHERE name = 'data_directory'";
				if (local)
					// add some info and return local path
				{
					// ExecuteScalar returns the setting as an object; the cast to string fails if
					// the query returns no row.
					dir = (string) cmd.ExecuteScalar() + "/prcdb_tblspc/" +
					      name + DateTime.Now.ToString("_yyyyMMdd-hhmmss", CultureInfo.InvariantCulture);
				}
				else
					// return path on remote server
				{
					Logger.Debug("CreateDataDirectoryName: end");
					dir = (string) cmd.ExecuteScalar();
				}
			}
			catch (Exception e)
			{
				string s = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseAdministrationCreateDataDirectoryName, e.Message);
				Logger.Error(s);
				throw new DataAccessException(s);
			}

			return dir;
		}

		/// <summary>
		/// Creates the database only if no database of that (trimmed) name exists; otherwise it
		/// does nothing and reports no error. With ownTablespace it first makes sure a tablespace
		/// of the same name exists and places the database in it.
		/// </summary>
		private static void CreateDatabase(NpgsqlConnection connection, string databaseName, bool ownTablespace)
		{
			Logger.Debug("CreateDatabase: start");

			try
			{
				if (!ExistsDatabase(connection, databaseName))
				{
					if (ownTablespace && 
							!ExistsTablespace(connection, databaseName))
					{
						CreateTablespace(connection, databaseName);
					}
					NpgsqlCommand cmd = connection.CreateCommand();
					if (ownTablespace)
					{
						// Database and tablespace share the trimmed name, which is how
						// ArchiveDatabaseLocal can find the tablespace by the database name.
						cmd.CommandText = "CREATE DATABASE " + QuoteIdentifier(databaseName.Trim()) +
						                  " TABLESPACE = " + QuoteIdentifier(databaseName.Trim());
					}
					else
					{
						cmd.CommandText = "CREATE DATABASE " + QuoteIdentifier(databaseName.Trim());
					}
					cmd.ExecuteNonQuery();
					Logger.Debug("CreateDatabase: exit");
				}
			}
			catch (Exception e)
			{
				string s = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseAdministrationCreateDatabase, e.Message);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Creates the directory, including missing parents, on the machine running this code. It
		/// only lands in the server's data directory when client and server share the host. An
		/// existing directory is not an error.
		/// </summary>
		private static void CreateDatabaseDirectory(string directoryName)
		{
			Logger.Debug("CreateDatabaseDirectory: start");
			try
			{
				Directory.CreateDirectory(directoryName);
				Logger.Debug("CreateDatabaseDirectory: exit");
			}
			catch (Exception e)
			{
				string s = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseAdministrationCreateDatabaseDirectory, e.Message);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Joins the path with "&lt;databaseName&gt;.dmp", e.g. path C:\dumps and name arch1 give
		/// C:\dumps\arch1.dmp.
		/// </summary>
		private static string CreateDatabaseDumpFileName(string path, string databaseName)
		{
			return Path.Combine(path, string.Format(CultureInfo.InvariantCulture, "{0}.dmp", databaseName));
		}

		/// <summary>
		/// Makes sure the template exists, building it with schema objects if needed, then clones
		/// it into databaseName unless that database already exists. An existing target is left
		/// untouched and reports no error.
		/// </summary>
		private static void CreateDatabaseWithTemplate(NpgsqlConnection connection, string databaseName, string templateName)
		{
			Logger.Debug("CreateDatabaseWithTemplate: start");

			try
			{
				if (!ExistsDatabase(connection, templateName))
				{
					CreateDatabase(connection, templateName, false);
					CreateSchemaObjects(connection, templateName);
				}
				if (!ExistsDatabase(connection, databaseName))
				{
					NpgsqlCommand cmd = connection.CreateCommand();
					// The clone copies the template's tables, functions, views, grants and its
					// 'about' row.
					cmd.CommandText = "CREATE DATABASE " + QuoteIdentifier(databaseName.Trim()) +
					                  " TEMPLATE = " + QuoteIdentifier(templateName);
					cmd.ExecuteNonQuery();
				}
				Logger.Debug("CreateDatabaseWithTemplate: exit");
			}
			catch (Exception e)
			{
				string s = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseAdministrationCreateDatabaseWithTemplate, databaseName, templateName, e.Message);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Creates a login role with the account's user name and password unless a role of that
		/// name already exists; an existing role is not changed.
		/// </summary>
		private static void CreateRole(NpgsqlConnection connection, AccountDescription databaseAccount)
		{
			Logger.Debug("CreateRole: start");

			try
			{
				String userName = databaseAccount.UserName;
				String password = databaseAccount.UserPassword;
				if (!ExistsRole(connection, userName))
				{
					NpgsqlCommand cmd = connection.CreateCommand();
					cmd.CommandText = "CREATE USER " + userName + " WITH PASSWORD " + QuoteLiteral(password);

					Logger.Debug(string.Format(CultureInfo.InvariantCulture,
					                           "CreateRole: {0}",
					                           userName));

					cmd.ExecuteNonQuery();
				}
				Logger.Debug("CreateRole: exit");
			}
			catch (Exception e)
			{
				string s = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseAdministrationCreateRole, databaseAccount.UserName, e.Message, String.Empty);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Fills an existing database with the schema; if the database does not exist it returns
		/// silently. The steps run in order: tables, trigger functions, indexes, the two view sets,
		/// grants to the default account, and finally the 'about' row.
		/// </summary>
		private static void CreateSchemaObjects(NpgsqlConnection connection, String databaseName)
		{
			Logger.Debug("CreateSchemaObjects: start");
			if (!ExistsDatabase(connection, databaseName))
			{
				Logger.Debug("CreateSchemaObjects: database does not exist. exit.");
				return;
			}

			// Copies the caller's server and credentials and only switches the database, so the
			// scripts run inside the new database instead of the system database.
			NpgsqlConnectionStringBuilder ncsb = new NpgsqlConnectionStringBuilder(connection.ConnectionString);
			ncsb.Database = databaseName;
			
			// turn off pooling to release the connection explicitly, this is crucial if we work with templates 
			// of a cluster and makes sure that the template database is no longer accessed by any connection
			ncsb.Pooling = false;

			try
			{
				using (NpgsqlConnection refreshedConnection = new NpgsqlConnection(ncsb.ConnectionString))
				{
					// The using block closes this unpooled connection at the end, so the template
					// has no open session when it is cloned afterwards.
					refreshedConnection.Open();
					
					NpgsqlCommand cmd = refreshedConnection.CreateCommand();
					cmd.CommandText = Sql.Resources.CreateTable;
					cmd.ExecuteNonQuery();
					cmd.CommandText = Sql.Resources.CreateFunctionTriggerProject;
					cmd.ExecuteNonQuery();
					cmd.CommandText = Sql.Resources.CreateFunctionTriggerDataset;
					cmd.ExecuteNonQuery();
					cmd.CommandText = Sql.Resources.CreateFunctionTriggerParameter;
					cmd.ExecuteNonQuery();
					cmd.CommandText = Sql.Resources.CreateFunctionTriggerAxis;
					cmd.ExecuteNonQuery();
					cmd.CommandText = Sql.Resources.CreateFunctionTriggerTolerance;
					cmd.ExecuteNonQuery();
					cmd.CommandText = Sql.Resources.CreateFunctionTriggerController;
					cmd.ExecuteNonQuery();
					cmd.CommandText = Sql.Resources.CreateFunctionTriggerValueLog;
					cmd.ExecuteNonQuery();
					cmd.CommandText = Sql.Resources.CreateFunctionTriggerSupervision;
					cmd.ExecuteNonQuery();
					cmd.CommandText = Sql.Resources.CreateFunctionTriggersystemDataset;
					cmd.ExecuteNonQuery();
					cmd.CommandText = Sql.Resources.CreateFunctionTriggerControllerProperty;
					cmd.ExecuteNonQuery();
					cmd.CommandText = Sql.Resources.CreateFunctionTriggerResult;
					cmd.ExecuteNonQuery();
					cmd.CommandText = Sql.Resources.CreateIndexes;
					cmd.ExecuteNonQuery();
					cmd.CommandText = Sql.Resources.CreateViewsSearchPreset;
					cmd.ExecuteNonQuery();
					cmd.CommandText = Sql.Resources.CreateViewsSearchResult;
					cmd.ExecuteNonQuery();
					
					// The grant script is a format string; its {0} placeholder receives the
					// default account's user name.
					string sqlGrantPrivileges = Sql.Resources.GrantPrivileges;
					AccountDescription account = AccountDescription.Default;
					cmd.CommandText = string.Format(
						CultureInfo.InvariantCulture,
						sqlGrantPrivileges,
						account.UserName);
					cmd.ExecuteNonQuery();

					// The 'about' table was just created empty, so this inserts its single row and
					// stamps 'created'.
					WriteAbout(refreshedConnection, false);

					Logger.Debug("CreateSchemaObjects: exit");
				}
			}
			catch (Exception e)
			{
				string s = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseAdministrationCreateSchemaObjects, e.Message);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Shortcut for a tablespace under a local, timestamped directory.
		/// </summary>
		private static void CreateTablespace(NpgsqlConnection connection, string tablespaceName)
		{
			CreateTablespace(connection, tablespaceName, true);
		}

		/// <summary>
		/// Creates the tablespace only if none of that name exists. For local = true it first
		/// creates the timestamped directory; for local = false it points the tablespace at the
		/// server's data directory itself.
		/// </summary>
		private static void CreateTablespace(NpgsqlConnection connection, string tablespaceName, bool local)
		{
			Logger.Debug("CreateTablespace: start");

			try
			{
				if (!ExistsTablespace(connection, tablespaceName))
				{
					NpgsqlCommand cmd = connection.CreateCommand();
					string directoryName = CreateDataDirectoryName(connection, tablespaceName, local);
					// create database locally
					if (local)
					{
						CreateDatabaseDirectory(directoryName);
					}
					cmd.CommandText = "CREATE TABLESPACE " + QuoteIdentifier(tablespaceName.Trim()) + " LOCATION " +
					                  QuoteLiteral(directoryName);
					cmd.ExecuteNonQuery();
					Logger.Debug("CreateTablespace: exit");
				}
			}
			catch (Exception e)
			{
				string s = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseAdministrationCreateTablespace, tablespaceName, e.Message);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Opens its own connection from the given string, which must not point at the database to
		/// drop. It ends that database's sessions and drops it; a missing database is not an error
		/// because of IF EXISTS.
		/// </summary>
		private static void DropDatabase(string connectionString, string databaseName)
		{
			Logger.Debug("DropDatabase: start");

			try
			{
				using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
				{
					connection.Open();
					TerminateConnections(connection, databaseName);
					NpgsqlCommand cmd = connection.CreateCommand();
					cmd.CommandText = "DROP DATABASE IF EXISTS " + QuoteIdentifier(databaseName.Trim());
					cmd.ExecuteNonQuery();
					Logger.Debug("DropDatabase: done");
				}
			}
			catch (Exception e)
			{
				object[] parameters =
				{
					databaseName,
					e.Message
				};
				string s = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseAdministrationDropDatabase,
				                         parameters);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Runs pg_dump against the account's server to write the database into dumpFileName in
		/// custom format (-F c), which pg_restore can read. The -w flag forbids a password prompt,
		/// so the password must come from PGPASSWORD or the pgpass entry maintained first.
		/// </summary>
		private static void DumpDatabase(SuperUserAccountDescription databaseToDump, string dumpFileName)
		{
			string serverName = databaseToDump.ServerName;
			int serverPort = databaseToDump.PortNumber;
			string userName = databaseToDump.SuperUserName;
			string password = databaseToDump.SuperUserPassword;
			string databaseName = databaseToDump.DatabaseName;

			Logger.Debug("DumpDatabase: start");
			// allow user name 'postgres' only
			PgDatabaseAdapterUtil.MaintainPgPass(serverName, serverPort, databaseName, "postgres", password);
			try
			{
				using (Process process = new Process())
				{
					object[] objects =
					{
						serverName,
						serverPort,
						userName,
						dumpFileName,
						databaseName
					};
					// Example: host db1, port 5432, user postgres, file C:\d\a.dmp, database a
					// give: -h db1 -p 5432 -U postgres -w -F c -f "C:\d\a.dmp" a.
					string arguments = string.Format(
						CultureInfo.InvariantCulture,
						"-h {0} -p {1} -U {2} -w -F c -f \"{3}\" {4}",
						objects);
					process.StartInfo.FileName = "pg_dump";
					process.StartInfo.EnvironmentVariables["PGPASSWORD"] = password;
					process.StartInfo.Arguments = arguments;
					process.StartInfo.UseShellExecute = false;
					process.StartInfo.CreateNoWindow = true;
					process.StartInfo.RedirectStandardError = true;
					process.Start();

					string errorReport = process.StandardError.ReadToEnd(); // call ReadToEnd before WaitForExit, else endless waiting possible

					process.WaitForExit();

					// Any text on standard error counts as failure, whatever the exit code, and
					// becomes the message of the wrapped exception.
					if (!String.IsNullOrEmpty(errorReport))
					{
						throw new DataAccessException(errorReport);
					}
					Logger.Debug("DumpDatabase: exit");
				}
			}
			catch (Exception e)
			{
				object[] parameters =
				{
					databaseName,
					e.Message
				};
				string s = string.Format(CultureInfo.InvariantCulture, Resources.E_DumpDatabase, parameters);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Counts rows in pg_database whose name equals the trimmed name; COUNT(*) comes back as a
		/// 64-bit integer, hence the cast. The comparison is exact and case-sensitive, matching the
		/// quoted names used when creating databases.
		/// </summary>
		private static bool ExistsDatabase(NpgsqlConnection connection, String databaseName)
		{
			Logger.Debug("ExistsDatabase: start");

			try
			{
				NpgsqlCommand cmd = connection.CreateCommand();
				cmd.CommandText = "SELECT COUNT(*) FROM pg_database WHERE datname = :database_name";
				cmd.Parameters.AddWithValue("database_name", databaseName.Trim());
				Logger.Debug("ExistsDatabase: exit");
				return ((Int64) cmd.ExecuteScalar() > 0);
			}
			catch (Exception e)
			{
				object[] parameters =
				{
					databaseName,
					e.Message
				};
				string s = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseAdministrationExistsDatabase,
				                         parameters);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Counts pg_roles rows with exactly this name and returns true for one or more; the name
		/// is not trimmed.
		/// </summary>
		private static bool ExistsRole(NpgsqlConnection connection, string role)
		{
			Logger.Debug("ExistsRole: start");

			try
			{
				NpgsqlCommand cmd = connection.CreateCommand();
				cmd.CommandText = "SELECT COUNT(*) FROM pg_roles WHERE rolname = :role_name";
				cmd.Parameters.AddWithValue("role_name", role);
				Logger.Debug("ExistsRole: exit");
				return ((Int64) cmd.ExecuteScalar() > 0);
			}
			catch (Exception e)
			{
				object[] parameters =
				{
					role,
					e.Message
				};
				string s = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseAdministrationExistsRole,
				                         parameters);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Counts pg_tablespace rows with exactly this name and returns true for one or more;
		/// unlike the database check, the name is not trimmed.
		/// </summary>
		private static bool ExistsTablespace(NpgsqlConnection connection, string tablespaceName)
		{
			Logger.Debug("ExistsTablespace: start");

			try
			{
				NpgsqlCommand cmd = connection.CreateCommand();
				cmd.CommandText = "SELECT COUNT(*) FROM pg_tablespace WHERE spcname = :tablespace_name";
				cmd.Parameters.AddWithValue("tablespace_name", tablespaceName);
				Logger.Debug("ExistsTablespace: exit");
				return ((Int64) cmd.ExecuteScalar() > 0);
			}
			catch (Exception e)
			{
				object[] parameters =
				{
					tablespaceName,
					e.Message
				};
				string s = string.Format(CultureInfo.InvariantCulture,
				                         Resources.E_DatabaseAdministrationExistsTablespace, parameters);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Reports a percentage through the delegate if one was given; a null delegate makes
		/// progress reporting a no-op.
		/// </summary>
		private static void ProgressMessageNotification(ProgressMessageNotification progressMessageNotification, int percent)
		{
			if (progressMessageNotification != null)
			{
				progressMessageNotification(null, null, percent, true);
			}
		}

		/// <summary>
		/// Ends the database's sessions itself before renaming, because ALTER DATABASE ... RENAME
		/// fails while others are connected. The connection must point to another database.
		/// </summary>
		private static void RenameDatabase(NpgsqlConnection connection, String databaseName, String newName)
		{
			Logger.Debug("RenameDatabase: start");

			TerminateConnections(connection, databaseName);

			try
			{
				NpgsqlCommand cmd = connection.CreateCommand();
				cmd.CommandText = "ALTER DATABASE " + QuoteIdentifier(databaseName.Trim()) +
				                  " RENAME TO " + QuoteIdentifier(newName.Trim());
				cmd.ExecuteNonQuery();
				Logger.Debug("RenameDatabase: exit");
			}
			catch (Exception e)
			{
				string s = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseAdministrationRenameDatabase, databaseName, newName, e.Message);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Renames with both names trimmed; the caller checks beforehand that the tablespace
		/// exists.
		/// </summary>
		private static void RenameTablespace(NpgsqlConnection connection, String tablespaceName, String newName)
		{
			Logger.Debug("RenameTablespace: start");

			try
			{
				NpgsqlCommand cmd = connection.CreateCommand();
				cmd.CommandText = "ALTER TABLESPACE " + QuoteIdentifier(tablespaceName.Trim()) +
				                  " RENAME TO " + QuoteIdentifier(newName.Trim());
				cmd.ExecuteNonQuery();
				Logger.Debug("RenameTablespace: exit");
			}
			catch (Exception e)
			{
				string s = string.Format(CultureInfo.InvariantCulture,
				                         Resources.E_DatabaseAdministrationRenameTablespace, tablespaceName, newName, e.Message);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Runs pg_restore to load a custom-format dump into an existing database on the account's
		/// server. Here the pgpass entry uses the account's own superuser name. As with the dump,
		/// any standard-error output is treated as failure.
		/// </summary>
		private static void RestoreDatabase(SuperUserAccountDescription databaseToRestore, string dumpFileName)
		{
			string serverName = databaseToRestore.ServerName;
			int serverPort = databaseToRestore.PortNumber;
			string userName = databaseToRestore.SuperUserName;
			string password = databaseToRestore.SuperUserPassword;
			string databaseName = databaseToRestore.DatabaseName;

			Logger.Debug("RestoreDatabase: start");
			PgDatabaseAdapterUtil.MaintainPgPass(serverName, serverPort, databaseName, userName, password);
			try
			{
				using (Process process = new Process())
				{
					object[] objects =
					{
						serverName,
						serverPort,
						userName,
						databaseName,
						dumpFileName
					};
					string arguments = string.Format(
						CultureInfo.InvariantCulture,
						"-h {0} -p {1} -U {2} -w -d {3} \"{4}\"",
						objects);
					process.StartInfo.FileName = "pg_restore";
					process.StartInfo.EnvironmentVariables["PGPASSWORD"] = password;
					process.StartInfo.Arguments = arguments;
					process.StartInfo.UseShellExecute = false;
					process.StartInfo.CreateNoWindow = true;
					process.StartInfo.RedirectStandardError = true;
					process.Start();

					string errorReport = process.StandardError.ReadToEnd(); // call ReadToEnd before WaitForExit, else endless waiting possible

					process.WaitForExit();

					if (!String.IsNullOrEmpty(errorReport))
					{
						throw new DataAccessException(errorReport);
					}
					Logger.Debug("RestoreDatabase: exit");
				}
			}
			catch (Exception e)
			{
				object[] parameters =
				{
					databaseName,
					e.Message
				};
				string s = string.Format(CultureInfo.InvariantCulture, Resources.E_RestoreDatabase, parameters);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Ends every server session connected to the named database. This process's pooled
		/// connections are cleared first. Then all matching pids are read from pg_stat_activity,
		/// and pg_terminate_backend is called on each. A database with no sessions gives an empty
		/// list and no calls.
		/// </summary>
		private static void TerminateConnections(NpgsqlConnection connection, String databaseName)
		{
			Logger.Debug("TerminateConnections: start");

			try
			{
				// pooled connections of this process to the database die with their backends
				NpgsqlConnection.ClearAllPools();
				List<int> connectionIds = new List<int>();
				NpgsqlCommand cmd = connection.CreateCommand();
				cmd.CommandText = "SELECT pid FROM pg_stat_activity WHERE datname = :database_name";
				cmd.Parameters.AddWithValue("database_name", databaseName.Trim());
				NpgsqlDataReader dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					connectionIds.Add(dr.GetInt32(0));
				}
				// The reader must be closed before the same connection can run the termination
				// commands.
				dr.Close();

				cmd = connection.CreateCommand();
				cmd.CommandText = "select pg_terminate_backend(:pid)";
				foreach (int pid in connectionIds)
				{
					// One command is reused, so the previous pid parameter is removed before
					// adding the next.
					cmd.Parameters.Clear();
					cmd.Parameters.AddWithValue("pid", pid);
					cmd.ExecuteNonQuery();
				}
				Logger.Debug("TerminateConnections: exit");
			}
			catch (Exception e)
			{
				string s = string.Format(
					CultureInfo.InvariantCulture,
					Resources.E_DatabaseAdministrationTerminateConnections,
					e.Message);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Opens a connection from the string just for the 'about' update. Any failure, including
		/// one already wrapped by the inner WriteAbout, is reported with the connection-opening
		/// prefix.
		/// </summary>
		private static void WriteAbout(string connectionString, bool archive)
		{
			try
			{
				using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
				{
					connection.Open();
					WriteAbout(connection, archive);
				}
			}
			catch (Exception e)
			{
				string s = "open database connection: " + e.Message;
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}

		/// <summary>
		/// Keeps the 'about' table at a single row. If it is empty, one row with application name
		/// and DatabaseVersion is inserted. Then, with archive = false, 'created' is set to now on
		/// all rows. With archive = true, 'archived' is set only if a row already existed. A
		/// freshly inserted row in archive mode gets no timestamp.
		/// </summary>
		private static void WriteAbout(NpgsqlConnection connection, bool archive)
		{
			try
			{
				NpgsqlCommand cmdIn = connection.CreateCommand();
				// NULL for application, version and created is impossible: guarantee single row
				cmdIn.CommandText = "INSERT INTO about (application,  version)\r\n" +
				                    "                                 SELECT :application, :version\r\n" +
				                    "                                 WHERE   NOT EXISTS (SELECT application FROM about)";
				cmdIn.Parameters.AddWithValue("application", Sql.Resources.PRCDBApplicationName);
				cmdIn.Parameters.AddWithValue("version", AccountDescription.DatabaseVersion);
				// The INSERT ... SELECT ... WHERE NOT EXISTS inserts a row only into an empty
				// table, so the count is 1 for a new row and 0 if one was there.
				int inserted = cmdIn.ExecuteNonQuery();
				if (inserted == 0 && archive == true)
				{
					NpgsqlCommand cmdUp = connection.CreateCommand();
					cmdUp.CommandText = "UPDATE about SET archived = now()";
					cmdUp.ExecuteNonQuery();
				}
				else if (archive == false)
				{
					NpgsqlCommand cmdUp = connection.CreateCommand();
					cmdUp.CommandText = "UPDATE about SET created = now()";
					cmdUp.ExecuteNonQuery();
				}
			}
			catch (Exception e)
			{
				string s = string.Format(CultureInfo.InvariantCulture, Resources.E_WriteAbout, e.Message);
				Logger.Error(s);
				throw new DataAccessException(s);
			}
		}
		#endregion private methods
	}
}
