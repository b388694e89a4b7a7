/*
 * Defines XML-serializable tolerance data, with every property written as an XML attribute. The
 * abstract tolerance holds a window given by four edges (Top, Left, Bottom, Right). It also holds
 * an id, an active flag, an attribute code, a description, a logic value and a relevance value.
 * Each concrete subclass turns itself into an entity-model tolerance through ToEntity. A separate
 * supervision result pairs a tolerance id with overflow and underflow flags.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvmeVan.Communication.Simulation.Xsd
{
    /// <summary>
    /// Base of the force and stroke tolerance windows of a tolerance file.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public abstract class Tolerance
    {
        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public double Top { get; set; }

        [XmlAttribute]
        public double Left { get; set; }

        [XmlAttribute]
        public double Bottom { get; set; }

        [XmlAttribute]
        public double Right { get; set; }

        [XmlAttribute]
        public bool Active { get; set; }

        [XmlAttribute]
        public int Attribute { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public ToleranceLogic ToleranceLogic { get; set; }

        [XmlAttribute]
        public ToleranceRelevance ToleranceRelevance { get; set; }

        /// <summary>
        /// This is an internal method, so XmlSerializer never writes it; every concrete subclass
        /// must supply the mapping to the entity-model ProcessPreset tolerance.
        /// </summary>
        internal abstract EntityModel.ProcessPreset.Tolerance ToEntity();
    }

    /// <summary>
    /// Base of the supervision results of one tolerance window; Id is the tolerance's id.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class ToleranceSupervisionResult
    {
        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public bool Overflow { get; set; }

        [XmlAttribute]
        public bool Underflow { get; set; }
    }
}
