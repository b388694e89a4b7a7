/*
 * Keeps, for one press control host, the latest transaction for axis-independent result events and
 * the latest press result transaction per axis. A repeated event with the same timestamp then
 * reuses the existing transaction instead of starting a new one. The record is written as XML to a
 * file named after the class and host, read back by LoadFromFile and written by StoreToFile. After
 * loading, the job context, which is not a data member, is reattached to this object and to every
 * cached transaction. Each handler wraps the chosen transaction in a new TransactionalJob and
 * passes on the test delay values when any of them is positive.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using log4net;
using log4net.Ext.EventID;
using EvmeVan.Communication;
using EvmeVan.EntityModel;
using EvmeVan.Utilities;
using Timestamp=EvmeVan.EntityModel.Chronological.Timestamp;

namespace EvmeVan.Db.Services.DataAcquisition
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Only the fields marked DataMember are part of the stored XML, so the logger and the job
    /// context have to be supplied again after loading.
    /// </summary>
    [DataContract]
    internal class TransactionAccounting
    {
        #region Fields

        /// <summary>
        /// Holds just one transaction, the newest, so only an event repeating the immediately
        /// preceding timestamp is recognized as a repetition. Stays null until the first
        /// axis-independent event arrives.
        /// </summary>
        [DataMember(Name = "AxisIndependentResultAvailableTransactionCache", Order = 1)]
        private AxisIndependentResultAvailableTransaction _axisIndependentResultAvailableTransactionCache;

        [NotNull]
        private static readonly ILog Logger = LogManager.GetLogger(typeof (TransactionAccounting));
        
        /// <summary>
        /// Keyed by the axis's zero-based number and holding one latest transaction per axis, so
        /// events of different axes never count as repetitions of each other.
        /// </summary>
        [DataMember(Name = "PressResultAvailableTransactionCache", Order = 2)]
        [NotNull]
        private readonly Dictionary<int, PressResultAvailableTransaction> _pressResultAvailableTransactionCache;

        /// <summary>
        /// The constructor sets all three delays to zero. As data members they are part of the
        /// stored state, and ApplyTestHelperValues forwards them only when at least one is above
        /// zero.
        /// </summary>
        [DataMember(Name = "Step1DelayInMillisecondsForTesting", Order = 11)]
        [UsedImplicitly]
        [NotNull]
        private readonly int _step1DelayInMillisecondsForTesting;

        [DataMember(Name = "Step2DelayInMillisecondsForTesting", Order = 12)]
        [UsedImplicitly]
        [NotNull]
        private readonly int _step2DelayInMillisecondsForTesting;

        [DataMember(Name = "Step3DelayInMillisecondsForTesting", Order = 13)]
        [UsedImplicitly]
        [NotNull]
        private readonly int _step3DelayInMillisecondsForTesting;

        /// <summary>
        /// Not serialized, so it is unset on a loaded instance until InitializeAfterDeserialization
        /// assigns it; the handlers and the transactions depend on it.
        /// </summary>
        [NotNull]
        private IJobContext _transactionContext;

        #endregion

        #region Constructors

        internal TransactionAccounting([NotNull] IJobContext transactionContext)
        {
            if (transactionContext == null)
            {
                // Checked here, and again in LoadFromFile before its try block, so a null context
                // is the one failure that reaches the caller instead of falling back to a fresh
                // instance.
                throw new ArgumentNullException("transactionContext");
            }

            _transactionContext = transactionContext;
            // Both caches start empty, so the first event of each kind always creates a new
            // transaction.
            _pressResultAvailableTransactionCache = new Dictionary<int, PressResultAvailableTransaction>();
            _step1DelayInMillisecondsForTesting = 0;
            _step2DelayInMillisecondsForTesting = 0;
            _step3DelayInMillisecondsForTesting = 0;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Never returns null. A missing file silently yields a fresh instance with empty caches.
        /// Any other failure is logged as fatal and also yields a fresh instance, which drops any
        /// stored transactions. This includes a bad path, unreadable XML or a failing
        /// reinitialization.
        /// </summary>
        internal static TransactionAccounting LoadFromFile([NotNull] string folderPath, [NotNull] string pressControlHostName, [NotNull] IJobContext transactionContext)
        {
            if (transactionContext == null)
            {
                throw new ArgumentNullException("transactionContext");
            }

            TransactionAccounting transactionAccounting;
            try
            {
                string filePath = CreateTransactionAccountingFilePath(folderPath, pressControlHostName);

                if (Logger.IsInfoEnabled)
                {
                    string title = string.Format(CultureInfo.InvariantCulture, Resources.LoadingTransactionsFromFile, pressControlHostName, filePath);
                    Logger.Info(title);
                }

                // The loaded object has no job context yet, so InitializeAfterDeserialization must
                // run before the instance is returned or used.
                transactionAccounting = XmlToolkit.DeserializeObjectFromFile<TransactionAccounting>(filePath);
                transactionAccounting.InitializeAfterDeserialization(transactionContext);
            }
            catch (FileNotFoundException)
            {
                // This is the normal case when no file has been stored yet for the host, so
                // nothing is logged.
                transactionAccounting = new TransactionAccounting(transactionContext);
            }
            catch (Exception exception)
            {
                Logger.Fatal(exception);
                transactionAccounting = new TransactionAccounting(transactionContext);
            }

            return transactionAccounting;
        }

        /// <summary>
        /// Each call returns a new job carrying this call's invoke ID. Example: an event with
        /// timestamp T and an empty cache creates transaction A and caches it. A second event with
        /// T gets a new job around the same A and logs a retransmission warning. An event with T2
        /// creates B, which replaces A.
        /// </summary>
        internal TransactionalJob HandleAxisIndependentResultAvailable(GroupEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            TransactionalJob transactionalJob;
            AxisIndependentResultAvailableTransaction axisIndependentResultAvailableTransaction = _axisIndependentResultAvailableTransactionCache;
            // Only the timestamp decides whether an event is a repetition; the group ID of a
            // repeated event is not compared.
            if (axisIndependentResultAvailableTransaction == null || !axisIndependentResultAvailableTransaction.EventTimestamp.Equals(args.Timestamp))
            {
                // A new event must be handled, all transaction caches are up to date.
                axisIndependentResultAvailableTransaction = new AxisIndependentResultAvailableTransaction(_transactionContext, args.Timestamp, args.GroupId);
                transactionalJob = new TransactionalJob(_transactionContext, args.Timestamp, args.InvokeId, axisIndependentResultAvailableTransaction);
                // The cache is replaced only after the job was built around the new transaction.
                _axisIndependentResultAvailableTransactionCache = axisIndependentResultAvailableTransaction;
            }
            else
            {
                // The event must be a repeated event, transaction caches contain already a transaction with the same timestamp.
                transactionalJob = new TransactionalJob(_transactionContext, args.Timestamp, args.InvokeId, axisIndependentResultAvailableTransaction);
                string title = string.Format(CultureInfo.InvariantCulture, Resources.DataAcquisitionRetransmissionDemand, _transactionContext.PressControlConfigurationEntry.PressControl.HostName, axisIndependentResultAvailableTransaction);
                // The same warning text and event ID go to the Windows event log logger and to the
                // class logger. Both handlers use the same ID.
                IEventIDLog eventIdLogger = EventIDLogManager.GetLogger("WindowsEventLog");
                eventIdLogger.Warn(1119, title);
                Logger.Warn(title);
            }

            // Runs for repeated events too, so the delays are applied again to a transaction that
            // already exists.
            ApplyTestHelperValues(transactionalJob.AssociatedTransaction);
            return transactionalJob;
        }

        internal TransactionalJob HandlePressResultAvailable(AxisEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            Axis axis = args.Axis;
            if (axis == null)
            {
                // The axis selects the cache slot, so an event without an axis cannot be assigned
                // to any transaction.
                throw new InvalidOperationException("Axis must not be null.");
            }

            TransactionalJob transactionalJob;
             PressResultAvailableTransaction pressResultAvailableTransaction;
            // When the axis has no entry yet, TryGetValue leaves the variable null, which leads
            // into the new-transaction branch.
            _pressResultAvailableTransactionCache.TryGetValue(axis.ZeroBasedNumber, out pressResultAvailableTransaction);
            if (pressResultAvailableTransaction == null || !pressResultAvailableTransaction.EventTimestamp.Equals(args.Timestamp))
            {
                // A new event must be handled, all transaction caches are up to date.
                pressResultAvailableTransaction = new PressResultAvailableTransaction(_transactionContext, args.Timestamp, args.Axis);
                transactionalJob = new TransactionalJob(_transactionContext, args.Timestamp, args.InvokeId, pressResultAvailableTransaction);
                // The indexer overwrites only this axis's previous transaction and leaves the
                // other axes' entries untouched.
                _pressResultAvailableTransactionCache[axis.ZeroBasedNumber] = pressResultAvailableTransaction;
            }
            else
            {
                // The event must be a repeated event, transaction caches contain already a transaction with the same timestamp.
                transactionalJob = new TransactionalJob(_transactionContext, args.Timestamp, args.InvokeId, pressResultAvailableTransaction);
                string title = string.Format(CultureInfo.InvariantCulture, Resources.DataAcquisitionRetransmissionDemand, _transactionContext.PressControlConfigurationEntry.PressControl.HostName, pressResultAvailableTransaction);
                IEventIDLog eventIdLogger = EventIDLogManager.GetLogger("WindowsEventLog");
                eventIdLogger.Warn(1119, title);
                Logger.Warn(title);
            }

            ApplyTestHelperValues(transactionalJob.AssociatedTransaction);
            return transactionalJob;
        }

        /// <summary>
        /// Swallows every exception after logging it as fatal, so the caller cannot tell whether
        /// the file was written. A later LoadFromFile then finds either an older file or none.
        /// </summary>
        internal void StoreToFile([NotNull] string folderPath, [NotNull] string pressControlHostName)
        {
            try
            {
                string filePath = CreateTransactionAccountingFilePath(folderPath, pressControlHostName);

                if (Logger.IsInfoEnabled)
                {
                    string title = string.Format(CultureInfo.InvariantCulture, Resources.SavingTransactionsToFile, pressControlHostName, filePath);
                    Logger.Info(title);
                }

                XmlToolkit.SerializeObjectToFile(this, filePath);
            }
            catch (Exception exception)
            {
                Logger.Fatal(exception);
            }
        }
        
        private static string CreateTransactionAccountingFilePath([NotNull] string folderPath, [NotNull] string pressControlHostName)
        {
            // Example: host "press/01" gives "TransactionAccounting_press/01.xml", and removing
            // '/' leaves "TransactionAccounting_press01.xml". Hosts that differ only in invalid
            // characters therefore share one file. The folder path itself is not filtered.
            string fileName = string.Format(CultureInfo.InvariantCulture, "{0}_{1}.xml", typeof (TransactionAccounting).Name, pressControlHostName);
            char[] invalidCharacters = Path.GetInvalidFileNameChars();
            string validFileName = new string (fileName.Where(charToCheck => !invalidCharacters.Contains(charToCheck)).ToArray());
            string filePath = Path.Combine(folderPath, validFileName);
            return filePath;
        }

        private void ApplyTestHelperValues([NotNull] Transaction transaction)
        {
            // Zero and negative values are both treated as no delay; the transaction is left alone
            // unless some delay is positive.
            if (_step1DelayInMillisecondsForTesting > 0 || _step2DelayInMillisecondsForTesting > 0 || _step3DelayInMillisecondsForTesting > 0)
            {
                transaction.ApplyTestHelperValues(_step1DelayInMillisecondsForTesting, _step2DelayInMillisecondsForTesting, _step3DelayInMillisecondsForTesting);
            }
        }

        /// <summary>
        /// Must run on every loaded instance before a handler is called. It resets the context here
        /// and in each cached transaction, the per-axis ones first and then the axis-independent
        /// one if present.
        /// </summary>
        private void InitializeAfterDeserialization([NotNull] IJobContext transactionContext)
        {
            if (transactionContext == null)
            {
                throw new ArgumentNullException("transactionContext");
            }

            _transactionContext = transactionContext;

            foreach (var transaction in _pressResultAvailableTransactionCache.Values)
            {
                transaction.InitializeAfterDeserialization(transactionContext);
            }

            if (_axisIndependentResultAvailableTransactionCache != null)
            {
                _axisIndependentResultAvailableTransactionCache.InitializeAfterDeserialization(transactionContext);
            }
        }

        #endregion
    }
}
