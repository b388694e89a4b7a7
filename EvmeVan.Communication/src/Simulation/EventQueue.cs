/*
 * Collects simulated events from producer threads and hands them out in batches. Enqueue appends
 * one event under a lock on the internal queue, and GetAvailableEvents drains everything queued so
 * far into an array in arrival order, so each event is returned exactly once.
 */
namespace EvmeVan.Communication.Simulation {
    using EvmeVan.Communication.Simulation.Xsd;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;

    /// <summary>
    /// Queue for simulated events.
    /// </summary>
    internal class EventQueue
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EventQueue" /> class.
        /// </summary>
        internal EventQueue()
        {
            // The queue instance also serves as the lock object for both methods.
            this._underlyingEventQueue = new Queue<Event>();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Places the specified event into the end of the queue.
        /// </summary>
        /// <param name="simulatedEvent">The event to enqueue.</param>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        internal void Enqueue(Event simulatedEvent)
        {
            // A null event is dropped without taking the lock, so consumers never receive null
            // entries.
            if (simulatedEvent == null) {
                return;
            }

            bool isLockAcquired = false;
            try
            {
                // This is the same lock GetAvailableEvents holds while draining, so an event is
                // either in the current batch or left for the next call.
                Monitor.Enter(this._underlyingEventQueue, ref isLockAcquired);
                this._underlyingEventQueue.Enqueue(simulatedEvent);
            }
            finally
            {
                if (isLockAcquired)
                {
                    Monitor.Exit(this._underlyingEventQueue);
                }
            }
        }

        /// <summary>
        /// Gets the event queue.
        /// </summary>
        /// <returns>The Event Queue</returns>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        internal IEnumerable<Event> GetAvailableEvents()
        {
            Queue<Event> result = new Queue<Event>();
            Event currentEvent;

            bool isLockAcquired = false;
            try
            {
                Monitor.Enter(this._underlyingEventQueue, ref isLockAcquired);
                // The whole queue is emptied in one locked pass. An event enqueued after the lock
                // is released waits for the next call.
                while (this._underlyingEventQueue.Count > 0)
                {
                    currentEvent = this._underlyingEventQueue.Dequeue();
                    result.Enqueue(currentEvent);
                }
            }
            finally
            {
                if (isLockAcquired)
                {
                    Monitor.Exit(this._underlyingEventQueue);
                }
            }

            // The caller gets an array copy in FIFO order that later Enqueue calls cannot change.
            // With nothing queued, the array is empty, not null.
            return result.ToArray();
        }
        #endregion

        #region Fields

        /// <summary>
        /// This is private and readonly, so only this class uses it as a lock.
        /// </summary>
        private readonly Queue<Event> _underlyingEventQueue;
        #endregion
    }
}
