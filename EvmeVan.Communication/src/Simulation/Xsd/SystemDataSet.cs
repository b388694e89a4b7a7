using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Communication.Simulation.Xsd
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class SystemDataSet
    {
        private ParameterValuePackage parameterValuePackageField;
        private TolerancePackage tolerancePackageField;
        private Settings settingsField;
        private string nameField;
        private string descriptionField;

        public ParameterValuePackage ParameterValuePackage
        {
            get { return this.parameterValuePackageField; }
            set { this.parameterValuePackageField = value; }
        }

        public TolerancePackage TolerancePackage
        {
            get { return this.tolerancePackageField; }
            set { this.tolerancePackageField = value; }
        }

        public Settings Settings
        {
            get { return this.settingsField; }
            set { this.settingsField = value; }
        }

        [XmlAttribute]
        public string Name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        [XmlAttribute]
        public string Description
        {
            get { return this.descriptionField; }
            set { this.descriptionField = value; }
        }

        internal void ResolveBinaryFileRefs(string binaryBaseFolderPath)
        {
            TolerancePackage.ResolveBinaryFileRefs(binaryBaseFolderPath);
        }

        internal EvmeVan.EntityModel.ProcessPreset.SystemDataSet ToEntity(EntityModel.ProcessPreset.Project entityProject)
        {
            var entityParameterValuePackage = ParameterValuePackage.ToEntity();
            var entityTolerancePackage = TolerancePackage.ToEntity();
            var entitySettings = Settings.ToEntity();

            var entitySystemDataSet = new EntityModel.ProcessPreset.SystemDataSet(entityProject, Name, Description,
                                                                                    entityParameterValuePackage,
                                                                                    entityTolerancePackage,
                                                                                    entitySettings);

            return entitySystemDataSet;
        }

    }
}
