using System.Globalization;
using System.Threading;
using EvmeVan.Communication;
using EvmeVan.Db.DataAccess;
using EvmeVan.EntityModel.Chronological;
using log4net;

namespace EvmeVan.Db.Services.DataAcquisition
{
    /// <summary>
    /// Data storage check job.
    /// </summary>
    internal class DataStorageCheckJob : JobBase
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof (DataStorageCheckJob));

        ///<summary>
        /// A constructor is required by the class 'InstantiatedJob'.
        ///</summary>
        ///<param name="jobContext">The common job context containing relevant information.</param>
        /// <param name="eventTimestamp">The timestamp of the incoming event that triggers the job.</param>
        /// <param name="invokeId">The invoke ID of the incoming event that triggers the job.</param>
        internal DataStorageCheckJob(IJobContext jobContext, Timestamp eventTimestamp, System.Guid invokeId)
            : base(jobContext, eventTimestamp, invokeId)
        {
        }

        /// <summary>
        /// Executes the check job by calling the data storage check and updating the data storage state accordingly.
        /// </summary>
        internal override void Execute()
        {
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("Data storage check started.");
            }

            var databaseAccessResult = JobContext.DataStorageChannel.Check();
            DataStorageState dataStorageState;

            if (databaseAccessResult.Succeeded)
            {
                dataStorageState = DataStorageState.DataStorageConnected;

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(string.Format(CultureInfo.InvariantCulture,  
                        "Data storage check succeeded. New state is {0}.", dataStorageState));
                }
            }
            else
            {
                Thread.Sleep(5000);
                // A repetive database access during failure case is reasonable. 
                // Hence the waiting avoids a log file overload.
                dataStorageState = DataStorageState.DataStorageDisconnected;

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(string.Format(CultureInfo.InvariantCulture, 
                        "Data storage check failed. New state is {0}.    Details: {1}", dataStorageState, databaseAccessResult));
                }
            }

            JobContext.SetDataStorageState(dataStorageState);
        }
    }
}
