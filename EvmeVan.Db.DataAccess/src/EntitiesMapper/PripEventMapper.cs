/*
 * Records a single event, with its reason and time, for a controller in the prip_event table. The
 * created column comes from the database clock, and the update hook supplies no command.
 */
using System;
using Npgsql;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
    internal class PripEventMapper : BaseDataMapper
    {
        public PripEventMapper()
        {
            SequenceName = "prip_event_prip_event_id_seq";
            // New events start unsynchronised unless the caller changes the flag before storing.
            Synchronised = false;
        }

        public Int64 ControllerId { get; set; }

        public string EventReason { get; set; }

        public Timestamp EventTime { get; set; }

        public bool Synchronised { get; set; }

        #region Implementation of BaseDataMapper

        protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
        {
            // The lookup query ignores every property and always yields 0.
            command.CommandText = @"SELECT 0";
            return command;
        }

        protected override NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand)
        {
            insertCommand.CommandText =
                @"INSERT INTO prip_event (event,  point_in_time,  synchronised,  controller_id, created)
                             VALUES     (:event, :point_in_time, :synchronised, :controller_id, now())";
            // A null EventTime is passed as null; the created column uses the server's now()
            // instead of a client value.
            DateTime? eventTime = null;
            if (EventTime != null)
            {
                eventTime = EventTime.Value;
            }
            insertCommand.Parameters.AddWithValue("event", EventReason);
            insertCommand.Parameters.AddWithValue("point_in_time", eventTime);
            insertCommand.Parameters.AddWithValue("synchronised", Synchronised);
            insertCommand.Parameters.AddWithValue("controller_id", ControllerId);

            return insertCommand;
        }

        protected override NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand)
        {
            return null;
        }

        #endregion
    }
}
