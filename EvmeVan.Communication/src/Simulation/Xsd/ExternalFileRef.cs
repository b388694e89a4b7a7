/*
 * Describes references from simulation XML documents to external files and loads those files on
 * demand. An XML reference deserializes the named file from a base folder and checks it against a
 * schema through Utilities.DeserializeXml. A binary reference reads the whole named file into a
 * byte array. The empty subclasses give each kind of reference its own XML type and reuse the
 * resolve logic of their base class. Callers pass the base folder when they resolve, so FileName
 * stays relative in the XML.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace EvmeVan.Communication.Simulation.Xsd
{
    /// <summary>
    /// Reference to a simulation XML file, relative to the press control's XML folder.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class ExternalXmlFileRef
    {
        /// <summary>
        /// Written as an XML attribute and taken relative to the folder passed to Resolve.
        /// </summary>
        [XmlAttribute]
        public string FileName { get; set; }

        /// <summary>
        /// Reads the referenced file, validated against the simulation schema.
        /// </summary>
        internal T Resolve<T>(string xmlBaseFolderPath, string xsdFilePath) where T : class
        {
            return Utilities.DeserializeXml<T>(xmlBaseFolderPath, FileName, xsdFilePath);
        }
    }

    /// <summary>
    /// Reference to a binary file (curve, tolerance, project archive), relative to the press control's binary folder.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class ExternalBinaryFileRef
    {
        [XmlAttribute]
        public string FileName { get; set; }

        /// <summary>
        /// Reads the entire file at the base folder combined with FileName. Path.Combine drops the
        /// base folder when FileName is rooted, and File.ReadAllBytes throws if the file is
        /// missing.
        /// </summary>
        internal byte[] Resolve(string binaryBaseFolderPath)
        {
            return File.ReadAllBytes(Path.Combine(binaryBaseFolderPath, FileName));
        }
    }

    /// <summary>
    /// Like the subclasses below, it only gives its reference its own anonymous XML type; it
    /// inherits FileName and Resolve unchanged.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class ProjectRef : ExternalXmlFileRef
    {
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class SystemDataSetRef : ExternalXmlFileRef
    {
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class ParameterValueFileRef : ExternalXmlFileRef
    {
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class ToleranceFileRef : ExternalXmlFileRef
    {
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class SettingsRef : ExternalXmlFileRef
    {
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class PressResultPackageRef : ExternalXmlFileRef
    {
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class AxisIndependentResultPackageRef : ExternalXmlFileRef
    {
    }
}
