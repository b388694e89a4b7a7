using System;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Nci;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    /// Represents a project. A project is a record of a parameter preset which can be reproduced by the press at the end. The parameter definitions of the press system can be handled on the PC.
    /// </summary>
    /// <remarks>The name of the project and the press control are combination keys, whereas the press control has primary key privileges.</remarks>
    [DataContract]
    public class Project
    {
        #region Public Consts

        /// <summary>
        /// The character which shall be used to indentify whether a specified project name stands for a project variant or not.
        /// </summary>
        /// <remarks>
        /// No other program has to use this character. Only the project itself is allowed to set the
        /// appropriate value for <see cref="Project.Name"/>.
        /// </remarks>
        public const string ProjectVariantSuffixIndicator = "/";

        #endregion

        #region Static Extraction Method

        /// <summary>
        /// Extracts the name of the project from the specified name.
        /// </summary>
        /// <param name="projectVariantName">The project variant name.</param>
        /// <exception cref="ArgumentNullException"><paramref name="projectVariantName"/> is <c>null</c>.</exception>
        /// <returns>In case of a valid project variant this method returns the part of the <paramref name="projectVariantName"/> which
        /// stands for the actual name of the project variant. Otherwise it returns the unchanged <paramref name="projectVariantName"/> which means that
        /// a project variant suffix could not be extracted.</returns>
        public static string ExtractProjectName(string projectVariantName)
        {
            if (String.IsNullOrEmpty(projectVariantName))
            {
                throw new ArgumentNullException("projectVariantName");
            }

            if (IsProjectVariantName(projectVariantName))
            {
                var suffixIndex = projectVariantName.IndexOf(ProjectVariantSuffixIndicator, StringComparison.Ordinal);
                var result = projectVariantName.Substring(0, suffixIndex);
                return result;
            }

            var name = projectVariantName;
            if (name.Length > MaxLengthOfProjectName - LengthOfSuffix)
            {
                name = name.Substring(0, MaxLengthOfProjectName - LengthOfSuffix);
            }
            return name;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Project" /> class.
        /// </summary>
        /// <param name="pressControl">The press control to which the parameter preset belongs. This argument must not be <c>null</c>.</param>
        /// <param name="name">The name of the project.</param>
        /// <param name="parameterDefinitionPackage">Contains all parameter definition files associated to this project.</param>
        /// <param name="observerDefinitionPackage">Contains all observer definition files associated to this project.</param>
        /// <param name="axisConfiguration">The axis configuration of the press control.</param>
        /// <param name="projectArchiveFile">The project archive (.zip).</param>
        /// <exception cref="ArgumentNullException"><paramref name="name" /> is null or empty.</exception>
        public Project(PressControl pressControl, string name, ParameterDefinitionPackage parameterDefinitionPackage, ObserverDefinitionPackage observerDefinitionPackage, AxisConfiguration axisConfiguration, ProjectArchiveFile projectArchiveFile)
        {
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            PressControl = pressControl;
            Name = name;

            AdjustProjectName();

            ParameterDefinitionPackage = parameterDefinitionPackage;
            ObserverDefinitionPackage = observerDefinitionPackage;
            AxisConfiguration = axisConfiguration;
            ProjectArchiveFile = projectArchiveFile;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Verifies whether the project name string stands for project variant.
        /// </summary>
        private static bool IsProjectVariantName(string name)
        {
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            var suffixIndex = name.IndexOf(ProjectVariantSuffixIndicator, StringComparison.Ordinal);

            // negative suffix index means that the name does not stand for a project variant
            if (suffixIndex < 0)
            {
                return false;
            }

            var suffixString = name.Substring(suffixIndex + 1/*shift behind the seperator*/);
            if (String.IsNullOrEmpty(suffixString))
            {
                throw new InvalidOperationException("Missing suffix string");
            }

            Guid guid;
            if (!Guid.TryParse(suffixString, out guid))
            {
                throw new InvalidOperationException("Invalid suffix string");
            }

            return true;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the axis configuration of the press control.
        /// </summary>
        /// <value>This property is <c>null</c> if the project to configure does not support two or more axes.</value>
        [DataMember]
        public AxisConfiguration AxisConfiguration { get; private set; }

        /// <summary>
        /// Gets the name of the project.
        /// </summary>
        [DataMember]
        public String Name { get; private set; }

        /// <summary>
        /// Gets the observer definition package.
        /// </summary>
        [DataMember]
        public ObserverDefinitionPackage ObserverDefinitionPackage { get; private set; }

        /// <summary>
        /// Gets the project archive file.
        /// </summary>
        [DataMember]
        public ProjectArchiveFile ProjectArchiveFile { get; private set; }

        /// <summary>
        /// Gets the parameter definition package.
        /// </summary>
        [DataMember]
        public ParameterDefinitionPackage ParameterDefinitionPackage { get; private set; }

        /// <summary>
        /// Gets the press control to which the parameter preset belongs. This property must be valid.
        /// </summary>
        [DataMember]
        public PressControl PressControl { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adjusts the name of the project in order to declare this vaiable as a project.
        /// </summary>
        private void AdjustProjectName()
        {
            // First we have to ensure that the project name as delivered in obsdef.txt is not allowed to handle this special charcter.
            Name = Name.Replace(ProjectVariantSuffixIndicator, String.Empty);
        }

        /// <summary>
        /// Converts a normal project to a project variant by appending
        /// <see cref="ProjectVariantSuffixIndicator"/> and a unique GUID. This
        /// code registers that the project has became a project variant.
        /// </summary>
        public void ConvertToProjectVariant()
        {
            CreateProjectVariantName();
        }

        /// <summary>
        /// Creates a unique project name by appending a defined string at the end of the passed name.
        /// </summary>
        /// <remarks>If the newly created name exceeds the maximum length of a project name, then the name will be trimmed accordingly.</remarks>
        private void CreateProjectVariantName()
        {
            if (IsProjectVariantName(Name))
            {
                return; // the name already contains a variant suffix string
            }
            var name = Name;
            if (name.Length > MaxLengthOfProjectName - LengthOfSuffix)
            {
                name = name.Substring(0, MaxLengthOfProjectName - LengthOfSuffix);
            }

            var guid = Guid.NewGuid();
            var guidString = guid.ToString("D");
            var newName = name + ProjectVariantSuffixIndicator + guidString;
            Name = newName;
        }

        #endregion

        #region Private Others

        /// <summary>
        /// This variable specifies the length of the used suffix string.
        /// </summary>
        private static readonly int LengthOfSuffix = ProjectVariantSuffixIndicator.Length + Guid.NewGuid().ToString("D").Length;

        /// <summary>
        /// Specifies the max. length of a project name.
        /// </summary>
        private static readonly int MaxLengthOfProjectName = ProjectSetup.MaxLengthOfProjectName;

        #endregion

    }
}
