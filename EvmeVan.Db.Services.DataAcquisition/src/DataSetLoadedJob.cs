/*
 * Refreshes the cached system data set after the press control reports a newly loaded data set. It
 * reads the data set for the project currently held in the job context and replaces
 * `JobContext.CurrentSystemDataSet` with it, which later jobs and transactions then read. It then
 * confirms the event by its invoke id. Nothing is written to the database here.
 */
using System;
using System.Globalization;
using log4net;
using EvmeVan.Communication;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.Services.DataAcquisition
{
    internal class DataSetLoadedJob
        : JobBase
    {

        internal DataSetLoadedJob(IJobContext jobContext, Timestamp eventTimestamp, Guid invokeId)
            : base(jobContext, eventTimestamp, invokeId)
        {
        }

        internal override void Execute()
        {
            var connection = JobContext.Connection;

            Logger.Debug("Read the system data set from press control and update the cache.");

            Logger.Debug(String.Format(CultureInfo.InvariantCulture, "Start reading from ZENTANOR {0}", this));
            // The read uses whatever project is cached at this moment, and the result overwrites
            // the context's data set for every job that runs after this one.
            JobContext.CurrentSystemDataSet = connection.ProcessPresetTransfer.ReadSystemDataSet(JobContext.CurrentProject);
            Logger.Debug(String.Format(CultureInfo.InvariantCulture, "Finished reading from ZENTANOR {0}", this));

            Logger.Debug(String.Format(CultureInfo.InvariantCulture, "Start confirming to ZENTANOR {0}", this));
            // The confirmation is reached only after the read returns, so an exception from the
            // read leaves the event unconfirmed.
            connection.ProcessPresetTransfer.ConfirmEvent(InvokeId);
            Logger.Debug(String.Format(CultureInfo.InvariantCulture, "Finished confirming to ZENTANOR {0}", this));
        }

        private static readonly ILog Logger = LogManager.GetLogger(typeof(JobHandler));
    }
}
