using EvmeVan.Communication;
using EvmeVan.Db.DataAccess;
using EvmeVan.EntityModel.Chronological;
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Threading;
using log4net;

namespace EvmeVan.Db.Services.DataAcquisition
{
    [DataContract]
    internal abstract class Transaction
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof (Transaction));
        private int _step1DelayInMillisecondsForTesting;
        private int _step2DelayInMillisecondsForTesting;
        private int _step3DelayInMillisecondsForTesting;

        ///<summary>
        /// Constructor for derived classes containing the minimum required parameters for creating a transaction.
        ///</summary>
        internal Transaction(IJobContext transactionContext, Timestamp eventTimestamp)
        {
            if (transactionContext == null)
            {
                throw new ArgumentNullException("transactionContext");
            }

            if (eventTimestamp == null)
            {
                throw new ArgumentNullException("eventTimestamp");
            }

            TransactionContext = transactionContext;
            EventTimestamp = eventTimestamp;
            State = DataAcquisitionTransactionState.Created;
            RetryCount = -1;
            _step1DelayInMillisecondsForTesting = 0;
            _step2DelayInMillisecondsForTesting = 0;
            _step3DelayInMillisecondsForTesting = 0;
        }

        /// <summary>
        /// Gets the timestamp of the incoming event that triggers the transaction.
        /// </summary>
        [DataMember]
        internal Timestamp EventTimestamp { get; private set; }

        ///<summary>
        /// Gets the invoke ID of the incoming event that has instantiated the job.
        ///</summary>
        internal Guid InvokeId { get; private set; }

        /// <summary>
        /// Cleanup at the end of a transactional run: Reset the invoke ID because each invoke ID is assumed to be unique.
        /// </summary>
        internal void AfterExecution()
        {
            InvokeId = Guid.Empty;
        }

        /// <summary>
        /// Applies test helper values, i.e. delays between the transaction steps. This method is used by the service
        /// manager only during testing.
        /// </summary>
        /// <param name="step1DelayInMillisecondsForTesting">Delay between creation and the first step.</param>
        /// <param name="step2DelayInMillisecondsForTesting">Delay between the first and the second step.</param>
        /// <param name="step3DelayInMillisecondsForTesting">Delay between the second and the third step.</param>
        internal void ApplyTestHelperValues(int step1DelayInMillisecondsForTesting, int step2DelayInMillisecondsForTesting,
                                            int step3DelayInMillisecondsForTesting)
        {
            _step1DelayInMillisecondsForTesting = step1DelayInMillisecondsForTesting;
            _step2DelayInMillisecondsForTesting = step2DelayInMillisecondsForTesting;
            _step3DelayInMillisecondsForTesting = step3DelayInMillisecondsForTesting;
        }

        ///<summary>
        /// Increment the retry counter when the transaction is (re)executed. Final transactions are handled by the
        /// job handler using a <c>JobQueue</c>. Running transactions are handled by the job handler using
        /// a <c>Pool</c>. Transactions are always serialized during each step, e.g. after completing the first step
        /// and before completion of the last step. This are the reasons why there exists a specific retry counter.
        ///</summary>
        internal void BeforeExecution(System.Guid invokeId)
        {
            RetryCount++;
            InvokeId = invokeId;
        }

        ///<summary>
        /// Runs the transactional logic. Depending on the current transactional state the following steps are
        /// performed.
        /// Step 1: Read product data from PC
        /// Step 2: Store product data to DB
        /// Step 3: Send transaction confirmation to PC
        ///</summary>
        internal void Execute()
        {
            switch (State)
            {
                case DataAcquisitionTransactionState.Created:
                    // Transaction wasn't started yet, because the transaction was just instantiated or was deserialized.
                    State = DataAcquisitionTransactionState.Started;
                    if (IsLoggerEnabledHelper())
                    {
                        var s = String.Format(CultureInfo.InvariantCulture, Resources.TransactionStarted, HostName, this);
                        LoggerHelper(s);
                    }
                    DataAcquisition();

                    // Execute remaining transaction after fall-through.
                    // Next statement needed, because writing to delayed product data (PC: Step 3) should be prevented.
                    DataStorage();
                    DataAcquisitionConfirmation();
                    break;
                case DataAcquisitionTransactionState.Started:
                    // First transaction step failed during last execution and the data storage attempt should be repeated.
                    DataAcquisition();

                    // Execute remaining transaction after fall-through
                    // Next statement needed, because writing to delayed product data (PC: Step 3) should be prevented.
                    DataStorage();
                    DataAcquisitionConfirmation();
                    break;
                case DataAcquisitionTransactionState.SuccessInDataAcquisitionFromPressControl:
                    // First transaction step was successfully completed.
                    DataStorage();

                    // Execute remaining transaction after fall-through
                    // Next statement needed, because writing to delayed product data (PC: Step 3) should be prevented.
                    DataAcquisitionConfirmation();
                    break;
                case DataAcquisitionTransactionState.SuccessInDataStorageToDatabase:
                    // First and second transaction step were successfully completed.
                    // Next statement needed, because writing to delayed product data (PC: Step 3) should be prevented.
                    DataAcquisitionConfirmation();
                    break;
                case DataAcquisitionTransactionState.SuccessfullyCompleted:
                    // Complete transaction was performed successfully at least one time: After deserialisation 
                    // it was identified as completed transaction, so it needs to be acknowledged to PC.
                    var warning = String.Format(CultureInfo.InvariantCulture, Resources.TransactionConfirmingAgain,
                                          HostName, this);
                    // Since multiple writing may destroy the validity of the historic product data, we log a 
                    // warning message for post analysis. Hence the warning message may not occur during normal
                    // operation.
                    Logger.Warn(warning);
                    DataAcquisitionConfirmation();
                    break;
                default:
                    var exceptionText = String.Format(CultureInfo.InvariantCulture,
                                                      Resources.TransactionWithInvalidState, HostName, State);
                    throw new ArgumentOutOfRangeException(exceptionText);
            }

            // Finally set transaction state to completed
            State = DataAcquisitionTransactionState.SuccessfullyCompleted;
            if (IsLoggerEnabledHelper())
            {
                var s = String.Format(CultureInfo.InvariantCulture, Resources.TransactionFinished, HostName, this);
                LoggerHelper(s);
            }
        }

        ///<summary>
        /// Initializes a transaction instance after its deserialization.
        ///</summary>
        ///<param name="transactionContext">New created transaction context.</param>
        internal void InitializeAfterDeserialization(IJobContext transactionContext)
        {
            if (transactionContext == null)
                throw new ArgumentNullException("transactionContext");

            if (TransactionContext != null)
                throw new InvalidOperationException("Cannot apply context because it was already set.");

            TransactionContext = transactionContext;

            if (Logger.IsInfoEnabled)
            {
                var s = String.Format(CultureInfo.InvariantCulture, Resources.TransactionCreatedByDeserialization, HostName, this);
                Logger.Info(s);
            }
        }

        /// <summary>
        /// Gets the host name.
        /// </summary>
        protected string HostName
        {
            get
            {
                return TransactionContext.PressControlConfigurationEntry.PressControl.HostName;
            }
        }

        /// <summary>
        /// Performs a data acquisition confirmation and transaction completion towards to PC. Typical for PC
        /// is to use a software hook that will automatically release the access to other software requests.
        /// </summary>
        protected virtual void PerformDataAcquisitionConfirmationToPressControl()
        {
            TransactionContext.Connection.ProcessResultTransfer.ConfirmEvent(InvokeId);
        }

        ///<summary>
        /// Gets the retry count of an transaction. The retry counter is used by the job handler for transaction error
        /// handling.
        ///</summary>
        [DataMember]
        // ReSharper disable UnusedAutoPropertyAccessor.Local
        // ReSharper disable AutoPropertyCanBeMadeGetOnly.Local
        protected int RetryCount { get; private set; }
        // ReSharper restore AutoPropertyCanBeMadeGetOnly.Local
        // ReSharper restore UnusedAutoPropertyAccessor.Local

        /// <summary>
        /// Gets the transaction state under which the transaction was created. The transaction state is the mechanism to achieve robustness when
        /// the host system performs multiple transaction retries.
        /// </summary>
        [DataMember]
        // ReSharper disable UnusedAutoPropertyAccessor.Local
        // ReSharper disable AutoPropertyCanBeMadeGetOnly.Local
        protected DataAcquisitionTransactionState State { get; private set; }
        // ReSharper restore AutoPropertyCanBeMadeGetOnly.Local
        // ReSharper restore UnusedAutoPropertyAccessor.Local

        /// <summary>
        /// Gets the transaction context with information that is valid at the creation time of a transaction.
        /// </summary>
        protected IJobContext TransactionContext { get; private set; }

        /// <summary>
        /// Performs the data aquisition from PC. This "abstract" method is overriden by the derived class. This
        /// construct generalizes the execution code of the transaction by keeping individual implementation details
        /// with the concrete transaction classes.
        /// </summary>
        protected abstract void PerformDataAcquisitionFromPressControl();

        /// <summary>
        /// Performs the data storage to the database. This method has to be overriden by the derived class. This
        /// construct generalizes the execution code of the transaction by keeping individual implementation details
        /// with the concrete transaction classes.
        /// </summary>
        protected abstract void PerformDataStorageToDatabase();

        /// <summary>
        /// The default ToString implementation.
        /// </summary>
        /// <returns>Returns a friendly type and object information string of the transaction.</returns>
        public override string ToString()
        {
            string s;

            if(RetryCount < 1)
            {
                s = String.Format(CultureInfo.InvariantCulture, "{0,-35}-> EventTimestamp={1} State={2} InvokeId={3}",
                                     GetType().Name, EventTimestamp, State, InvokeId);                
            }
            else
            {
                s = String.Format(CultureInfo.InvariantCulture,
                                     "RetryCount={0} {1,-35}-> EventTimestamp={2} State={3} InvokeId={4}", 
                                     RetryCount, GetType().Name, EventTimestamp, State, InvokeId);
            }

            return s;
        }

        ///<summary>
        /// The general data aquisition procedure from PC.
        ///</summary>
        private void DataAcquisition()
        {
            try
            {
                if (IsLoggerEnabledHelper())
                {
                    LoggerHelper(String.Format(CultureInfo.InvariantCulture, Resources.TransactionStepDataAcquisition,
                                               HostName, 1, this));
                }

                if (_step1DelayInMillisecondsForTesting > 0)
                {
                    Logger.Error(String.Format(CultureInfo.InvariantCulture,
                                               "TEST enabled! Waiting {0} milliseconds before step {1}. Interrupt the network connection to press control {2}.",
                                               _step1DelayInMillisecondsForTesting, 1, HostName));
                    Thread.Sleep(_step1DelayInMillisecondsForTesting);
                    Logger.Error(String.Format(CultureInfo.InvariantCulture,
                                               "TEST enabled! Transaction continues with step {0}.", 1));
                }

                PerformDataAcquisitionFromPressControl();
                State = DataAcquisitionTransactionState.SuccessInDataAcquisitionFromPressControl;

                if (IsLoggerEnabledHelper())
                {
                    LoggerHelper(string.Format(CultureInfo.InvariantCulture, Resources.TransactionStepSuccess, HostName
                                               , 1, this));
                }
            }
            catch (CommunicationException)
            {
                Logger.Error(String.Format(CultureInfo.InvariantCulture, Resources.TransactionStepFailure, HostName, 1, this));
                throw;
            }
        }

        ///<summary>
        /// The general data aquisition confirmation procedure towards to PC. This transactional step normally 
        /// leads to a software hook, e.g. "releasing a transaction lock".
        ///</summary>
        private void DataAcquisitionConfirmation()
        {
            try
            {
                if (IsLoggerEnabledHelper())
                {
                    LoggerHelper(String.Format(CultureInfo.InvariantCulture,
                                               Resources.TransactionStepDataAcquisitionConfirmation
                                               , HostName, 3, this));
                }

                if (_step3DelayInMillisecondsForTesting > 0)
                {
                    Logger.Error(String.Format(CultureInfo.InvariantCulture,
                                               "TEST enabled! Waiting {0} milliseconds before step {1}. Interrupt the network connection to press control {2}.",
                                               _step3DelayInMillisecondsForTesting, 3, HostName));
                    Thread.Sleep(_step3DelayInMillisecondsForTesting);
                    Logger.Error(String.Format(CultureInfo.InvariantCulture,
                                               "TEST enabled! Transaction continues with step {0}.", 3));
                }

                PerformDataAcquisitionConfirmationToPressControl();
                State = DataAcquisitionTransactionState.
                    SuccessInDataAcquisitionConfirmationToPressControl;

                if (IsLoggerEnabledHelper())
                {
                    LoggerHelper(string.Format(CultureInfo.InvariantCulture, Resources.TransactionStepSuccess, HostName
                                               , 3, this));
                }
            }
            catch (CommunicationException)
            {
                Logger.Error(String.Format(CultureInfo.InvariantCulture, Resources.TransactionStepFailure, HostName, 3, this));
                throw;
            }
        }

        ///<summary>
        /// The general data storage procedure to database.
        ///</summary>
        private void DataStorage()
        {
            try
            {
                if (IsLoggerEnabledHelper())
                {
                    LoggerHelper(String.Format(CultureInfo.InvariantCulture, Resources.TransactionStepDataStorage,
                                               HostName, 2, this));
                }

                if (_step2DelayInMillisecondsForTesting > 0)
                {
                    Logger.Error(String.Format(CultureInfo.InvariantCulture,
                                               "TEST enabled! Waiting {0} milliseconds before step {1}. Interrupt the network connection to database system",
                                               _step2DelayInMillisecondsForTesting, 2));
                    Thread.Sleep(_step2DelayInMillisecondsForTesting);
                    Logger.Error(String.Format(CultureInfo.InvariantCulture,
                                               "TEST enabled! Transaction continues with step {0}.", 2));
                }

                PerformDataStorageToDatabase();
                State = DataAcquisitionTransactionState.SuccessInDataStorageToDatabase;

                if (IsLoggerEnabledHelper())
                {
                    LoggerHelper(string.Format(CultureInfo.InvariantCulture, Resources.TransactionStepSuccess, HostName
                                               , 2, this));
                }
            }
            catch (DataAccessException)
            {
                Logger.Error(String.Format(CultureInfo.InvariantCulture, Resources.TransactionStepFailure, HostName, 2, this));
                throw;
            }
        }

        ///<summary>
        /// Gets a bool information that indicates if a debug message should be written to the standard log.
        ///</summary>
        ///<returns>A bool information that indicates if a debug message should be written to the standard log.</returns>
        private bool IsLoggerEnabledHelper()
        {
            return RetryCount != 0 || Logger.IsDebugEnabled;
            // If RetryCount is greater than zero then IsLoggerEnabled==true
            // If RetryCount == 0 then IsLoggerEnabled comes from Logger.IsDebugEnabled
        }

        /// <summary>
        /// Called after serialization is done.
        /// </summary>
        /// <param name="context">Streaming context.</param>
        [OnSerialized]
        private void LogAfterSerialization(StreamingContext context)
        {
            if (Logger.IsInfoEnabled)
            {
                var s = String.Format(CultureInfo.InvariantCulture, Resources.TransactionSerialized, HostName, this);
                Logger.Info(s);
            }
        }

        /// <summary>
        /// Writes a message to the log depending if is normal behavior or a repeated transaction attempt.
        /// </summary>
        /// <param name="message">The message string.</param>
        private void LoggerHelper(object message)
        {
            if (RetryCount == 0)
            {
                Logger.Debug(message);
            }
            else
            {
                Logger.Warn(message);
            }
        }
    }
}
