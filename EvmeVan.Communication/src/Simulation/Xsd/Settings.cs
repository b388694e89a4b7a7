using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Communication.Simulation.Xsd
{
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    [DebuggerStepThrough]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    public class Settings
    {
        private ProcessResultAcquisitionSetting axisIndependentResultAcquisitionSettingField;
        private ObserverValueAcquisitionSetting axisIndependentObserverValueAcquisitionSettingField;
        private AxisConfiguration axisConfigurationField;
        private ProcessResultAcquisitionSetting[] pressResultAcquisitionSettingField;
        private ObserverValueAcquisitionSetting[] observerValueAcquisitionSettingField;
        private CurveFileAcquisitionSetting[] curveFileAcquisitionSettingField;

        public ProcessResultAcquisitionSetting AxisIndependentResultAcquisitionSetting
        {
            get { return this.axisIndependentResultAcquisitionSettingField; }
            set { this.axisIndependentResultAcquisitionSettingField = value; }
        }

        public ObserverValueAcquisitionSetting AxisIndependentObserverValueAcquisitionSetting
        {
            get { return this.axisIndependentObserverValueAcquisitionSettingField; }
            set { this.axisIndependentObserverValueAcquisitionSettingField = value; }
        }

        public AxisConfiguration AxisConfiguration
        {
            get { return this.axisConfigurationField; }
            set { this.axisConfigurationField = value; }
        }

        [XmlElement("PressResultAcquisitionSetting")]
        public ProcessResultAcquisitionSetting[] PressResultAcquisitionSetting
        {
            get { return this.pressResultAcquisitionSettingField; }
            set { this.pressResultAcquisitionSettingField = value; }
        }

        [XmlElement("ObserverValueAcquisitionSetting")]
        public ObserverValueAcquisitionSetting[] ObserverValueAcquisitionSetting
        {
            get { return this.observerValueAcquisitionSettingField; }
            set { this.observerValueAcquisitionSettingField = value; }
        }

        [XmlElement("CurveFileAcquisitionSetting")]
        public CurveFileAcquisitionSetting[] CurveFileAcquisitionSetting
        {
            get { return this.curveFileAcquisitionSettingField; }
            set { this.curveFileAcquisitionSettingField = value; }
        }

        internal EntityModel.ProcessPreset.Settings ToEntity()
        {
            var entitySettings = new EntityModel.ProcessPreset.Settings(AxisConfiguration.ToEntity());

            string paramAsString = AxisIndependentResultAcquisitionSetting.ToString();
            var axisIndependentResultAcquisitionSettingEntity = (EntityModel.ProcessPreset.ProcessResultAcquisitionSetting)Enum.Parse(
                                                                            typeof(EntityModel.ProcessPreset.ProcessResultAcquisitionSetting),
                                                                            paramAsString);

            paramAsString = AxisIndependentObserverValueAcquisitionSetting.ToString();
            var axisIndependentObserverValueAcquisitionSettingEntity =
                (EntityModel.ProcessPreset.ObserverValueAcquisitionSetting) Enum.Parse(
                                                                            typeof(EntityModel.ProcessPreset.ObserverValueAcquisitionSetting),
                                                                            paramAsString);

            entitySettings.ApplyAxisIndependentResultSettings(axisIndependentResultAcquisitionSettingEntity,
                                                              axisIndependentObserverValueAcquisitionSettingEntity);

            for (int axisNr = 0; axisNr < PressResultAcquisitionSetting.Length; axisNr++)
            {
                paramAsString = PressResultAcquisitionSetting[axisNr].ToString();
                var pressResultAcquisitionSettingEntity = (EntityModel.ProcessPreset.ProcessResultAcquisitionSetting) Enum.Parse(
                                                                typeof(EntityModel.ProcessPreset.ProcessResultAcquisitionSetting),
                                                                paramAsString);

                paramAsString = ObserverValueAcquisitionSetting[axisNr].ToString();
                var observerValueAcquisitionSettingEntity = (EntityModel.ProcessPreset.ObserverValueAcquisitionSetting) Enum.Parse(
                                                                    typeof(EntityModel.ProcessPreset.ObserverValueAcquisitionSetting),
                                                                    paramAsString);

                paramAsString = CurveFileAcquisitionSetting[axisNr].ToString();
                var curveFileAcquisitionSettingEntity =
                    (EntityModel.ProcessPreset.CurveFileAcquisitionSetting) Enum.Parse(typeof(EntityModel.ProcessPreset.CurveFileAcquisitionSetting), paramAsString);

                entitySettings.ApplyPressResultSettings(pressResultAcquisitionSettingEntity,
                                                            observerValueAcquisitionSettingEntity,
                                                            curveFileAcquisitionSettingEntity,
                                                            AxisConfiguration.Axis[axisNr].ToEntity());
            }
            return entitySettings;
        }
    }
}
