/*
 * Maps one controller property to the controller_property table, where a row is identified by
 * property name plus controller id. StoreRow in the base class runs FindIdCommand to choose
 * between InsertCommand and UpdateCommand, and the sequence name set here lets it read the
 * generated id after an insert.
 */
namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
    using Npgsql;


    using EvmeVan.EntityModel.Chronological;

    internal class ControllerPropertyMapper : BaseDataMapper
    {
        public ControllerPropertyMapper()
        {
            SequenceName = "controller_property_controller_property_id_seq";
            // New properties are written as unsynchronised unless a caller sets Synchronised
            // before storing.
            Synchronised = false;
        }

        public long ControllerId { get; set; }

        public Timestamp PointInTime { get; set; }

        public string PropertyName { get; set; }

        public string PropertyValue { get; set; }

        public bool Synchronised { get; set; }

        protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
        {
            // The lookup key leaves out point_in_time, so storing a newer value for the same name
            // and controller overwrites the existing row instead of adding another one.
            command.CommandText = @"SELECT controller_property_id
                  FROM   controller_property
                  WHERE  property_name  = :property_name
                    AND  controller_id  = :controller_id";
            command.Parameters.AddWithValue("property_name", PropertyName);
            command.Parameters.AddWithValue("controller_id", ControllerId);

            return command;
        }

        protected override NpgsqlCommand InsertCommand(NpgsqlCommand command)
        {
            command.CommandText = @"INSERT INTO controller_property (property_name,  property_value,  point_in_time,  synchronised,  controller_id)
                                        VALUES   (:property_name, :property_value, :point_in_time, :synchronised, :controller_id)";

            command.Parameters.AddWithValue("property_name", PropertyName);
            command.Parameters.AddWithValue("property_value", PropertyValue);
            command.Parameters.AddWithValue("point_in_time", PointInTime.Value);
            command.Parameters.AddWithValue("synchronised", Synchronised);
            command.Parameters.AddWithValue("controller_id", ControllerId);

            return command;
        }

        protected override NpgsqlCommand UpdateCommand(NpgsqlCommand command)
        {
            // An update changes only value, time and sync flag; name and controller id stay as the
            // key in the WHERE clause.
            command.CommandText = @"UPDATE controller_property
                  SET    property_value = :property_value,
                         point_in_time  = :point_in_time,
                         synchronised   = :synchronised
                  WHERE  property_name = :property_name
                    AND  controller_id = :controller_id";

            command.Parameters.AddWithValue("property_value", PropertyValue);
            command.Parameters.AddWithValue("point_in_time", PointInTime.Value);
            command.Parameters.AddWithValue("synchronised", Synchronised);
            command.Parameters.AddWithValue("property_name", PropertyName);
            command.Parameters.AddWithValue("controller_id", ControllerId);

            return command;
        }
    }
}
