using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;
using log4net;

namespace EvmeVan.Db.Services.DataAcquisition
{
    /// <summary>
    /// PC's "AnyParameterChanged" notification is dispatched to the according job that updates all of the parameters
    /// kept in memory and stored to database.
    /// </summary>
    internal class AnyParameterChangedJob : JobBase
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof (JobHandler));

        /// <summary>
        /// Constructor for creation of a "AnyParameterChangedJob" job instance.
        /// </summary>
        /// <param name="jobContext">The common job context containing relevant information.</param>
        /// <param name="eventTimestamp">The timestamp of the incoming event that triggers the job.</param>
        /// <param name="invokeId">The invoke ID of the incoming event that triggers the job.</param>
        internal AnyParameterChangedJob(IJobContext jobContext, Timestamp eventTimestamp, System.Guid invokeId)
            : base(jobContext, eventTimestamp, invokeId)
        {
        }

        /// <summary>
        /// Executes a job triggered by receiving the ANY_PARAMETER_CHANGED event call. This job updates all parameters cached
        /// in the Archiving Service (called from PC) and update the parameters in the database (called from DB).
        /// </summary>
        internal override void Execute()
        {
            var parameterDefinitionPackage = JobContext.CurrentProject.ParameterDefinitionPackage;

            var parameterValuePackage =
                JobContext.Connection.ProcessPresetTransfer.ReadParameterValuePackage(parameterDefinitionPackage);
            JobContext.CurrentSystemDataSet.ReplaceParameterValuePackage(parameterValuePackage);

            // Update all parameters in the database:
            var parameterValueFile = parameterValuePackage.GetParameterValueFile();
            if (parameterValueFile != null)
            {
                JobContext.DataStorageChannel.ProcessPresetStorage.StoreParameter(parameterValueFile, EventTimestamp);
            }

            // re-read and store all axis-specific parameters
            foreach (Axis axis in parameterValuePackage.AxisConfiguration)
            {
                parameterValueFile = parameterValuePackage.GetParameterValueFile(axis);
                if (parameterValueFile != null)
                {
                    JobContext.DataStorageChannel.ProcessPresetStorage.StoreParameter(parameterValueFile, axis, EventTimestamp);
                }
            }

            JobContext.Connection.ProcessPresetTransfer.ConfirmEvent(InvokeId);
        }
    }
}
