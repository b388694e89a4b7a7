/*
 * Base for mappers that store one entity as one table row: StoreRow looks up the row id with the
 * subclass's FindIdCommand, then inserts when none is found and updates otherwise. Subclasses fill
 * a fresh NpgsqlCommand with SQL and parameters taken from their own properties, and the base
 * class executes it on the connection passed to the public method. That connection is kept in a
 * private property, which the private FindId, InsertRow and UpdateRow steps then use. After an
 * insert the new id is read with currval on SequenceName. WriteObject separately stores a byte
 * array as a PostgreSQL large object.
 */
namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
    using Npgsql;

    using System;

    internal abstract class BaseDataMapper
    {
        /// <summary>
        /// Returns the new large object's OID cast to int, or 0 for a null array, in which case no
        /// large object is created.
        /// </summary>
        public static int WriteObject(NpgsqlConnection connection, byte[] objectToWrite)
        {
            if (objectToWrite != null)
            {
                var lom = new NpgsqlLargeObjectManager(connection);
                uint oid = lom.Create();
                using (var lo = lom.OpenReadWrite(oid))
                {
                    lo.Write(objectToWrite, 0, objectToWrite.Length);
                }
                
                return (int)oid;
            }

            return 0;
        }

        public string SequenceName { get; set; }

        public long FindId(NpgsqlConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            Connection = connection;

            return FindId();
        }

        public long StoreRow(NpgsqlConnection connection)
        {
            Connection = connection;

            long myId = FindId();

            // A found id of 0 counts as no row, so an insert follows; the result is either the
            // existing id or the id read from the sequence.
            if (myId == 0)
            {
                myId = InsertRow();
            }
            else
            {
                UpdateRow();
            }

            return myId;
        }

        public void UpdateRow(NpgsqlConnection connection)
        {
            Connection = connection;

            UpdateRow();
        }

        private NpgsqlConnection Connection { get; set; }

        private long FindId()
        {
            NpgsqlCommand command = FindIdCommand(Connection.CreateCommand());
            object found = null;
            
            if (command != null)
            {
                found = command.ExecuteScalar();
            }

            return found == null ? 0 : (int)found;
        }

        /// <summary>
        /// currval yields the value nextval last produced in this session, so it has to run on the
        /// same connection after the insert; with no SequenceName it returns 0.
        /// </summary>
        private long GetSequenceCurrentVal()
        {
            long seqId = 0;

            if ((SequenceName != null))
            {
                NpgsqlCommand sequenceCommand = Connection.CreateCommand();
                sequenceCommand.CommandText = "SELECT currval(:sequenceName)";
                sequenceCommand.Parameters.AddWithValue("sequenceName", SequenceName);
                seqId = (long)sequenceCommand.ExecuteScalar();
            }

            return seqId;
        }

        private long InsertRow()
        {
            NpgsqlCommand insertCommand = InsertCommand(Connection.CreateCommand());
            if (insertCommand != null)
            {
                insertCommand.ExecuteNonQuery();
                return GetSequenceCurrentVal();
            }

            return 0;
        }

        private void UpdateRow()
        {
            NpgsqlCommand updateCommand = UpdateCommand(Connection.CreateCommand());
            if (updateCommand != null)
            {
                updateCommand.ExecuteNonQuery();
            }
        }

        protected abstract NpgsqlCommand FindIdCommand(NpgsqlCommand command);

        protected abstract NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand);

        protected abstract NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand);
    }
}
