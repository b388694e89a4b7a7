/*
 * Carries one axis's press result from the press control to the database as a serializable
 * transaction in two steps. Acquisition takes the tolerance, observer and parameter files for the
 * axis from the cached project and system data set, and reads the acquisition settings. Only when
 * acquisition is enabled does it fetch the press result package and annotate it with context data.
 * Storage depends on the setting and package that acquisition leaves in fields, so acquisition has
 * to run first on the same instance. Those fields are data members, so the state travels with a
 * serialized transaction.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using log4net;
using EvmeVan.Communication;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessResult;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Db.Services.DataAcquisition
{
    /// <summary>
    /// Represents DataAcquisition-Job, it runs from DataAcquisition
    /// up to DataStorage.
    /// </summary>
    [DataContract]
    internal class PressResultAvailableTransaction : Transaction
    {
        /// <summary>
        /// Builds a one-line log description; the type name is left-aligned and padded to 35
        /// characters, so the 31-character "PressResultAvailableTransaction" gets 4 trailing spaces
        /// before "-&gt;".
        /// </summary>
        public override String ToString()
        {
            String toString;
            // A first attempt prints no retry count; from the first retry on, the line starts
            // with, for example, "RetryCount=2 " so retried transactions stand out in the log.
            if (RetryCount < 1)
            {
                toString = String.Format(CultureInfo.InvariantCulture,
                                         "{0,-35}-> EventTimestamp={1} State={2} Axis={3} InvokeId={4}",
                                         GetType().Name,
                                         EventTimestamp,
                                         State,
                                         _axis,
                                         InvokeId);
            }
            else
            {
                toString = String.Format(CultureInfo.InvariantCulture,
                                         "RetryCount={0} {1,-35}-> EventTimestamp={2} State={3} Axis={4} InvokeId={5}",
                                         RetryCount,
                                         GetType().Name,
                                         EventTimestamp,
                                         State,
                                         _axis,
                                         InvokeId);
            }
            return toString;
        }

        /// <summary>
        /// Fixed at construction, it selects which per-axis files and settings are read and is
        /// serialized under the name "Axis".
        /// </summary>
        [DataMember(Name = "Axis")]
        private readonly Axis _axis;

        /// <summary>
        /// Set only during acquisition and checked again by storage; until acquisition runs, it
        /// holds the default value of the enum type.
        /// </summary>
        [DataMember(Name = "PressResultAcquisitionSetting")]
        private ProcessResultAcquisitionSetting _pressResultAcquisitionSetting;

        /// <summary>
        /// Assigned only when acquisition is enabled, and read by storage only in that same case.
        /// </summary>
        [DataMember(Name = "PressResultPackage")]
        private PressResultPackage _pressResultPackage;

        internal PressResultAvailableTransaction(
            IJobContext transactionContext,
            Timestamp eventTimestamp,
            Axis axis)
            : base(transactionContext, eventTimestamp)
        {
            _axis = axis;

            // The guard skips formatting the message, including the `ToString` call on this
            // transaction, when debug logging is off.
            if (Logger.IsDebugEnabled)
            {
                var logMessage = String.Format(CultureInfo.InvariantCulture,
                                               Resources.TransactionCreated,
                                               HostName,
                                               this);
                Logger.Debug(logMessage);
            }
        }

        protected override void PerformDataAcquisitionFromPressControl()
        {
            // read cached parameter (value, isActive) commissioning set points

            ToleranceFile activeToleranceFile = TransactionContext.CurrentSystemDataSet.TolerancePackage.GetToleranceFile(_axis);
            // The tolerance file comes from the cached system data set, while the observer
            // definition is optional: without an observer definition package, null is passed to
            // the press control read and put on the package.
            ObserverDefinitionFile activeObserverDefinition = null;
            if (TransactionContext.CurrentProject.ObserverDefinitionPackage != null)
            {
                activeObserverDefinition = TransactionContext.CurrentProject.ObserverDefinitionPackage.GetObserverDefinitionFile(_axis);
            }
            ParameterDefinitionFile activeAxisDependentParameterDefinition;
            activeAxisDependentParameterDefinition = TransactionContext.CurrentProject.ParameterDefinitionPackage.GetParameterDefinitionFile(_axis);

            ParameterValueFile activeAxisDependentParameterValue =
                TransactionContext.CurrentSystemDataSet.ParameterValuePackage.GetParameterValueFile(_axis);

            // Stays null when the project has no parameter definition package and is attached to
            // the package that way.
            ParameterDefinitionFile activeAxisIndependentParameterDefinition = null;
            if (TransactionContext.CurrentProject.ParameterDefinitionPackage != null)
            {
                activeAxisIndependentParameterDefinition = TransactionContext.CurrentProject.ParameterDefinitionPackage.GetParameterDefinitionFile();
            }

            ParameterValueFile activeAxisIndependentParameterValue =
                TransactionContext.CurrentSystemDataSet.ParameterValuePackage.GetParameterValueFile();

            // read settings as defined in MDD, contained in header elements

            Tuple<ProcessResultAcquisitionSetting, CurveFileAcquisitionSetting, ObserverValueAcquisitionSetting>
                pressResultSetting = TransactionContext.CurrentSystemDataSet.Settings.ReadPressResultSettings(_axis);

            // The first setting gates both acquisition and storage, and the other two are passed
            // through to the press result read.
            _pressResultAcquisitionSetting = pressResultSetting.Item1;
            CurveFileAcquisitionSetting curveFileAcquisitionSetting = pressResultSetting.Item2;
            ObserverValueAcquisitionSetting observerValueAcquisitionSetting = pressResultSetting.Item3;

            // acquire press result package from press control

            if (_pressResultAcquisitionSetting == ProcessResultAcquisitionSetting.AcquisitionEnabled)
            {
                // Fetches the result for this event timestamp and axis, together with the
                // tolerance and observer definitions currently cached.
                _pressResultPackage = TransactionContext.Connection.ProcessResultTransfer.ReadPressResultPackage(
                    EventTimestamp,
                    _axis,
                    activeToleranceFile,
                    activeObserverDefinition,
                    curveFileAcquisitionSetting,
                    observerValueAcquisitionSetting);

                // Annotates the package with the context data in effect at acquisition time: press
                // control properties, host name and the data set name.
                _pressResultPackage.PressControlProperties = TransactionContext.CurrentPressControlProperties;
                _pressResultPackage.HostName_NT = TransactionContext.PressControlConfigurationEntry.PressControl.HostName;

                _pressResultPackage.ObsDefFile_NT = activeObserverDefinition;
                _pressResultPackage.DatasetName_NT = TransactionContext.CurrentSystemDataSet.Name;

                // The project name is cut at its first "/": for "Main/V2", "Main" goes into
                // `RelatedProjectName` and "Main/V2" into `RelatedProjectVariantName`; a name
                // without "/" is used whole for both.
                string fullName = TransactionContext.CurrentProject.Name;
                int index = fullName.IndexOf(@"/");
                string variantName = index >= 0 ? fullName.Substring(0, index) : fullName;

                _pressResultPackage.RelatedProjectVariantName = fullName;
                _pressResultPackage.RelatedProjectName = variantName;


                // Attaches the axis-dependent and axis-independent definition and value files
                // gathered at the start of the method.
                _pressResultPackage.ToleranceFile_NT = activeToleranceFile;
                _pressResultPackage.ParDefFile_NT = activeAxisDependentParameterDefinition;
                _pressResultPackage.ParValFile_NT = activeAxisDependentParameterValue;
                _pressResultPackage.ParAxisIndDefFile_NT = activeAxisIndependentParameterDefinition;
                _pressResultPackage.ParAxisIndValFile_NT = activeAxisIndependentParameterValue;
            }
            else
            {
                // With acquisition disabled, nothing is read from the press control, and only a
                // debug message with host name, setting and this transaction is logged.
                var logMessage = String.Format(CultureInfo.InvariantCulture,
                                               Resources.DataAcquisitionSettingForJob,
                                               TransactionContext.PressControlConfigurationEntry.PressControl.HostName,
                                               _pressResultAcquisitionSetting,
                                               this);
                Logger.Debug(logMessage);
            }
        }

        protected override void PerformDataStorageToDatabase()
        {
            // Writes only when the setting captured during acquisition was enabled; otherwise this
            // step stores nothing.
            if (_pressResultAcquisitionSetting == ProcessResultAcquisitionSetting.AcquisitionEnabled)
            {
                var databaseTransferChannel = TransactionContext.DataStorageChannel;
                databaseTransferChannel.ProcessResultStorage.StorePressResultPackage(_pressResultPackage);
            }
        }

        private static readonly ILog Logger = LogManager.GetLogger(typeof(PressResultAvailableTransaction));
    }
}
