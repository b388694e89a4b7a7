/*
 * Holds the XML shape of a simulated project document and converts it into a ProcessPreset project
 * entity. Project.ToEntity converts each package through that package's own ToEntity.
 * ResolveBinaryFileRefs has to run first, because it loads the archive file's bytes from the
 * binary folder. ParameterDefinitionPackage pairs its per-axis definition files with the axes of
 * its own AxisConfiguration by position.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace EvmeVan.Communication.Simulation.Xsd
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    public class Project
    {
        public ParameterDefinitionPackage ParameterDefinitionPackage { get; set; }

        public ObserverDefinitionPackage ObserverDefinitionPackage { get; set; }

        public AxisConfiguration AxisConfiguration { get; set; }

        public ProjectArchiveFile ProjectArchiveFile { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Only the archive file carries a binary reference; a project without one is left as it
        /// is.
        /// </summary>
        internal void ResolveBinaryFileRefs(string binaryBaseFolderPath)
        {
            if (ProjectArchiveFile != null)
            {
                ProjectArchiveFile.ResolveBinaryFileRefs(binaryBaseFolderPath);
            }
        }

        /// <summary>
        /// Converts this object into the project entity of the given press control. Like a project read
        /// from a real press control, it becomes a project variant ("name/guid").
        /// </summary>
        internal EntityModel.ProcessPreset.Project ToEntity(EntityModel.PressControl pressControl)
        {
            // ParameterDefinitionPackage, ObserverDefinitionPackage and AxisConfiguration are
            // dereferenced without a null check, so all three must be present in the XML; only the
            // archive file is optional.
            var entity = new EntityModel.ProcessPreset.Project(
                pressControl,
                Name,
                ParameterDefinitionPackage.ToEntity(),
                ObserverDefinitionPackage.ToEntity(),
                AxisConfiguration.ToEntity(),
                ProjectArchiveFile == null ? null : ProjectArchiveFile.ToEntity());
            entity.ConvertToProjectVariant();
            return entity;
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    public class ParameterDefinitionPackage
    {
        public ParameterDefinitionFile AxisIndependentParameterDefinitionFile { get; set; }

        public AxisConfiguration AxisConfiguration { get; set; }

        [XmlElement("ParameterDefinitionFile")]
        public ParameterDefinitionFile[] ParameterDefinitionFile { get; set; }

        internal EntityModel.ProcessPreset.ParameterDefinitionPackage ToEntity()
        {
            EntityModel.ProcessPreset.ParameterDefinitionPackage entity;
            // With an axis configuration, definition files are bound axis by axis; without one,
            // only the axis-independent file is set.
            if (AxisConfiguration != null)
            {
                entity = new EntityModel.ProcessPreset.ParameterDefinitionPackage(AxisConfiguration.ToEntity());
                // The file at index i goes to the Axis entry at index i, so there must be no more
                // files than axes: with 3 files and 2 axes, index 2 throws
                // IndexOutOfRangeException. A null file array adds nothing.
                for (int axisIndex = 0; ParameterDefinitionFile != null && axisIndex < ParameterDefinitionFile.Length; ++axisIndex)
                {
                    entity.SetParameterDefinitionFile(ParameterDefinitionFile[axisIndex].ToEntity(), AxisConfiguration.Axis[axisIndex].ToEntity());
                }
            }
            else
            {
                entity = new EntityModel.ProcessPreset.ParameterDefinitionPackage();
            }
            // Runs in both branches and needs the axis-independent file to be present, since it is
            // dereferenced without a check.
            entity.SetParameterDefinitionFile(AxisIndependentParameterDefinitionFile.ToEntity());
            return entity;
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    public class AxisConfiguration
    {
        [XmlElement("Axis")]
        public Axis[] Axis { get; set; }

        internal EntityModel.ProcessPreset.AxisConfiguration ToEntity()
        {
            // Converts the axes in document order, and that order is the one the per-axis file
            // indexes rely on.
            return new EntityModel.ProcessPreset.AxisConfiguration(Axis.Select(axis => axis.ToEntity()).ToArray());
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    public class Axis
    {
        [XmlAttribute]
        public int ZeroBasedNumber { get; set; }

        internal EntityModel.Axis ToEntity()
        {
            return new EntityModel.Axis(ZeroBasedNumber);
        }
    }
}
