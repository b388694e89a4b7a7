using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace EvmeVan.Communication.Simulation.Xsd
{
    [Serializable]
    [XmlRoot(Namespace = "ST/Zentanor/Communication/Simulation", IsNullable = false)]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "ST/Zentanor/Communication/Simulation")]
    public class ConnectionInterruptedEvent : Event
    {

    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough]
    [XmlRoot(Namespace = "ST/Zentanor/Communication/Simulation", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "ST/Zentanor/Communication/Simulation")]
    public class ConnectionRepairedEvent : Event
    {

    }

}
