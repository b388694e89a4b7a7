using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.Communication.Simulation.Xsd
{
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    public class SupervisionResult
    {
        private double workIntegralField;
        private QualityResult qualityResultField;
        private double toleranceOffsetField;
        private double maxForceField;
        private double forceAtMaxStrokeField;
        private double maxStrokeField;
        private double strokeAtMaxForceField;
        private ToleranceSupervisionResult[] itemsField;

        public double WorkIntegral
        {
            get { return this.workIntegralField; }
            set { this.workIntegralField = value; }
        }

        public QualityResult QualityResult
        {
            get { return this.qualityResultField; }
            set { this.qualityResultField = value; }
        }

        public double ToleranceOffset
        {
            get { return this.toleranceOffsetField; }
            set { this.toleranceOffsetField = value; }
        }

        public double MaxForce
        {
            get { return this.maxForceField; }
            set { this.maxForceField = value; }
        }

        public double ForceAtMaxStroke
        {
            get { return this.forceAtMaxStrokeField; }
            set { this.forceAtMaxStrokeField = value; }
        }

        public double MaxStroke
        {
            get { return this.maxStrokeField; }
            set { this.maxStrokeField = value; }
        }

        public double StrokeAtMaxForce
        {
            get { return this.strokeAtMaxForceField; }
            set { this.strokeAtMaxForceField = value; }
        }

        [XmlElement("ForceToleranceSupervisionResult", typeof(ForceToleranceSupervisionResult))]
        [XmlElement("StrokeToleranceSupervisionResult", typeof(StrokeToleranceSupervisionResult))]
        public ToleranceSupervisionResult[] Items
        {
            get { return this.itemsField; }
            set { this.itemsField = value; }
        }

        internal EntityModel.ProcessResult.SupervisionResult ToEntity(EntityModel.ProcessPreset.ToleranceFile toleranceFile)
        {
            var paramAsString = QualityResult.ToString();
            var qualityResultEntity = (EntityModel.ProcessResult.QualityResult) Enum.Parse(typeof (EntityModel.ProcessResult.QualityResult), paramAsString);

            var toleranceSupervisionResultList = new List<EntityModel.ProcessResult.ToleranceSupervisionResult>();
            foreach (var toleranceSupervisionResult in Items)
            {
                var toleranceStrokeSupervisionResult = toleranceSupervisionResult as StrokeToleranceSupervisionResult;
                var toleranceForceSupervisionResult = toleranceSupervisionResult as ForceToleranceSupervisionResult;

                for (int i = 0; i < toleranceFile.GetTolerances().Length; i++)
                {
                    var strokeToleranceEntity = toleranceFile.GetTolerances()[i] as EntityModel.ProcessPreset.StrokeTolerance;
                    var forceToleranceEntity = toleranceFile.GetTolerances()[i] as EntityModel.ProcessPreset.ForceTolerance;

                    if (toleranceStrokeSupervisionResult != null && strokeToleranceEntity != null &&
                            toleranceStrokeSupervisionResult.Id == strokeToleranceEntity.Id &&
                            strokeToleranceEntity.Active)
                    {
                        var strokeToleranceSupervisionResultEntity = new EntityModel.ProcessResult.StrokeToleranceSupervisionResult(strokeToleranceEntity,
                                                                            toleranceStrokeSupervisionResult.IntersectionValue,
                                                                            toleranceStrokeSupervisionResult.Overflow,
                                                                            toleranceStrokeSupervisionResult.Underflow);
                        toleranceSupervisionResultList.Add(strokeToleranceSupervisionResultEntity);
                        break;
                    }

                    if (toleranceForceSupervisionResult != null && forceToleranceEntity != null &&
                            toleranceForceSupervisionResult.Id == forceToleranceEntity.Id &&
                            forceToleranceEntity.Active)
                    {
                        var forceToleranceSupervisionResultEntity = new EntityModel.ProcessResult.ForceToleranceSupervisionResult(forceToleranceEntity,
                                                                            toleranceForceSupervisionResult.AverageValue,
                                                                            toleranceForceSupervisionResult.Overflow,
                                                                            toleranceForceSupervisionResult.Underflow);

                        toleranceSupervisionResultList.Add(forceToleranceSupervisionResultEntity);
                        break;
                    }
                }
            }


            var entityResult = new EntityModel.ProcessResult.SupervisionResult(qualityResultEntity,
                                                        WorkIntegral,
                                                        ToleranceOffset,
                                                        MaxForce,
                                                        ForceAtMaxStroke,
                                                        MaxStroke,
                                                        StrokeAtMaxForce,
                                                        toleranceSupervisionResultList.ToArray());
            return entityResult;
        }
    }
}
