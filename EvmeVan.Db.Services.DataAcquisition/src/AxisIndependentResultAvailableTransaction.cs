using System;
using System.Globalization;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;
using log4net;

namespace EvmeVan.Db.Services.DataAcquisition
{
    [DataContract]
    internal class AxisIndependentResultAvailableTransaction : Transaction
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof (AxisIndependentResultAvailableTransaction));
        [DataMember(Name = "AxisIndependentResultAcquisitionSetting")]
        private ProcessResultAcquisitionSetting _axisIndependentResultAcquisitionSetting;

        /// <summary>
        /// AxisIndependentResultPackage to store performed process result that is linked to the transaction object.
        /// </summary>
        [DataMember(Name = "AxisIndependentResultPackage")]
        private AxisIndependentResultPackage _axisIndependentResultPackage;

        [DataMember(Name = "GroupId")]
        private readonly int _groupId;

        ///<summary>
        /// Constructor. This constructor initializes the transaction. The job 'PressResultAvailableJob' passes the relevat
        /// information, i.e. the job context, the host name of the calling PC, the timestamp of the PC host event and the
        /// job.
        ///</summary>
        internal AxisIndependentResultAvailableTransaction(IJobContext transactionContext, Timestamp eventTimestamp, int groupId)
            : base(transactionContext, eventTimestamp)
        {
            _groupId = groupId;

            if (Logger.IsDebugEnabled)
            {
                var s = String.Format(CultureInfo.InvariantCulture, Resources.TransactionCreated, HostName, this);
                Logger.Debug(s);
            }
        }

        /// <summary>
        /// Transactional part 1: Performs the data acquisition from PC.
        /// </summary>
        protected override void PerformDataAcquisitionFromPressControl()
        {
            ObserverDefinitionFile observerDefinitionFile = null;

            if (TransactionContext.CurrentProject.ObserverDefinitionPackage != null)
            {
                observerDefinitionFile = TransactionContext.CurrentProject.ObserverDefinitionPackage.
                    GetObserverDefinitionFile();
            }

            var result = TransactionContext.CurrentSystemDataSet.Settings.ReadAxisIndependentResultSettings();

            _axisIndependentResultAcquisitionSetting = result.Item1;
            var observerValueAcquisitionSetting = result.Item2;

            // Call PC software hook for reading axis independent result, only if setting is enabled
            if (_axisIndependentResultAcquisitionSetting == ProcessResultAcquisitionSetting.AcquisitionEnabled)
            {
                _axisIndependentResultPackage = TransactionContext.Connection.ProcessResultTransfer.
                    ReadAxisIndependentResultPackage(EventTimestamp, observerDefinitionFile, _groupId, observerValueAcquisitionSetting);

                _axisIndependentResultPackage.PressControlProperties = TransactionContext.CurrentPressControlProperties;

                _axisIndependentResultPackage.ObsDefFile_NT = observerDefinitionFile;
                _axisIndependentResultPackage.HostName_NT = TransactionContext.
                                                                PressControlConfigurationEntry.PressControl.
                                                                HostName;

                var projectName = TransactionContext.CurrentProject.Name;
                var index = projectName.IndexOf("/");
                var subName = projectName.Substring(0, index);

                // NOTE: We must be agreed about this composition!
                _axisIndependentResultPackage.RelatedProjectVariantName = projectName;
                _axisIndependentResultPackage.RelatedProjectName = subName;
            }
            else
            {
                var s = String.Format(CultureInfo.InvariantCulture, Resources.DataAcquisitionSettingForJob,
                                      TransactionContext.PressControlConfigurationEntry.PressControl.HostName,
                                      _axisIndependentResultAcquisitionSetting, this);
                Logger.Debug(s);
            }
        }

        /// <summary>
        /// Transactional part 2: Performs the data storage to database.
        /// </summary>
        protected override void PerformDataStorageToDatabase()
        {
            // Axis independent

            if (_axisIndependentResultAcquisitionSetting == ProcessResultAcquisitionSetting.AcquisitionEnabled)
            {
                TransactionContext.DataStorageChannel.ProcessResultStorage.StoreAxisIndependentResultPackage(
                    _axisIndependentResultPackage);
            }
        }
    }
}
