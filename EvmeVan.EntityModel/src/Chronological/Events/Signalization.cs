namespace EvmeVan.EntityModel.Chronological.Events {
    /// <summary>
    /// Defines the event type.
    /// 
    /// Values of this enumeration define the recognized time events of the
    /// manufacturing data acquisition system.
    /// 
    /// - ReceivedPripEvent: startup synchronisation is completed and a PRIP computer
    ///   reports a time event. Events of this type are sent by SQL trigger functions
    ///   to initiate the lookup services inside the NCI/ZENTANOR to acquire the adequate
    ///   set of data.
    /// 
    /// - RecognizedByStartupSynchronization: PressResults that are acquired with PriP
    ///   communication are normally synchronized with a ZentanorTick tick/time span.
    ///   But since synchronization between NC and PRIP computer needs some time 
    ///   (about some ten seconds), PressResults are acquired for ZentanorTick synchronized
    ///   time spans only - that means the PRIP computer "knows" about a defined time span
    ///   but the curve files for them are searched inside the manufacturing dynamically
    ///   created time intervals.
    ///   This event type recognizes press results that are acquired for ZentanorTick
    ///   synchronized time spans.
    /// </summary>
    public enum Signalization {
        ReceivedPripEvent, RecognizedByStartupSynchronization
    }
}
