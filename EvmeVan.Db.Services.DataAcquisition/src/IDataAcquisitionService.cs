using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using EvmeVan.Communication;
using EvmeVan.Db.DataAccess;

namespace EvmeVan.Db.Services.DataAcquisition
{
    /// <summary>
    /// TheIDataAcquisitionService Interface
    /// </summary>
    /// <remarks>
    /// The class <see cref="DataAcquisitionService"/> implements this interface.
    /// 
    /// To guarantee the stability of the windows service, 
    /// all DataAcquisition-Exceptions must be inside the try-catch-block in DataAcquisition.cs in Task.Run. 
    /// These exceptions must not be thrown back to the service at all!!!
    /// 
    /// 
    /// </remarks>
    public interface IDataAcquisitionService
    {
        /// <summary>
        /// This state informs if the service is intended to run or is stopped.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Start operation executed after Service was started on the host.
        /// </summary>
        /// <param name="dataStorage">Configured dataStorage.</param>
        /// <param name="communicationAccess">Configured communicationAccess.</param>
        /// <param name="pressControlConfiguration">Configured pressControlConfiguration.</param>
        /// <param name="auxiliaryStorageFolderPath">Path where service can store data whose transfer to dataStorage failed.</param>
        void Start(
            [NotNull] IDataStorage dataStorage,
            [NotNull] ICommunicationAccess communicationAccess,
            [NotNull] PressControlConfiguration pressControlConfiguration,
            [NotNull] string auxiliaryStorageFolderPath);

        /// <summary>
        /// Restart operation to intentionally break and restart connection to optically monitored press.
        /// </summary>
        /// <param name="updatedPressControlConfiguration">Updated pressControlConfiguration.</param>
        void Restart([NotNull] PressControlConfiguration updatedPressControlConfiguration);

        /// <summary>
        /// Stop operation executed before Service was stopped on the host.
        /// </summary>
        void Stop();

        void Start_ReadJob();

        void Start_WriteJob();
    }

    /// <summary>
    /// Structure passing all required information to transactional jobs performing a transaction.
    /// </summary>
    internal interface IJobContext
    {
        /// <summary>
        /// Returns the configuration for the concerning pressControl.
        /// </summary>
        PressControlConfigurationEntry PressControlConfigurationEntry { [UsedImplicitly] [NotNull] get; }

        /// <summary>
        /// Returns channel suitable for connecting to optically monitored press.
        /// </summary>
        [NotNull]
        EvmeVan.Communication.IConnection Connection { get; }

        /// <summary>
        /// Returns channel suitable for storing new chanelendar event.
        /// </summary>
        IDataStorageChannel DataStorageChannel { get; }

        DataStorageState CurrentDataStorageState { get; }

        EvmeVan.EntityModel.PressControlProperties CurrentPressControlProperties { get; set; }

        EvmeVan.EntityModel.ProcessPreset.Project CurrentProject { get; set; }

        // ReSharper disable once InconsistentNaming
        EvmeVan.EntityModel.ProcessPreset.SystemDataSet CurrentSystemDataSet { get; set; }

        EvmeVan.EntityModel.ProcessPreset.ToleranceFile CurrentTolerances { get; set; }
        EvmeVan.EntityModel.ProcessPreset.ToleranceFile[] CurrentToleranceFileArray { get; set; }
        EvmeVan.EntityModel.ProcessPreset.Parameter[] CurrentParameterArray { get; set; }

        void SetDataStorageState(DataStorageState newDataStorageState);
    }
}
