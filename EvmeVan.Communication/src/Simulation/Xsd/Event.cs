using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace EvmeVan.Communication.Simulation.Xsd
{
    [Serializable]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class ConnectionInterruptedEvent : Event
    {

    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class ConnectionRepairedEvent : Event
    {

    }

    /// <summary>
    /// Base of all storyboard events. The id and the timestamp are given when the event is sent.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class Event
    {
        [XmlIgnore]
        internal Guid EventId { get; set; }

        [XmlIgnore]
        internal EvmeVan.EntityModel.Chronological.Timestamp Timestamp { get; set; }
    }

    /// <summary>
    /// Event that hands data to the service; it is sent again until it has been handled.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class DataTransferEvent : Event
    {
        public ConnectionInterrupt ConnectionInterruptOnDataTransfer { get; set; }

        [XmlIgnore]
        internal int SignalingCount { get; set; }

        internal virtual void ResolveXmlFileRefs(string xmlBaseFolderPath, string xsdFilePath)
        {
        }
    }

    /// <summary>
    /// Data transfer event that waits for the service's confirmation.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class NeedsConfirmationEvent : DataTransferEvent
    {
        public ConfirmationTimeout ConfirmationTimeout { get; set; }

        public ConnectionInterrupt ConnectionInterruptOnConfirmation { get; set; }
    }

    /// <summary>
    /// Interrupts the connection for InterruptDuration while the event is sent the first Occurrence times.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class ConnectionInterrupt
    {
        [XmlAttribute]
        public int Occurrence { get; set; }

        [XmlAttribute(DataType = "time")]
        public DateTime InterruptDuration { get; set; }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class ConfirmationTimeout
    {
        [XmlAttribute(DataType = "time")]
        public DateTime Duration { get; set; }
    }
}
