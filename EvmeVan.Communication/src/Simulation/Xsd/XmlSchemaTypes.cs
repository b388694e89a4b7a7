/*
 * Adds behavior to the xsd-generated simulation classes through partial declarations. Each event
 * type's ResolveXmlFileRefs checks whether Item (and, where present, Item1) holds an
 * ExternalXmlFileRef. If it does, the reference is replaced with the object loaded from the
 * referenced XML file, so afterwards those properties hold inline content. Content that was
 * already inline is left as it is. PressControl resolves its initial state and its storyboard the
 * same way, and the ToEntity methods build EntityModel objects from the simulation data.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using log4net;
using EvmeVan.EntityModel;

namespace EvmeVan.Communication.Simulation.Xsd {
    public partial class AxisIndependentParameterChangedEvent {
        /// <summary>
        /// Per the generated XmlElement attributes, Item holds either an inline ParameterValueFile
        /// or a ParameterValueFileRef. Only a reference is resolved, relative to xmlBaseFolderPath
        /// and checked against xsdFilePath.
        /// </summary>
        internal override void ResolveXmlFileRefs(string xmlBaseFolderPath, string xsdFilePath) {
            if (Item is ExternalXmlFileRef) {
                var xmlFileRef = (ExternalXmlFileRef)Item;
                var item = xmlFileRef.Resolve<ParameterValueFile>(xmlBaseFolderPath, xsdFilePath);
                Item = item;
            }
        }
    }

    public partial class AxisIndependentResultAvailableEvent {
        /// <summary>
        /// A reference is swapped for the AxisIndependentResultPackage it points to.
        /// </summary>
        internal override void ResolveXmlFileRefs(string xmlBaseFolderPath, string xsdFilePath) {
            if (Item is ExternalXmlFileRef) {
                var xmlFileRef = (ExternalXmlFileRef)Item;
                var item = xmlFileRef.Resolve<AxisIndependentResultPackage>(xmlBaseFolderPath, xsdFilePath);
                Item = item;
            }
        }
    }

    public partial class DataSetLoadedEvent {
        /// <summary>
        /// A reference is swapped for the SystemDataSet it points to.
        /// </summary>
        internal override void ResolveXmlFileRefs(string xmlBaseFolderPath, string xsdFilePath) {
            if (Item is ExternalXmlFileRef) {
                var xmlFileRef = (ExternalXmlFileRef)Item;
                var item = xmlFileRef.Resolve<SystemDataSet>(xmlBaseFolderPath, xsdFilePath);
                Item = item;
            }
        }
    }

    public partial class ParameterChangedEvent {
        /// <summary>
        /// Axis is left untouched; only the parameter value file reference is resolved.
        /// </summary>
        internal override void ResolveXmlFileRefs(string xmlBaseFolderPath, string xsdFilePath) {
            if (Item is ExternalXmlFileRef) {
                var xmlFileRef = (ExternalXmlFileRef)Item;
                var item = xmlFileRef.Resolve<ParameterValueFile>(xmlBaseFolderPath, xsdFilePath);
                Item = item;
            }
        }
    }

    public partial class PressResultAvailableEvent {
        /// <summary>
        /// Because this property is internal, XmlSerializer, which handles only public members,
        /// never fills it from the file; it has to be set in code.
        /// </summary>
        internal Axis Axis { get; set; }

        internal override void ResolveXmlFileRefs(string xmlBaseFolderPath, string xsdFilePath) {
            if (Item is ExternalXmlFileRef) {
                var xmlFileRef = (ExternalXmlFileRef)Item;
                var item = xmlFileRef.Resolve<PressResultPackage>(xmlBaseFolderPath, xsdFilePath);
                Item = item;
            }
        }
    }

    public partial class ProjectLoadedEvent {
        /// <summary>
        /// Item and Item1 are resolved independently, so an event may mix an inline Project with a
        /// SystemDataSet reference, or the other way round.
        /// </summary>
        internal override void ResolveXmlFileRefs(string xmlBaseFolderPath, string xsdFilePath) {
            if (Item is ExternalXmlFileRef) {
                var xmlFileRef = (ExternalXmlFileRef)Item;
                var item = xmlFileRef.Resolve<Project>(xmlBaseFolderPath, xsdFilePath);
                Item = item;
            }

            if (Item1 is ExternalXmlFileRef) {
                var xmlFileRef = (ExternalXmlFileRef)Item1;
                var item = xmlFileRef.Resolve<SystemDataSet>(xmlBaseFolderPath, xsdFilePath);
                Item1 = item;
            }
        }
    }

    public partial class SettingsChangedEvent {
        /// <summary>
        /// A reference is swapped for the Settings it points to.
        /// </summary>
        internal override void ResolveXmlFileRefs(string xmlBaseFolderPath, string xsdFilePath) {
            if (Item is ExternalXmlFileRef) {
                var xmlFileRef = (ExternalXmlFileRef)Item;
                var item = xmlFileRef.Resolve<Settings>(xmlBaseFolderPath, xsdFilePath);
                Item = item;
            }
        }
    }

    public partial class ToleranceChangedEvent {
        /// <summary>
        /// Only the tolerance file reference is resolved; Axis is kept as it was read.
        /// </summary>
        internal override void ResolveXmlFileRefs(string xmlBaseFolderPath, string xsdFilePath) {
            if (Item is ExternalXmlFileRef) {
                var xmlFileRef = (ExternalXmlFileRef)Item;
                var item = xmlFileRef.Resolve<ToleranceFile>(xmlBaseFolderPath, xsdFilePath);
                Item = item;
            }
        }
    }

    public partial class PressControlProperties {
        /// <summary>
        /// The entity constructor takes the role before the name.
        /// </summary>
        internal EvmeVan.EntityModel.PressControlProperties ToEntity() {
            return new EvmeVan.EntityModel.PressControlProperties(LoggedInUserRole, LoggedInUserName);
        }
    }

    public partial class PressControl {
        /// <summary>
        /// Both initial state items are resolved as in ProjectLoadedEvent. The storyboard
        /// reference, however, is resolved without a type check, so StoryboardRef must be set, and
        /// its result is always stored in Storyboard.
        /// </summary>
        internal void ResolveXmlFileRefs(string xmlBaseFolderPath, string xsdFilePath) {
            if (InitialState.Item is ExternalXmlFileRef) {
                var xmlFileRef = (ExternalXmlFileRef)InitialState.Item;
                var item = xmlFileRef.Resolve<Project>(xmlBaseFolderPath, xsdFilePath);
                InitialState.Item = item;
            }
            if (InitialState.Item1 is ExternalXmlFileRef) {
                var xmlFileRef = (ExternalXmlFileRef)InitialState.Item1;
                var item = xmlFileRef.Resolve<SystemDataSet>(xmlBaseFolderPath, xsdFilePath);
                InitialState.Item1 = item;
            }

            Storyboard = StoryboardRef.Resolve<Storyboard>(xmlBaseFolderPath, xsdFilePath);
        }

        /// <summary>
        /// This property is internal and so is not serialized; it holds only what resolving
        /// StoryboardRef produced.
        /// </summary>
        internal Storyboard Storyboard { get; set; }

        /// <summary>
        /// Only HostName and the logged-in user role and name are copied; the resolved project,
        /// data set and storyboard stay in the simulation object. InitialState and its
        /// PressControlProperties must be present for this to work.
        /// </summary>
        internal EvmeVan.EntityModel.PressControl ToEntity() {
            var result = new EvmeVan.EntityModel.PressControl(HostName);

            string loggedInUserName = InitialState.PressControlProperties.LoggedInUserName;
            string loggedInUserRole = InitialState.PressControlProperties.LoggedInUserRole;
            result.PressControlProperties = new EvmeVan.EntityModel.PressControlProperties(loggedInUserRole, loggedInUserName);

            return result;
        }
    }
}
