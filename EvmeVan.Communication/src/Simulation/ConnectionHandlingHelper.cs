/*
 * Simulates a connection that can be made to fail on purpose, following failure settings read from
 * XML scenario events. A Prepare method arms one of three failure flags when the event's signaling
 * count has not passed the configured occurrence, and stores the matching interrupt duration. The
 * related Check method, called later during the simulated operation, throws a SimulationException
 * when the simulation is disconnected or its flag is armed; in the armed case it first moves the
 * helper into the interrupted state. While interrupted, Connect is refused until
 * SetConnectionRepairedState clears the interruption and all armed flags. Every read and write of
 * the shared fields happens under a lock on _syncObject, so calls from different threads see
 * consistent state.
 */
namespace EvmeVan.Communication.Simulation {
    using EvmeVan.Communication.Simulation.Xsd;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;

    /// <summary>
    /// Helper class for handling connection operations.
    /// </summary>
    internal class ConnectionHandlingHelper
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionHandlingHelper" /> class.
        /// </summary>
        internal ConnectionHandlingHelper()
        {
            // The lock object has to exist before any member is called, because every method and
            // property locks on it.
            this._syncObject = new object();
            // A new helper starts disconnected but not interrupted, so Connect succeeds right
            // away; the three failure flags keep their default of false.
            this._isConnected = false;
            this._isConnectionInterrupted = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks for failure in event confirmation and handles it if reached.
        /// </summary>
        /// <exception cref="SimulationException">Simulation is not connected.</exception>
        /// <exception cref="SimulationException">Failure on event confirmation.</exception>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null which is OK.")]
        internal void CheckForHandleEventConfirmationFailure()
        {
            // This Monitor.Enter overload sets the flag only once the lock is really held, so the
            // finally block releases the lock only when it was taken, even if Enter itself fails.
            bool isLockAcquired = false;
            try
            {
                Monitor.Enter(this._syncObject, ref isLockAcquired);
                // The connection check comes first. After a failure has fired, _isConnected is
                // false, so later checks report "not connected" instead of the same failure again.
                if (!this._isConnected)
                {
                    throw new SimulationException("Simulation is not connected.");
                }

                if (this._eventConfirmationFailurePrepared)
                {
                    // This re-enters the lock already held on _syncObject. Monitor locks are
                    // reentrant for the owning thread, so there is no deadlock, and the inner exit
                    // leaves the outer hold in place.
                    this.SetConnectionInterruptedState();
                    // The prepared flag stays set after this throw; only
                    // SetConnectionRepairedState clears it.
                    throw new SimulationException("Failure on event confirmation.");
                }
            }
            finally
            {
                if (isLockAcquired)
                {
                    Monitor.Exit(this._syncObject);
                }
            }
        }

        /// <summary>
        /// Checks for process preset data transfer failure and handles it if reached.
        /// </summary>
        /// <exception cref="SimulationException">Simulation is not connected.</exception>
        /// <exception cref="SimulationException">Failure on process preset data transfer.</exception>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null which is OK.")]
        internal void CheckForProcessPresetDataTransferFailure()
        {
            // This follows the same lock pattern and order as the event confirmation check: the
            // connection is tested first, then the preset flag.
            bool isLockAcquired = false;
            try
            {
                Monitor.Enter(this._syncObject, ref isLockAcquired);
                if (!this._isConnected)
                {
                    throw new SimulationException("Simulation is not connected.");
                }

                if (this._processPresetDataTransferFailurePrepared)
                {
                    // The connection is marked interrupted before the throw, so a caller that
                    // catches the exception already sees IsConnected as false.
                    this.SetConnectionInterruptedState();
                    throw new SimulationException("Failure on process preset data transfer.");
                }
            }
            finally
            {
                if (isLockAcquired)
                {
                    Monitor.Exit(this._syncObject);
                }
            }
        }

        /// <summary>
        /// Checks for process result data transfer failure and handles it if reached.
        /// </summary>
        /// <exception cref="SimulationException">Simulation is not connected.</exception>
        /// <exception cref="SimulationException">Failure on process result data transfer.</exception>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        internal void CheckForProcessResultDataTransferFailure()
        {
            // This follows the same lock pattern; the result transfer flag is checked only while
            // connected.
            bool isLockAcquired = false;
            try
            {
                Monitor.Enter(this._syncObject, ref isLockAcquired);
                if (!this._isConnected)
                {
                    throw new SimulationException("Simulation is not connected.");
                }

                if (this._processResultDataTransferFailurePrepared)
                {
                    // The connection is interrupted before the throw, so further Connect calls
                    // fail until the repair call.
                    this.SetConnectionInterruptedState();
                    throw new SimulationException("Failure on process result data transfer.");
                }
            }
            finally
            {
                if (isLockAcquired)
                {
                    Monitor.Exit(this._syncObject);
                }
            }
        }

        /// <summary>
        /// Connects this instance.
        /// </summary>
        /// <exception cref="SimulationException">Cannot connect. Connection is interrupted.</exception>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        internal void Connect()
        {
            bool isLockAcquired = false;
            try
            {
                Monitor.Enter(this._syncObject, ref isLockAcquired);
                // An interruption blocks reconnection until SetConnectionRepairedState runs. A
                // plain Disconnect does not lift it.
                if (this._isConnectionInterrupted)
                {
                    throw new SimulationException("Cannot connect. Connection is interrupted.");
                }

                // Calling Connect again while already connected does nothing more than set the
                // flag again. The prepared failure flags are left as they are.
                this._isConnected = true;
            }
            finally
            {
                if (isLockAcquired)
                {
                    Monitor.Exit(this._syncObject);
                }
            }
        }

        /// <summary>
        /// Gets the connection interrupt duration.
        /// </summary>
        internal DateTime ConnectionInterruptDuration
        {
            // The value is the interrupt duration stored by the most recent Prepare call whose
            // occurrence condition matched. If none matched yet, it is the default DateTime value.
            [SuppressMessage(
                "Microsoft.Usage",
                "CA1806:DoNotIgnoreMethodResults",
                MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
                Justification = "Code-contract constructed storage base type description to null is ok.")]
            get
            {
                bool isLockAcquired = false;
                try
                {
                    Monitor.Enter(this._syncObject, ref isLockAcquired);
                    // The return happens inside the try, so the value is read while the lock is
                    // held and the finally releases the lock afterwards.
                    return this._connectionInterruptDuration;
                }
                finally
                {
                    if (isLockAcquired)
                    {
                        Monitor.Exit(this._syncObject);
                    }
                }
            }
        }

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        internal void Disconnect()
        {
            bool isLockAcquired = false;
            try
            {
                Monitor.Enter(this._syncObject, ref isLockAcquired);
                // Only the connected flag is cleared. Interruption and armed failures survive a
                // Disconnect/Connect cycle.
                this._isConnected = false;
            }
            finally
            {
                if (isLockAcquired)
                {
                    Monitor.Exit(this._syncObject);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        internal bool IsConnected
        {
            [SuppressMessage(
                "Microsoft.Usage",
                "CA1806:DoNotIgnoreMethodResults",
                MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
                Justification = "Code-contract constructed storage base type description to null is ok.")]
            get
            {
                bool isLockAcquired = false;
                try
                {
                    Monitor.Enter(this._syncObject, ref isLockAcquired);
                    // The lock keeps this read in order with writes from Connect, Disconnect and
                    // the interruption handling on other threads.
                    return this._isConnected;
                }
                finally
                {
                    if (isLockAcquired)
                    {
                        Monitor.Exit(this._syncObject);
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether any transfer failure is prepared.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if any transfer failure is prepared; otherwise, <c>false</c>.
        /// </returns>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        internal bool IsFailurePrepared()
        {
            bool isLockAcquired = false;
            // The result is taken into a local inside the lock and returned only after the lock is
            // released.
            bool isFailurePrepared;
            try
            {
                Monitor.Enter(this._syncObject, ref isLockAcquired);
                // The result is true if at least one of the three failures is armed, whichever
                // Prepare method armed it.
                isFailurePrepared = this._processResultDataTransferFailurePrepared
                                    ||
                                    this._processPresetDataTransferFailurePrepared
                                    ||
                                    this._eventConfirmationFailurePrepared;
            }
            finally
            {
                if (isLockAcquired)
                {
                    Monitor.Exit(this._syncObject);
                }
            }

            return isFailurePrepared;
        }

        /// <summary>
        /// Prepares event confirmation failure.
        /// </summary>
        /// <param name="xsdEvent">The Xml data entity of type "NeedsConfirmationEvent".</param>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        internal void PrepareEventConfirmationFailure(NeedsConfirmationEvent xsdEvent)
        {
            // When no interrupt is configured the method returns before taking the lock and
            // changes nothing. xsdEvent itself must not be null, because it is dereferenced here.
            if (xsdEvent.ConnectionInterruptOnConfirmation == null)
            {
                return;
            }

            bool isLockAcquired = false;
            try
            {
                Monitor.Enter(this._syncObject, ref isLockAcquired);
                // Example: SignalingCount 2 and Occurrence 3 arm the failure because 2 <= 3.
                // SignalingCount 4 with the same Occurrence leaves the state unchanged. This
                // method only arms the flag and never clears it.
                if (xsdEvent.SignalingCount <= xsdEvent.ConnectionInterruptOnConfirmation.Occurrence)
                {
                    this._eventConfirmationFailurePrepared = true;
                    // This overwrites any duration stored by an earlier Prepare call, so with
                    // several armed failures the last matching one decides the reported duration.
                    this._connectionInterruptDuration = xsdEvent.ConnectionInterruptOnConfirmation.InterruptDuration;
                }
            }
            finally
            {
                if (isLockAcquired)
                {
                    Monitor.Exit(this._syncObject);
                }
            }
        }

        /// <summary>
        /// Prepares process preset data transfer failure.
        /// </summary>
        /// <param name="xsdEvent">The Xml data entity of type "DataTransferEvent".</param>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        internal void PrepareProcessPresetDataTransferFailure(DataTransferEvent xsdEvent)
        {
            // The preset and result variants both read the same ConnectionInterruptOnDataTransfer
            // element of a DataTransferEvent. Only the flag they arm differs.
            if (xsdEvent.ConnectionInterruptOnDataTransfer == null)
            {
                return;
            }

            bool isLockAcquired = false;
            try
            {
                Monitor.Enter(this._syncObject, ref isLockAcquired);
                // The same count rule applies: the failure is armed while SignalingCount is at
                // most Occurrence, for example 1 <= 1.
                if (xsdEvent.SignalingCount <= xsdEvent.ConnectionInterruptOnDataTransfer.Occurrence)
                {
                    this._processPresetDataTransferFailurePrepared = true;
                    // This shares the single duration field with the other Prepare methods, so the
                    // last matching call wins.
                    this._connectionInterruptDuration = xsdEvent.ConnectionInterruptOnDataTransfer.InterruptDuration;
                }
            }
            finally
            {
                if (isLockAcquired)
                {
                    Monitor.Exit(this._syncObject);
                }
            }
        }

        /// <summary>
        /// Prepares process result data transfer failure.
        /// </summary>
        /// <param name="xsdEvent">The Xml data entity of type "DataTransferEvent".</param>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        internal void PrepareProcessResultDataTransferFailure(DataTransferEvent xsdEvent)
        {
            // If the event has no data transfer interrupt element, nothing is armed and no lock is
            // taken.
            if (xsdEvent.ConnectionInterruptOnDataTransfer == null)
            {
                return;
            }

            bool isLockAcquired = false;
            try
            {
                Monitor.Enter(this._syncObject, ref isLockAcquired);
                // The result failure is armed only when SignalingCount does not exceed Occurrence;
                // once armed, it stays armed until repair.
                if (xsdEvent.SignalingCount <= xsdEvent.ConnectionInterruptOnDataTransfer.Occurrence)
                {
                    this._processResultDataTransferFailurePrepared = true;
                    // This replaces any earlier stored duration.
                    this._connectionInterruptDuration = xsdEvent.ConnectionInterruptOnDataTransfer.InterruptDuration;
                }
            }
            finally
            {
                if (isLockAcquired)
                {
                    Monitor.Exit(this._syncObject);
                }
            }
        }

        /// <summary>
        /// Sets the connection connection interrupted state.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        internal void SetConnectionInterruptedState()
        {
            bool isLockAcquired = false;
            try
            {
                Monitor.Enter(this._syncObject, ref isLockAcquired);
                // Both flags are written under one lock, so no reader ever sees the helper
                // connected and interrupted at the same time.
                this._isConnectionInterrupted = true;
                this._isConnected = false;
            }
            finally
            {
                if (isLockAcquired)
                {
                    Monitor.Exit(this._syncObject);
                }
            }
        }

        /// <summary>
        /// Sets the connection repaired state.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        internal void SetConnectionRepairedState()
        {
            bool isLockAcquired = false;
            try
            {
                Monitor.Enter(this._syncObject, ref isLockAcquired);
                // Repair clears the interruption and all armed failures but leaves _isConnected
                // false, so Connect must be called again afterwards. The stored duration is not
                // reset.
                this._isConnectionInterrupted = false;
                this._processPresetDataTransferFailurePrepared = false;
                this._processResultDataTransferFailurePrepared = false;
                this._eventConfirmationFailurePrepared = false;
            }
            finally
            {
                if (isLockAcquired)
                {
                    Monitor.Exit(this._syncObject);
                }
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// This holds the duration of the latest matching Prepare call, returned by
        /// ConnectionInterruptDuration.
        /// </summary>
        private DateTime _connectionInterruptDuration;

        /// <summary>
        /// This flag is armed by PrepareEventConfirmationFailure and fired by
        /// CheckForHandleEventConfirmationFailure.
        /// </summary>
        private bool _eventConfirmationFailurePrepared;

        /// <summary>
        /// This is true only between a successful Connect and the next Disconnect or interruption.
        /// </summary>
        private bool _isConnected;

        /// <summary>
        /// While this is true Connect throws. Only SetConnectionRepairedState clears it.
        /// </summary>
        private bool _isConnectionInterrupted;

        /// <summary>
        /// This flag is armed by PrepareProcessPresetDataTransferFailure and fired by
        /// CheckForProcessPresetDataTransferFailure.
        /// </summary>
        private bool _processPresetDataTransferFailurePrepared;

        /// <summary>
        /// This flag is armed by PrepareProcessResultDataTransferFailure and fired by
        /// CheckForProcessResultDataTransferFailure.
        /// </summary>
        private bool _processResultDataTransferFailurePrepared;

        /// <summary>
        /// This is the single lock that guards every field above.
        /// </summary>
        private readonly object _syncObject;
        #endregion
    }
}
