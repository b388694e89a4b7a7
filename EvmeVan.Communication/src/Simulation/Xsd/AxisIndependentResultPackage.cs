using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.Communication.Simulation.Xsd
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    public class AxisIndependentResultPackage : ProcessResultBase
    {
        internal EntityModel.ProcessResult.AxisIndependentResultPackage ToEntity(EntityModel.Chronological.Timestamp eventTimestamp)
        {
            var productinformation = ProductInformation.ToEntity();
            EntityModel.ProcessResult.ObserverValueFile observerValueFile = null;
            if (ObserverValueFile != null)
            {
                observerValueFile = ObserverValueFile.ToEntity();
            }

            var observerQuality = EntityModel.ProcessResult.ObserverValueFile.CalculateSummarizedObserverValueQuality(observerValueFile);
            var totalQuality = EntityModel.ProcessResult.AxisIndependentResultPackage.CalculateTotalQuality(observerQuality);

            var entityAxisIndependentResultPackage = new EntityModel.ProcessResult.AxisIndependentResultPackage(
                                                            eventTimestamp,
                                                            productinformation,
                                                            observerValueFile,
                                                            observerQuality,
                                                            totalQuality);

            return entityAxisIndependentResultPackage;
        }

    }
}
