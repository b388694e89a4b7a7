namespace EvmeVan.Communication.Simulation.Xsd {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public partial class AxisIndependentParameterChangedEvent : DataTransferEvent {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ParameterValueFileRef", typeof(ParameterValueFileRef))]
        [System.Xml.Serialization.XmlElementAttribute("ParameterValueFile", typeof(ParameterValueFile))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public partial class AxisIndependentResultAvailableEvent : NeedsConfirmationEvent {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AxisIndependentResultPackage", typeof(AxisIndependentResultPackage))]
        [System.Xml.Serialization.XmlElementAttribute("AxisIndependentResultPackageRef", typeof(AxisIndependentResultPackageRef))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public partial class DataSetLoadedEvent : DataTransferEvent {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SystemDataSet", typeof(SystemDataSet))]
        [System.Xml.Serialization.XmlElementAttribute("SystemDataSetRef", typeof(SystemDataSetRef))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public partial class ParameterChangedEvent : DataTransferEvent {
        
        private Axis axisField;
        
        private object itemField;
        
        /// <remarks/>
        public Axis Axis {
            get {
                return this.axisField;
            }
            set {
                this.axisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ParameterValueFileRef", typeof(ParameterValueFileRef))]
        [System.Xml.Serialization.XmlElementAttribute("ParameterValueFile", typeof(ParameterValueFile))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public partial class PressResultAvailableEvent : NeedsConfirmationEvent {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PressResultPackage", typeof(PressResultPackage))]
        [System.Xml.Serialization.XmlElementAttribute("PressResultPackageRef", typeof(PressResultPackageRef))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public partial class ProjectLoadedEvent : DataTransferEvent {
        
        private object itemField;
        
        private object item1Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Project", typeof(Project))]
        [System.Xml.Serialization.XmlElementAttribute("ProjectRef", typeof(ProjectRef))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SystemDataSetRef", typeof(SystemDataSetRef))]
        [System.Xml.Serialization.XmlElementAttribute("SystemDataSet", typeof(SystemDataSet))]
        public object Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public partial class SettingsChangedEvent : DataTransferEvent {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Settings", typeof(Settings))]
        [System.Xml.Serialization.XmlElementAttribute("SettingsRef", typeof(SettingsRef))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public partial class ToleranceChangedEvent : DataTransferEvent {
        
        private Axis axisField;
        
        private object itemField;
        
        /// <remarks/>
        public Axis Axis {
            get {
                return this.axisField;
            }
            set {
                this.axisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ToleranceFileRef", typeof(ToleranceFileRef))]
        [System.Xml.Serialization.XmlElementAttribute("ToleranceFile", typeof(ToleranceFile))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public partial class UserChangedEvent : DataTransferEvent {
        
        private PressControlProperties pressControlPropertiesField;
        
        /// <remarks/>
        public PressControlProperties PressControlProperties {
            get {
                return this.pressControlPropertiesField;
            }
            set {
                this.pressControlPropertiesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public partial class PressControlProperties {
        
        private string loggedInUserRoleField;
        
        private string loggedInUserNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LoggedInUserRole {
            get {
                return this.loggedInUserRoleField;
            }
            set {
                this.loggedInUserRoleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LoggedInUserName {
            get {
                return this.loggedInUserNameField;
            }
            set {
                this.loggedInUserNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public partial class InitialState {
        
        private PressControlProperties pressControlPropertiesField;

        private object itemField;
        
        private object item1Field;
        
        /// <remarks/>
        public PressControlProperties PressControlProperties {
            get {
                return this.pressControlPropertiesField;
            }
            set {
                this.pressControlPropertiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Project", typeof(Project))]
        [System.Xml.Serialization.XmlElementAttribute("ProjectRef", typeof(ProjectRef))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SystemDataSet", typeof(SystemDataSet))]
        [System.Xml.Serialization.XmlElementAttribute("SystemDataSetRef", typeof(SystemDataSetRef))]
        public object Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public partial class PressControl {
        
        private string hostNameField;
        
        private InitialState initialStateField;
        
        private StoryboardRef storyboardRefField;
        
        /// <remarks/>
        public string HostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        /// <remarks/>
        public InitialState InitialState {
            get {
                return this.initialStateField;
            }
            set {
                this.initialStateField = value;
            }
        }
        
        /// <remarks/>
        public StoryboardRef StoryboardRef {
            get {
                return this.storyboardRefField;
            }
            set {
                this.storyboardRefField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public partial class PressControlScenario {
        
        private PressControl[] pressControlField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PressControl")]
        public PressControl[] PressControl {
            get {
                return this.pressControlField;
            }
            set {
                this.pressControlField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute("PressResultAcquisitionSetting", Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public enum ProcessResultAcquisitionSetting {
        
        /// <remarks/>
        AcquisitionDisabled,
        
        /// <remarks/>
        AcquisitionEnabled,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public enum CurveFileAcquisitionSetting {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        OnlyIfTotalQualityIsOk,
        
        /// <remarks/>
        OnlyIfTotalQualityIsNotOk,
        
        /// <remarks/>
        All,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation")]
    public enum ObserverType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        PressOperationRelated,
        
        /// <remarks/>
        WorkPieceRelated,
        
        /// <remarks/>
        TimeRelated,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public enum ObserverValueAcquisitionSetting {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        All,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public enum QualityObserver {
        
        /// <remarks/>
        IsOk,
        
        /// <remarks/>
        IsNotOk,
        
        /// <remarks/>
        IsNotAvailable,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="MELRERO/Zentanor/Communication/Simulation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation", IsNullable=false)]
    public enum QualityResult {
        
        /// <remarks/>
        IsOk,
        
        /// <remarks/>
        IsNotOk,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation")]
    public enum ToleranceLogic {
        
        /// <remarks/>
        Normal,
        
        /// <remarks/>
        Inverted,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="MELRERO/Zentanor/Communication/Simulation")]
    public enum ToleranceRelevance {
        
        /// <remarks/>
        Always,
        
        /// <remarks/>
        ForwardStrokeOnly,
        
        /// <remarks/>
        BackwardStrokeOnly,
    }
}
