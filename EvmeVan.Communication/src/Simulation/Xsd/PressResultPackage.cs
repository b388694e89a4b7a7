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
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class PressResultPackage : ProcessResultBase
    {
        private Axis axisField;
        private SupervisionResult supervisionResultField;
        private CurveFile curveFileField;

        public Axis Axis
        {
            get { return this.axisField; }
            set { this.axisField = value; }
        }

        public SupervisionResult SupervisionResult
        {
            get { return this.supervisionResultField; }
            set { this.supervisionResultField = value; }
        }

        public CurveFile CurveFile
        {
            get { return this.curveFileField; }
            set { this.curveFileField = value; }
        }

        internal void ResolveBinaryFileRefs(string binaryBaseFolderPath)
        {
            if (CurveFile != null)
            {
                CurveFile.ResolveBinaryFileRefs(binaryBaseFolderPath);
            }
        }

        internal EntityModel.ProcessResult.PressResultPackage ToEntity(
                                                                EntityModel.Chronological.Timestamp eventTimestamp,
                                                                EntityModel.ProcessPreset.TolerancePackage tolerancePackage)
        {
            var axis = Axis.ToEntity();
            var toleranceFile = tolerancePackage.GetToleranceFile(axis);

            EntityModel.ProcessResult.CurveFile curveFile = null;
            if (CurveFile != null)
            {
                curveFile = CurveFile.ToEntity();
            }

            var supervisionResult = SupervisionResult.ToEntity(toleranceFile);

            var productinformation = ProductInformation.ToEntity();
            EntityModel.ProcessResult.ObserverValueFile observerValueFile = null;
            if (ObserverValueFile != null)
            {
                observerValueFile = ObserverValueFile.ToEntity();
            }

            var observerQuality = EntityModel.ProcessResult.ObserverValueFile.CalculateSummarizedObserverValueQuality(observerValueFile);
            var resultQuality = supervisionResult.QualityResult;
            var totalQuality = EntityModel.ProcessResult.PressResultPackage.CalculateTotalQuality(resultQuality, observerQuality);

            var entityResultPackage = new EntityModel.ProcessResult.PressResultPackage(eventTimestamp,
                                                            productinformation,
                                                            observerValueFile,
                                                            observerQuality,
                                                            axis,
                                                            supervisionResult,
                                                            curveFile,
                                                            totalQuality);

            return entityResultPackage;
        }

    }
}
