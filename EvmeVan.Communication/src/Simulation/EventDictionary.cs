namespace EvmeVan.Communication.Simulation {
    using log4net.Ext.EventID;
    using EvmeVan.Communication.Simulation.Xsd;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;

    /// <summary>
    /// Dictionary for simulated events.
    /// </summary>
    internal class EventDictionary {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EventDictionary" /> class.
        /// </summary>
        internal EventDictionary() {
            this.Dictionary = new Dictionary<Guid, Event>();
            this._dictionarySyncRoot = new object();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the Event Args with "Axis".
        /// </summary>
        /// <param name="evt">The Event Data which contains a Source Axis.</param>
        /// <param name="axis">The Source Axis.</param>
        /// <param name="addToDictionaryForConfirmation">The decider if the event could be confirmed.</param>
        /// <returns>The Event Args with "Axis".</returns>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2208:InstantiateArgumentExceptionsCorrectly",
            Justification = "Reviewed for string formatting operations.")]
        internal AxisEventArgs CreateAxisEventArgs(Event evt, Axis axis, bool addToDictionaryForConfirmation) {
            bool isLockAcquired = false;
            try {
                System.Threading.Monitor.Enter(this._dictionarySyncRoot, ref isLockAcquired);

                AxisEventArgs axisEventArgs = new AxisEventArgs(evt.Timestamp, Guid.NewGuid(), axis.ToEntity());
                if (addToDictionaryForConfirmation) {
                    this.Dictionary.Add(axisEventArgs.InvokeId, evt);
                }

                return axisEventArgs;
            }
            finally {
                if (isLockAcquired) {
                    Monitor.Exit(this._dictionarySyncRoot);
                }
            }
        }

        /// <summary>
        /// Creates the Connection State Event Args.
        /// </summary>
        /// <param name="timestamp">The Timestamp.</param>
        /// <param name="connectionState">The Type of Connection State.</param>
        /// <returns>The Event Args with "ConnectionState".</returns>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2208:InstantiateArgumentExceptionsCorrectly",
            Justification = "Reviewed for string formatting operations.")]
        internal ConnectionStateEventArgs CreateConnectionStateEventArgs(
            EntityModel.Chronological.Timestamp timestamp,
            ConnectionState connectionState) {
            bool isLockAcquired = false;
            try {
                Monitor.Enter(this._dictionarySyncRoot, ref isLockAcquired);

                ConnectionStateEventArgs connectionStateEventArgs = new ConnectionStateEventArgs(timestamp, Guid.NewGuid(), connectionState);
                return connectionStateEventArgs;
            }
            finally {
                if (isLockAcquired) {
                    Monitor.Exit(this._dictionarySyncRoot);
                }
            }
        }

        /// <summary>
        /// Creates the Group Event Args.
        /// </summary>
        /// <param name="evt">The Event Data.</param>
        /// <param name="addToDictionaryForConfirmation">The decider if the event could be confirmed.</param>
        /// <returns>The Event Order "GroupEventArgs"</returns>
        [SuppressMessage(
                "Microsoft.Design",
                "CR2208:InstantiateArgumentExceptionsCorrectly",
                Justification = "Reviewed for string formatting operations.")]
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        internal GroupEventArgs CreateGroupEventArgs(Event evt, bool addToDictionaryForConfirmation) {
            bool isLockAcquired = false;
            try {
                Monitor.Enter(this._dictionarySyncRoot, ref isLockAcquired);

                GroupEventArgs groupEventArgs = new GroupEventArgs(evt.Timestamp, Guid.NewGuid(), -1);
                if (addToDictionaryForConfirmation) {
                    this.Dictionary.Add(groupEventArgs.InvokeId, evt);
                }

                return groupEventArgs;
            }
            finally {
                if (isLockAcquired) {
                    Monitor.Exit(this._dictionarySyncRoot);
                }
            }
        }

        /// <summary>
        /// Creates the Timestamp Event Args.
        /// </summary>
        /// <param name="evt">The Event Data.</param>
        /// <param name="addToDictionaryForConfirmation">The decider if the event could be confirmed.</param>
        /// <returns>The Event Args with Timestamp</returns>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        internal TimestampEventArgs CreateTimestampEventArgs(Event evt, bool addToDictionaryForConfirmation) {
            bool isLockAcquired = false;
            try {
                System.Threading.Monitor.Enter(this._dictionarySyncRoot, ref isLockAcquired);

                TimestampEventArgs timestampEventArgs = new TimestampEventArgs(evt.Timestamp, Guid.NewGuid());
                if (addToDictionaryForConfirmation) {
                    this.Dictionary.Add(timestampEventArgs.InvokeId, evt);
                }

                return timestampEventArgs;
            }
            finally {
                if (isLockAcquired) {
                    Monitor.Exit(this._dictionarySyncRoot);
                }
            }
        }

        /// <summary>
        /// Gets the and delete event.
        /// </summary>
        /// <param name="invokeId">The invoke id.</param>
        /// <returns>The Event</returns>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        internal Event GetAndDeleteEvent(Guid invokeId) {
            Event result;
            bool isLockAcquired = false;
            try {
                Monitor.Enter(this._dictionarySyncRoot, ref isLockAcquired);

                if (this.Dictionary.TryGetValue(invokeId, out result)) {
                    this.Dictionary.Remove(invokeId);
                }
            }
            finally {
                if (isLockAcquired) {
                    Monitor.Exit(this._dictionarySyncRoot);
                }
            }

            return result;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the dictionary.
        /// </summary>
        private Dictionary<Guid, Event> Dictionary { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// The sync object
        /// </summary>
        private readonly object _dictionarySyncRoot;

        #endregion
    }
}
