/*
 * Summarizes the supervision of one press result against a tolerance file: an overall quality,
 * characteristic values such as peak force and work integral, and one entry per active force or
 * stroke tolerance. It is built either from given values or from a ToleranceResultScaledExt
 * together with its ToleranceFile, which decides which entries exist.
 * SetToleranceSupervisionResults moves the entries into an unserialized backup and nulls the
 * serialized array; RestoreToleranceSupervisionResults puts them back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.Nci;
using System.Runtime.Serialization;


namespace EvmeVan.EntityModel.ProcessResult {
    /// <summary>
    /// Lets DataContractSerializer handle the derived result types that appear as elements of the
    /// ToleranceSupervisionResults array.
    /// </summary>
    [KnownType(typeof(StrokeToleranceSupervisionResult))]
    [KnownType(typeof(ForceToleranceSupervisionResult))]
    [DataContract]
    public class SupervisionResult {
        /// <summary>
        /// Stores the given array reference as is; a null array is accepted here.
        /// </summary>
        public SupervisionResult(QualityResult qualityResult, double workIntegral, double toleranceOffset, double maxForce,
                                 double forceAtMaxStroke, double maxStroke, double strokeAtMaxForce,
                                 ToleranceSupervisionResult[] toleranceSupervisionResult) {
            this.QualityResult = qualityResult;
            this.WorkIntegral = workIntegral;
            this.ToleranceOffset = toleranceOffset;
            this.MaxForce = maxForce;
            this.ForceAtMaxStroke = forceAtMaxStroke;
            this.MaxStroke = maxStroke;
            this.StrokeAtMaxForce = strokeAtMaxForce;
            this.ToleranceSupervisionResults = toleranceSupervisionResult;
        }


        /// <summary>
        /// Overall quality is IsOk only when Summary equals (int)QualityResult.IsOk, which is 0;
        /// for example, a Summary of 0 gives IsOk and 1 gives IsNotOk. The per-tolerance results
        /// follow the order of the file's tolerances.
        /// </summary>
        public SupervisionResult(ToleranceResultScaledExt toleranceResultScaledExt, ToleranceFile relatedToleranceFile) {
            if(toleranceResultScaledExt == null) {
                throw new ArgumentNullException("toleranceResultScaledExt");
            }
            if(relatedToleranceFile == null) {
                throw new ArgumentNullException("relatedToleranceFile");
            }

            // global result...
            QualityResult = (toleranceResultScaledExt.Summary == (int) QualityResult.IsOk) ? QualityResult.IsOk : QualityResult.IsNotOk;
            WorkIntegral = toleranceResultScaledExt.WorkInt;
            ToleranceOffset = toleranceResultScaledExt.TolOffset;
            MaxForce = toleranceResultScaledExt.PeakF;
            ForceAtMaxStroke = toleranceResultScaledExt.FtoS;
            MaxStroke = toleranceResultScaledExt.PeakS;
            StrokeAtMaxForce = toleranceResultScaledExt.StoF;

            // individual result...
            List<ToleranceSupervisionResult> toleranceSupervisionResults = new List<ToleranceSupervisionResult>();
            // Inactive tolerances are skipped, as are tolerances that are neither ForceTolerance
            // nor StrokeTolerance, so the result can have fewer entries than the file has
            // tolerances.
            for(int indexOfTolerance = 0; indexOfTolerance < relatedToleranceFile.GetTolerances().Length; indexOfTolerance++) {
                Tolerance tolerance = relatedToleranceFile.GetTolerances()[indexOfTolerance];
                ForceTolerance forceTolerance = tolerance as ForceTolerance;
                StrokeTolerance strokeTolerance = tolerance as StrokeTolerance;
                int id = tolerance.Id;
                if(tolerance.Active == false) {
                    continue;
                }
                if(forceTolerance != null) {
                    double avgValue = toleranceResultScaledExt.GetForceToleranceAverageValue(id);
                    bool overflow = toleranceResultScaledExt.GetForceToleranceOverflow(id);
                    bool underflow = toleranceResultScaledExt.GetForceToleranceUnderflow(id);
                    ForceToleranceSupervisionResult forceResult = new ForceToleranceSupervisionResult(forceTolerance, avgValue, overflow, underflow);
                    toleranceSupervisionResults.Add(forceResult);
                }
                else if(strokeTolerance != null) {
                    // The 0x80 bit of Attribute selects which stroke direction the intersection,
                    // overflow and underflow lookups below use.
                    bool backwardStroke = ((strokeTolerance.Attribute & 0x80) != 0) ? true : false;
                    double intersectionValue = toleranceResultScaledExt.GetStrokeToleranceIntersectionValue(id, backwardStroke);
                    bool overflow = toleranceResultScaledExt.GetStrokeToleranceOverflow(id, backwardStroke);
                    bool underflow = toleranceResultScaledExt.GetStrokeToleranceUnderflow(id, backwardStroke);
                    StrokeToleranceSupervisionResult strokeResult = new StrokeToleranceSupervisionResult(strokeTolerance, 
                                                                         intersectionValue, overflow, underflow);
                    toleranceSupervisionResults.Add(strokeResult);
                }
            }
            ToleranceSupervisionResults = toleranceSupervisionResults.ToArray();
        }


        [DataMember]
        public double ForceAtMaxStroke { get; private set; }


        /// <summary>
        /// Returns the stored array itself, which is null between SetToleranceSupervisionResults
        /// and RestoreToleranceSupervisionResults.
        /// </summary>
        public ToleranceSupervisionResult[] GetToleranceSupervisionResults() {
            return this.ToleranceSupervisionResults;
        }


        [DataMember]
        public double MaxForce { get; private set; }


        [DataMember]
        public double MaxStroke { get; private set; }


        [DataMember]
        public QualityResult QualityResult { get; private set; }


        [DataMember]
        public double StrokeAtMaxForce { get; private set; }


        /// <summary>
        /// Produces one header line followed by one line per tolerance result, each ending in "\n".
        /// </summary>
        public override string ToString() {
            StringBuilder s = new StringBuilder();
            s.Append(string.Format(CultureInfo.InvariantCulture, "SupervisionResult: QualityResult={0} WorkIntegral={1}", this.QualityResult, this.WorkIntegral));
            s.Append("\n");
            foreach(ToleranceSupervisionResult toleranceSupervisionResult in this.ToleranceSupervisionResults) {
                s.Append(toleranceSupervisionResult);
                s.Append("\n");
            }
            string result = s.ToString();
            return result;
        }


        /// <summary>
        /// This property is not a data member, so serialization drops it; PressResultViewerAdapter
        /// reads it to draw tolerances.
        /// </summary>
        public ToleranceFile ToleranceFile { get; set; }


        [DataMember]
        public double ToleranceOffset { get; private set; }


        [DataMember]
        public double WorkIntegral { get; private set; }


        /// <summary>
        /// Private but marked DataMember, so it is serialized; setting it to null keeps the entries
        /// out of the serialized form.
        /// </summary>
        [DataMember]
        private ToleranceSupervisionResult[] ToleranceSupervisionResults { get; set; }


        /// <summary>
        /// Moves the current entries into the backup and clears the serialized array.
        /// </summary>
        public void SetToleranceSupervisionResults() {
            this.BackupOfToleranceSupervisionResult = this.ToleranceSupervisionResults;
            this.ToleranceSupervisionResults = null;
        }


        /// <summary>
        /// This backup is not a data member, so it is lost when the object is serialized and
        /// deserialized.
        /// </summary>
        private ToleranceSupervisionResult[] BackupOfToleranceSupervisionResult { get; set; }


        /// <summary>
        /// Restores from the backup only when the array is currently null, then returns whatever
        /// the array now holds.
        /// </summary>
        public ToleranceSupervisionResult[] RestoreToleranceSupervisionResults() {
            if(this.ToleranceSupervisionResults == null) {
                this.ToleranceSupervisionResults = this.BackupOfToleranceSupervisionResult;
            }
            return (this.ToleranceSupervisionResults);
        }
    }
}
