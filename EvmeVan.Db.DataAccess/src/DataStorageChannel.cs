/*
 * Binds one press control to the shared database adapter and exposes that binding through several
 * storage interfaces, all backed by this same object. Most calls check their arguments, then
 * forward to the adapter together with the bound press control, so callers never pass the control
 * themselves. Several preset store methods only validate and log, and write nothing. The
 * synchronization variants differ from their plain counterparts only in the true flag they pass on
 * to the adapter.
 */
using System;
using log4net;
using EvmeVan.Db.Common;
using EvmeVan.Db.Services;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.ProcessResult;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.DataAccess
{
    internal class DataStorageChannel : IDataStorageChannel, IProcessPresetStorage,
                                        IProcessResultStorage, IPressControlPropertiesStorage
    {
        /// <summary>
        /// Shared by all channels and used for the debug and info traces in the store methods.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof (DataStorageChannel));

        internal DataStorageChannel(PressControl pressControl, PgDatabaseStoreAdapter databaseAdapter)
        {
            // Both values are fixed for the channel's life, because their setters are private and
            // are called only here.
            PressControl = pressControl;
            DatabaseAdapter = databaseAdapter;
        }

        internal PressControl PressControl { get; private set; }

        /// <summary>
        /// The adapter is private, so it can only be reached through this channel's methods.
        /// </summary>
        private PgDatabaseStoreAdapter DatabaseAdapter { get; set; }

        #region IDataStorageChannel implementation

        /// <summary>
        /// Reports on the database through the shared adapter. The call takes no press control, so
        /// the result does not depend on this channel.
        /// </summary>
        public DatabaseAccessResult Check()
        {
            return DatabaseAdapter.Check();
        }

        /// <summary>
        /// Returns this object, as do the two properties below. All three views therefore share the
        /// press control and adapter and need no separate setup.
        /// </summary>
        public IPressControlPropertiesStorage PressControlPropertiesStorage
        {
            get { return this; }
        }

        public IProcessPresetStorage ProcessPresetStorage
        {
            get { return this; }
        }

        public IProcessResultStorage ProcessResultStorage
        {
            get { return this; }
        }

        #endregion IDataStorageChannel implementation

        #region IPressControlConfigurationStorage implementation

        /// <summary>
        /// Rejects a null entry, an entry without a press control (both reported under the entry's
        /// parameter name) and a null system timestamp before the adapter is called.
        /// </summary>
        public void StoreConfigurationEntry_(PressControlConfigurationEntry pressControlConfigurationEntry, SystemTimestamp systemTimestamp)
        {
            if (pressControlConfigurationEntry == null)
                throw new ArgumentNullException("pressControlConfigurationEntry");
            if (pressControlConfigurationEntry.PressControl == null)
                throw new ArgumentNullException("pressControlConfigurationEntry");
            if (systemTimestamp == null)
                throw new ArgumentNullException("systemTimestamp");

            DatabaseAdapter.SavePressControlConfiguration(pressControlConfigurationEntry, systemTimestamp);
        }

        #endregion IPressControlConfigurationStorage implementation

        #region IPressControlStatusStorage implementation

        /// <summary>
        /// Both overloads reject a null entry or system timestamp before writing the status.
        /// </summary>
        public void StoreStatusEntry(PressControlStatusEntry pressControlStatusEntry,
                                     SystemTimestamp systemTimestamp)
        {
            if (pressControlStatusEntry == null)
                throw new ArgumentNullException("pressControlStatusEntry");
            if (systemTimestamp == null)
                throw new ArgumentNullException("systemTimestamp");

            // Passes null as the third argument, which is the only difference from the overload
            // below.
            DatabaseAdapter.SavePressControlStatus_NT(pressControlStatusEntry, systemTimestamp, null);
        }

        /// <summary>
        /// Here the extra timestamp may be null; it is forwarded without a check.
        /// </summary>
        public void StoreStatusEntry(PressControlStatusEntry pressControlStatusEntry,
                                     SystemTimestamp systemTimestamp, Timestamp timestamp)
        {
            if (pressControlStatusEntry == null)
                throw new ArgumentNullException("pressControlStatusEntry");
            if (systemTimestamp == null)
                throw new ArgumentNullException("systemTimestamp");

            DatabaseAdapter.SavePressControlStatus_NT(pressControlStatusEntry, systemTimestamp, timestamp);
        }

        #endregion IPressControlStatusStorage implementation

        #region IPressControlPropertiesStorage implementation

        /// <summary>
        /// Unlike most store methods here, no argument is checked. Values go to the adapter as
        /// given, with false as the last argument.
        /// </summary>
        public void StorePressControlProperties(EntityModel.PressControlProperties pressControlProperties,
            Timestamp timestamp)
        {
            DatabaseAdapter.StorePressControlProperties(PressControl, pressControlProperties, timestamp, false);
        }

        public void StorePressControlPropertiesForSynchronization(
            EntityModel.PressControlProperties pressControlProperties,
            Timestamp timestamp)
        {
            // Same adapter call as above, but with true as the last argument.
            DatabaseAdapter.StorePressControlProperties(PressControl, pressControlProperties, timestamp, true);
        }

        #endregion IPressControlPropertiesStorage implementation

        #region IProcessPresetStorage implementation

        /// <summary>
        /// Validates all three arguments and then only logs; no parameter data reaches the
        /// database.
        /// </summary>
        public void StoreParameter(EntityModel.ProcessPreset.ParameterValueFile parameterValueFile, EntityModel.Axis axis,
            Timestamp timestamp)
        {
            if (parameterValueFile == null)
                throw new ArgumentNullException("parameterValueFile");
            if (axis == null)
                throw new ArgumentNullException("axis");
            if (timestamp == null)
                throw new ArgumentNullException("timestamp");

            Logger.Debug("The axis dependent parameters will not be stored anymore.");
        }

        /// <summary>
        /// Like the overload above, this only validates and writes a debug message.
        /// </summary>
        public void StoreParameter(EntityModel.ProcessPreset.ParameterValueFile parameterValueFile, Timestamp timestamp)
        {
            if (parameterValueFile == null)
                throw new ArgumentNullException("parameterValueFile");
            if (timestamp == null)
                throw new ArgumentNullException("timestamp");

            Logger.Debug("The axis independent parameters will not be stored anymore.");
        }

        /// <summary>
        /// Project, data set and timestamp must all be non-null, otherwise ArgumentNullException is
        /// thrown before any adapter call.
        /// </summary>
        public void StoreProject(EntityModel.ProcessPreset.Project project,
                                 EntityModel.ProcessPreset.SystemDataSet systemDataSet,
                                 Timestamp timestamp)
        {
            if (project == null)
                throw new ArgumentNullException("project");
            if (systemDataSet == null)
                throw new ArgumentNullException("systemDataSet");
            if (timestamp == null)
                throw new ArgumentNullException("timestamp");

            Logger.Debug("The project will not be stored anymore. (StoreProject)");
            // Forwards with false as the last flag; StoreProjectForSynchronization makes the same
            // call with true.
            DatabaseAdapter.StoreProject_Exp(PressControl, project, systemDataSet, timestamp, false);
        }

        public void StoreProjectForSynchronization(EntityModel.ProcessPreset.Project project,
                                                   EntityModel.ProcessPreset.SystemDataSet systemDataSet,
            Timestamp timestamp)
        {
            if (project == null)
                throw new ArgumentNullException("project");
            if (systemDataSet == null)
                throw new ArgumentNullException("systemDataSet");
            if (timestamp == null)
                throw new ArgumentNullException("timestamp");

            Logger.Debug("Function 'StoreProjectForSynchronization' in DataStorageChannel.cs");
            DatabaseAdapter.StoreProject_Exp(PressControl, project, systemDataSet, timestamp, true);
        }

        public void StoreProductData(EntityModel.ProcessPreset.Project project,
                                     EntityModel.ProcessPreset.SystemDataSet systemDataSet,
            Timestamp timestamp)
        {
            if (project == null)
                throw new ArgumentNullException("project");
            if (systemDataSet == null)
                throw new ArgumentNullException("systemDataSet");
            if (timestamp == null)
                throw new ArgumentNullException("timestamp");

            Logger.Info("Function 'StoreProductData' in DataStorageChannel.cs");
            // Hands the project and data set on as a product data package, always with true as the
            // last flag.
            DatabaseAdapter.StoreProductDataPackage(PressControl, project, systemDataSet, timestamp, true);
        }

        public void StoreSystemDataSet(EntityModel.ProcessPreset.SystemDataSet systemDataSet,
            Timestamp timestamp)
        {
            if (systemDataSet == null)
                throw new ArgumentNullException("systemDataSet");
            if (timestamp == null)
                throw new ArgumentNullException("timestamp");

            Logger.Info("Function 'StoreSystemDatset' in DataStorageChannel.cs");
            // Stores the data set on its own, with no project and no flag.
            DatabaseAdapter.StoreDataSet_Exp(PressControl, systemDataSet, timestamp);
        }

        public void StoreTolerance(EntityModel.ProcessPreset.ToleranceFile toleranceFile, EntityModel.Axis axis,
            Timestamp timestamp)
        {
            if (toleranceFile == null)
                throw new ArgumentNullException("toleranceFile");
            if (axis == null)
                throw new ArgumentNullException("axis");
            if (timestamp == null)
                throw new ArgumentNullException("timestamp");

            // Like the parameter stores, this checks its arguments and logs but writes nothing.
            Logger.Debug("'StoreTolerance' in PgDatabaseStoreAdapter is not used anymore!");
        }

        /// <summary>
        /// Only the timestamp is checked. A null axis reaches the adapter unchanged, along with the
        /// caller's mode.
        /// </summary>
        public EntityModel.ProcessPreset.ToleranceFile ReadTolerances(EntityModel.Axis axis,
                                                                      Timestamp timestamp, int mode)
        {
            EntityModel.ProcessPreset.ToleranceFile toleranceFile = null;

            if (timestamp == null)
                throw new ArgumentNullException("timestamp");

            toleranceFile = DatabaseAdapter.ReadToleranceFile(PressControl, axis, timestamp, mode);

            return toleranceFile;
        }

        public EntityModel.ProcessPreset.ToleranceFile[] ReadToleranceFileArray(EntityModel.ProcessPreset.SystemDataSet systemDataSet,
                                                                      Timestamp timestamp, int mode)
        {
            EntityModel.ProcessPreset.ToleranceFile[] toleranceFileArray = null;

            if (timestamp == null)
                throw new ArgumentNullException("timestamp");

            toleranceFileArray = DatabaseAdapter.ReadToleranceFileArray(PressControl, timestamp, mode);

            return toleranceFileArray;
        }

        /// <summary>
        /// Reads the parameter file for the bound press control at the given timestamp; mode is
        /// handed through as given.
        /// </summary>
        public EntityModel.ProcessPreset.Parameter[] ReadParameters(Timestamp timestamp, int mode)
        {
            EntityModel.ProcessPreset.Parameter[] parameters = null;

            if (timestamp == null)
                throw new ArgumentNullException("timestamp");

            parameters = DatabaseAdapter.ReadParameterFile(PressControl, timestamp, mode);

            return parameters;

        }

        /// <summary>
        /// Import checks and deletion act on the bound press control. The integer status codes come
        /// from the adapter and are returned unchanged.
        /// </summary>
        public int CheckImportFile()
        {
            int ImportStatus = DatabaseAdapter.CheckImport(PressControl);

            return ImportStatus;
        }
        public bool DeleteImportFile()
        {
            // The initial true is always replaced by the adapter's result.
            bool Delstatus = true;

            Delstatus = DatabaseAdapter.DeleteImportedFile(PressControl);

            return Delstatus;
        }

        /// <summary>
        /// Same pattern as CheckImportFile: the zero start value is replaced by the adapter's
        /// status code.
        /// </summary>
        public int CheckImportData()
        {
            int ImpStatus = 0;

            ImpStatus = DatabaseAdapter.CheckImportData(PressControl);

            return ImpStatus;
        }
        #endregion IProcessPresetStorage implementation

        #region IProcessResultStorage implementation

        /// <summary>
        /// Result packages are passed on without a null check, together with the bound press
        /// control.
        /// </summary>
        public void StoreAxisIndependentResultPackage(AxisIndependentResultPackage axisIndependentResultPackage)
        {
            DatabaseAdapter.StoreIndependentResultPackage_Exp(PressControl, axisIndependentResultPackage);
        }

        public void StorePressResultPackage(PressResultPackage pressResultPackage)
        {
            DatabaseAdapter.StorePressResultPackage_Exp(PressControl, pressResultPackage);
        }

        #endregion IProcessResultStorage implementation

    }
}
