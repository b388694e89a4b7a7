/*
 * Wraps a single transaction so it can be run as a JobBase job. BeforeExecution, Execute and
 * AfterExecution forward to the transaction, and in the before and after steps the transaction's
 * own step runs ahead of the base class step. When TransactionAccounting detects a repeated event,
 * several jobs can wrap the same transaction. Each of those jobs passes its own invoke ID to the
 * transaction's BeforeExecution.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using JetBrains.Annotations;
using log4net;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.Services.DataAcquisition
{
    internal class TransactionalJob : JobBase
    {
        #region Fields

        [NotNull]
        private static readonly ILog Logger = LogManager.GetLogger(typeof (TransactionalJob));

        #endregion

        #region Constructors

        internal TransactionalJob([NotNull] IJobContext jobContext, Timestamp eventTimestamp, Guid invokeId, [NotNull] Transaction associatedTransaction)
            : base(jobContext, eventTimestamp, invokeId)
        {
            // The base constructor has already run when this check fails.
            if (associatedTransaction == null)
            {
                throw new ArgumentNullException("associatedTransaction");
            }

            // Must be set before the debug log below, because the message formats this job through
            // ToString, which reads the transaction.
            AssociatedTransaction = associatedTransaction;

            if (Logger.IsDebugEnabled)
            {
                var title = string.Format(CultureInfo.InvariantCulture, Resources.TransactionCreated, HostName, this);
                Logger.Debug(title);
            }
        }
        #endregion

        #region Overrides
        internal override void AfterExecution()
        {
            AssociatedTransaction.AfterExecution();
            base.AfterExecution();
        }
        #endregion

        #region Overrides of Object
        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            // Jobs and their transactions therefore appear identically in log messages.
            return AssociatedTransaction.ToString();
        }
        #endregion

        #region Properties

        internal Transaction AssociatedTransaction { [UsedImplicitly] get; private set; }

        [NotNull]
        private string HostName
        {
            get { return JobContext.PressControlConfigurationEntry.PressControl.HostName; }
        }

        #endregion

        #region Overrides of JobBase

        internal override void BeforeExecution()
        {
            AssociatedTransaction.BeforeExecution(InvokeId);
            base.BeforeExecution();
        }

        /// <summary>
        /// Execute own job.
        /// </summary>
        internal override void Execute()
        {
            // No base call is made here, so the transaction's Execute is the whole of the job's
            // work.
            AssociatedTransaction.Execute();
        }

        #endregion
    }
}
