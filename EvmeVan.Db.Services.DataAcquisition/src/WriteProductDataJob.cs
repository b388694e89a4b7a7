using log4net;

namespace EvmeVan.Db.Services.DataAcquisition
{
    using System;
    using EvmeVan.EntityModel.Chronological;
    using EvmeVan.EntityModel.ProcessPreset;
    using log4net;
    using System.Globalization;


    /// <summary>
    /// PC's "Write product data" notification is dispatched to the according job that writes model data set 
    /// related to a specific product to the PC.
    /// </summary>
    internal class WriteProductDataJob : JobBase
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof (JobHandler));

        /// <summary>
        /// Constructor for creation of a "WriteProductDataJob" job instance.
        /// </summary>
        /// <param name="jobContext">The common job context containing relevant information.</param>
        /// <param name="eventTimestamp">The timestamp of the incoming event that triggers the job.</param>
        /// <param name="invokeId">The invoke ID of the incoming event that triggers the job.</param>
        internal WriteProductDataJob(IJobContext jobContext, Timestamp eventTimestamp, System.Guid invokeId)
            : base(jobContext, eventTimestamp, invokeId)
        {
        }

        /// <summary>
        /// Executes a job triggered by receiving the WRITE_PRODUCT_DATA event call. This job reads product data from the database and writes it to the PC.
        /// </summary>
        internal override void Execute()
        {
            var zero = 0;
            var start = DateTime.Now;
            Logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0,7:F2} ms WriteProductDataJob start", (DateTime.Now.Ticks - start.Ticks) / 10000.0));
            JobContext.Connection.EnsurePressControlHasFinishedStartupInitialization();

            JobContext.CurrentToleranceFileArray = JobContext.DataStorageChannel.ProcessPresetStorage.ReadToleranceFileArray(
                JobContext.CurrentSystemDataSet,
                EventTimestamp,
                zero);

            Logger.Debug(string.Format(CultureInfo.InvariantCulture,

                "{0,7:F2} ms ReadToleranceFileArray end", (DateTime.Now.Ticks - start.Ticks) / 10000.0));

            JobContext.CurrentParameterArray = JobContext.DataStorageChannel.ProcessPresetStorage.ReadParameters(EventTimestamp, zero);
            Logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0,7:F2} ms ReadParameters end", (DateTime.Now.Ticks - start.Ticks) / 10000.0));

            //Jetzt synchron mit Rückgabewert
            var result = JobContext.Connection.ProcessPresetTransfer.WriteTolerancesAndParameters(JobContext.CurrentToleranceFileArray, JobContext.CurrentParameterArray);
            Logger.Debug("Return value WriteTolerancesAndParameters: " + result);
            if (result < 0)
            {
                Logger.Error("WriteTolerancesAndParameters failed with error code: " + result);
                return;
            }
            Logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0,7:F2} ms WriteTolerancesAndParameters end", (DateTime.Now.Ticks - start.Ticks) / 10000.0));


            JobContext.Connection.ProcessPresetTransfer.ConfirmEvent(InvokeId);

            Logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0,7:F2} ms WriteProductDataJob end", (DateTime.Now.Ticks - start.Ticks) / 10000.0));
        }
    }
}
