/*
 * Bundles a named, described data set of one project with its parameter value package, tolerance
 * package and settings. Everything is fixed at construction except the parameter value package and
 * the settings, which the Replace methods swap as whole objects. No argument is checked for null.
 */
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    [DataContract]
    public class SystemDataSet
    {
        public SystemDataSet(
            Project parentProject,
            string name,
            string description,
            ParameterValuePackage parameterValuePackage,
            TolerancePackage tolerancePackage,
            Settings settings)
        {
            ParentProject = parentProject; // Parent project can only be set once (during construction of the system set)!
            Name = name;
            Description = description;
            ParameterValuePackage = parameterValuePackage;
            TolerancePackage = tolerancePackage;
            Settings = settings;
        }

        [DataMember]
        public string Description { get; private set; }

        [DataMember]
        public string Name { get; private set; }

        [DataMember]
        public ParameterValuePackage ParameterValuePackage { get; private set; }

        /// <summary>
        /// Serialized under the member name Project, so renaming the property keeps stored data
        /// readable as long as that Name stays.
        /// </summary>
        [DataMember(Name = "Project")]
        public Project ParentProject { get; private set; }

        /// <summary>
        /// Ersetzt das Parameter-Werte-Paket (inkl. aller enthaltenen Parameter-Werte-Dateien) vollständig.
        /// </summary>
        /// <param name="newParameterValuePackage">Neues Parameter-Werte-Package.</param>
        public void ReplaceParameterValuePackage(ParameterValuePackage newParameterValuePackage)
        {
            // Replaces the reference only; the old package's files are neither merged nor copied.
            ParameterValuePackage = newParameterValuePackage;
        }

        /// <summary>
        /// Ersetzt die Einstellungen vollständig.
        /// </summary>
        /// <param name="newSettings">Neue Einstellungen.</param>
        public void ReplaceSettings(Settings newSettings)
        {
            Settings = newSettings;
        }

        [DataMember]
        public Settings Settings { get; private set; }

        /// <summary>
        /// No replace method exists for the tolerance package, but the package itself allows
        /// per-axis replacement.
        /// </summary>
        [DataMember]
        public TolerancePackage TolerancePackage { get; private set; }
    }
}
