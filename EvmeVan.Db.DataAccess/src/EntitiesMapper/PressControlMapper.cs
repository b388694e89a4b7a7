/*
 * Maps a press controller to a row of the controller table, keyed by the controller's host name in
 * the name column rather than by the generated controller_id. The base-class hooks build the
 * insert, update and id lookup. The Change methods and DeactivateController each build one narrow
 * UPDATE and execute it at once on the caller's open connection. Callers set the flags and
 * timestamps on the mapper before calling: StatusUpdate is needed by the status methods, and
 * ConfigurationUpdate by insert, update and deactivation, because their Value is read without a
 * null check. PrcdbTimestamp is optional.
 */
using System;

using EvmeVan.Db.Common;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;

using Npgsql;

namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
  /// <summary>
  /// PressControlMapper
  /// </summary>
  internal class PressControlMapper : BaseDataMapper
  {
    /// <summary>
    /// Every flag starts false and PrcdbTimestamp starts null, so a fresh mapper describes an
    /// unregistered, disconnected, non-acquiring controller until the caller sets these properties.
    /// </summary>
    public PressControlMapper(PressControl pressControl)
    {
      PressControl  = pressControl;

      // Init protected members of base class.
      SequenceName = "controller_controller_id_seq";

      DataAcquisition             = false;
      Simulation                  = false;
      Registered                  = false;

      ConnectStatus               = false;
      DataAcquisitionStatus       = false;
      AcquireAllEvents            = false;

      PrcdbTimestamp              = null;
    }

    /// <summary>
    /// AcquireAllEvents
    /// </summary>
    public bool AcquireAllEvents { get; set; }

    /// <summary>
    /// ChangeAcquireAll
    /// </summary>
    /// <param name="connection"></param>
    public void ChangeAcquireAll(NpgsqlConnection connection)
    {
      // Touches only acquire_all and leaves last_status_update and prcdb_timestamp unchanged,
      // unlike the other Change methods.
      NpgsqlCommand command = connection.CreateCommand();
      command.CommandText = @"UPDATE controller
                  SET    acquire_all = :acquire_all
                  WHERE  name = :name";
      command.Parameters.AddWithValue("acquire_all", AcquireAllEvents);
      command.Parameters.AddWithValue("name",        PressControl.HostName);
      command.ExecuteNonQuery();
    }

    /// <summary>
    /// ChangeConnectionStatus
    /// </summary>
    /// <param name="connection"></param>
    public void ChangeConnectionStatus(NpgsqlConnection connection)
    {
      NpgsqlCommand command = connection.CreateCommand();
      command.CommandText = @"UPDATE controller
                  SET    connection_status  = :connection_status,
                         last_status_update = :last_status_update,
                         prcdb_timestamp    = :prcdb_timestamp
                  WHERE  name = :name";

      command.Parameters.AddWithValue("connection_status", ConnectStatus);
      // StatusUpdate.Value is read without a null check, so StatusUpdate must be assigned before
      // calling. The new status and its time are written in the same statement.
      command.Parameters.AddWithValue("last_status_update", StatusUpdate.Value);
      // The parameter is added on both paths, so the :prcdb_timestamp placeholder in the SQL
      // always has a binding.
      if(PrcdbTimestamp != null)
        command.Parameters.AddWithValue("prcdb_timestamp", PrcdbTimestamp.Value);
      else
        command.Parameters.AddWithValue("prcdb_timestamp", null);

      command.Parameters.AddWithValue("name", PressControl.HostName);      // Host name in DB must be unique
      command.ExecuteNonQuery();
    }

    /// <summary>
    /// ChangeDataAcquisitionStatus
    /// </summary>
    /// <param name="connection"></param>
    public void ChangeDataAcquisitionStatus(NpgsqlConnection connection)
    {
      NpgsqlCommand command = connection.CreateCommand();
      command.CommandText = @"UPDATE controller
                  SET    data_acquisition_status = :data_acquisition_status,
                         last_status_update      = :last_status_update,
                         prcdb_timestamp         = :prcdb_timestamp
                  WHERE  name = :name";

      // Same shape as ChangeConnectionStatus, but writes data_acquisition_status and leaves
      // connection_status as it is.
      command.Parameters.AddWithValue("data_acquisition_status", DataAcquisitionStatus);
      command.Parameters.AddWithValue("last_status_update", StatusUpdate.Value);
      if(PrcdbTimestamp != null)
        command.Parameters.AddWithValue("prcdb_timestamp", PrcdbTimestamp.Value);
      else
        command.Parameters.AddWithValue("prcdb_timestamp", null);

      command.Parameters.AddWithValue("name", PressControl.HostName);      // Host name in DB must be unique
      command.ExecuteNonQuery();
    }

    /// <summary>
    /// ConfigurationUpdate
    /// </summary>
    public SystemTimestamp ConfigurationUpdate { get; set; }

    /// <summary>
    /// ConnectStatus
    /// </summary>
    public bool ConnectStatus { get; set; }

    /// <summary>
    /// DataAcquisition
    /// </summary>
    public bool DataAcquisition { get; set; }

    /// <summary>
    /// DataAcquisitionStatus
    /// </summary>
    public bool DataAcquisitionStatus { get; set; }

    /// <summary>
    /// DeactivateController
    /// </summary>
    /// <param name="connection"></param>
    public void DeactivateController(NpgsqlConnection connection)
    {
      // Any failure is rethrown as DataAccessException with the original as the inner exception.
      // This includes a null ConfigurationUpdate as well as a database error.
      try
      {
      NpgsqlCommand command = connection.CreateCommand();
      // Sets active to false rather than deleting the row, so the controller keeps its id.
      // UpdateCommand writes Registered back into active.
      command.CommandText = @"UPDATE controller
                                              SET    active                    = 'false',
                                                     last_configuration_update = :last_configuration_update,
                                                     prcdb_timestamp           = :prcdb_timestamp
                                              WHERE  name = :name";

      command.Parameters.AddWithValue("last_configuration_update", ConfigurationUpdate.Value);
      if(PrcdbTimestamp != null)
        command.Parameters.AddWithValue("prcdb_timestamp", PrcdbTimestamp.Value);
      else
        command.Parameters.AddWithValue("prcdb_timestamp", null);

      command.Parameters.AddWithValue("name", PressControl.HostName);      // Host name in DB must be unique
      command.ExecuteNonQuery();

      // Registered is cleared only after ExecuteNonQuery returns. If the update throws, the flag
      // keeps its previous value.
      Registered = false;
     }
      catch(Exception e)
      {
        throw new DataAccessException("Deactivate controller", e);
      }
    }

    /// <summary>
    /// FindControllerId
    /// </summary>
    /// <param name="connection"></param>
    /// <returns></returns>
    public long FindControllerId(NpgsqlConnection connection)
    {
      // Public wrapper around the inherited FindId. This mapper's FindIdCommand selects
      // controller_id by host name.
      return FindId(connection);
    }

    /// <summary>
    /// PrcdbTimestamp
    /// </summary>
    public Timestamp PrcdbTimestamp { get; set; }

    /// <summary>
    /// PressControl
    /// </summary>
    public PressControl PressControl { get; set; }

    /// <summary>
    /// Registered
    /// </summary>
    public bool Registered { get; set; }

    /// <summary>
    /// Gets or sets the simulation.
    /// </summary>
    /// <value>
    /// The simulation.
    /// </value>
    public bool Simulation { get; set; }

    /// <summary>
    /// StatusUpdate
    /// </summary>
    public SystemTimestamp StatusUpdate { get; set; }

    #region BaseDataMapper implementation

    /// <summary>
    /// FindIdCommand
    /// </summary>
    /// <param name="command"></param>
    /// <returns></returns>
    protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
    {
      // Matches on name alone, so the result depends on host names being unique among controller
      // rows.
      command.CommandText = @"SELECT controller_id FROM controller WHERE name = :name";
      command.Parameters.AddWithValue(":name", PressControl.HostName);
      return command;
    }

    /// <summary>
    /// InsertCommand
    /// </summary>
    /// <param name="insertCommand"></param>
    /// <returns></returns>
    protected override NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand)
    {
      // A new row always starts with active true and both status columns false, whatever
      // Registered, ConnectStatus and DataAcquisitionStatus hold. prcdb_timestamp is not written
      // on insert.
      insertCommand.CommandText = @"INSERT INTO controller (name,   active,  data_acquisition,  simulation, connection_status, data_acquisition_status, acquire_all,  last_configuration_update)
                                  VALUES (:name, :active, :data_acquisition, :simulation, false,             false,                  :acquire_all, :last_configuration_update)";

      insertCommand.Parameters.AddWithValue("name",                     PressControl.HostName);            // Host name in DB must be unique
      insertCommand.Parameters.AddWithValue("active",                   true);                            // Set new controller active by default
      insertCommand.Parameters.AddWithValue("data_acquisition",         DataAcquisition);
      insertCommand.Parameters.AddWithValue("simulation",               Simulation);
      insertCommand.Parameters.AddWithValue("acquire_all",              AcquireAllEvents);
      insertCommand.Parameters.AddWithValue("last_configuration_update", ConfigurationUpdate.Value);

      return insertCommand;
    }

    /// <summary>
    /// UpdateCommand
    /// </summary>
    /// <param name="updateCommand"></param>
    /// <returns></returns>
    protected override NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand)
    {
      // Here active comes from Registered. Updating through a mapper whose Registered is still
      // false, the constructor default, marks the controller inactive.
      updateCommand.CommandText = @"UPDATE controller
                  SET    active                    = :active,
                         data_acquisition          = :data_acquisition,
                         simulation                = :simulation,
                         acquire_all               = :acquire_all,
                         last_configuration_update = :last_configuration_update,
                         prcdb_timestamp           = :prcdb_timestamp
                  WHERE  name = :name";    // Host name is a unique identifier for a controller

      updateCommand.Parameters.AddWithValue("active",                   Registered);
      updateCommand.Parameters.AddWithValue("data_acquisition",         DataAcquisition);
      updateCommand.Parameters.AddWithValue("simulation",               Simulation);
      updateCommand.Parameters.AddWithValue("acquire_all",              AcquireAllEvents);
      updateCommand.Parameters.AddWithValue("last_configuration_update", ConfigurationUpdate.Value);
      // Uses the same optional-timestamp binding as the status methods.
      if(PrcdbTimestamp != null)
        updateCommand.Parameters.AddWithValue("prcdb_timestamp", PrcdbTimestamp.Value);
      else
        updateCommand.Parameters.AddWithValue("prcdb_timestamp", null);

      updateCommand.Parameters.AddWithValue("name", PressControl.HostName);    // Host name is a unique identifier for a controller

      return updateCommand;
    }

    #endregion
  }
}
