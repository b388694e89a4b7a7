/*
 * These XML-serializable types hold a result package's product identifiers and observer values,
 * and each has a ToEntity that builds the matching EntityModel.ProcessResult object.
 * ObserverValueFile.ToEntity converts its values one at a time through ObserverValue.ToEntity.
 * Both levels share one static converter that maps between the two QualityObserver enums by member
 * name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace EvmeVan.Communication.Simulation.Xsd
{
    /// <summary>
    /// Base of the press result and axis-independent result packages.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class ProcessResultBase
    {
        /// <summary>
        /// Either property stays null when its element is absent from the XML.
        /// </summary>
        public ProductInformation ProductInformation { get; set; }

        public ObserverValueFile ObserverValueFile { get; set; }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class ProductInformation
    {
        [XmlAttribute]
        public string Ident1 { get; set; }

        [XmlAttribute]
        public string Ident2 { get; set; }

        [XmlAttribute]
        public string Ident3 { get; set; }

        [XmlAttribute]
        public string Ident4 { get; set; }

        internal EntityModel.ProcessResult.ProductInformation ToEntity()
        {
            return new EntityModel.ProcessResult.ProductInformation(Ident1, Ident2, Ident3, Ident4);
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class ObserverValueFile
    {
        public string FileName { get; set; }

        [XmlElement("ObserverValue")]
        public ObserverValue[] ObserverValue { get; set; }

        [XmlAttribute]
        public QualityObserver SummarizedQualityObserver { get; set; }

        internal EntityModel.ProcessResult.ObserverValueFile ToEntity()
        {
            // When no ObserverValue element is present the array is null, so an empty array is
            // used instead and the entity gets zero values rather than a null.
            var observerValues = (ObserverValue ?? new ObserverValue[0]).Select(value => value.ToEntity()).ToArray();
            return new EntityModel.ProcessResult.ObserverValueFile(FileName, observerValues, ToEntity(SummarizedQualityObserver));
        }

        internal static EntityModel.ProcessResult.QualityObserver ToEntity(QualityObserver quality)
        {
            // Maps by name: the XSD enum member's name is parsed into the entity enum, so both
            // enums must keep matching names. A name the entity enum lacks makes Enum.Parse throw
            // ArgumentException.
            return (EntityModel.ProcessResult.QualityObserver)Enum.Parse(typeof(EntityModel.ProcessResult.QualityObserver), quality.ToString());
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class ObserverValue
    {
        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public double Value { get; set; }

        [XmlAttribute]
        public double MinimumValue { get; set; }

        [XmlAttribute]
        public double MaximumValue { get; set; }

        [XmlAttribute]
        public QualityObserver QualityObserver { get; set; }

        internal EntityModel.ProcessResult.ObserverValue ToEntity()
        {
            // Uses ObserverValueFile's static converter, so single values and the file summary map
            // quality the same way.
            return new EntityModel.ProcessResult.ObserverValue(Id, Value, MinimumValue, MaximumValue, ObserverValueFile.ToEntity(QualityObserver));
        }
    }
}
