/*
 * Holds the outcome of checking one stroke tolerance: the base class's overflow and underflow
 * flags, the intersection value, and the tolerance that was checked, all serialized as a data
 * contract.
 */
using System.Globalization;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.ProcessPreset;


namespace EvmeVan.EntityModel.ProcessResult {
    [DataContract]
    public class StrokeToleranceSupervisionResult: ToleranceSupervisionResult {
        public StrokeToleranceSupervisionResult(StrokeTolerance relatedTolerance, double intersectionValue, bool overflow, bool underflow)
            : base(overflow, underflow)
        {
            this.RelatedTolerance = relatedTolerance;
            this.IntersectionValue = intersectionValue;
        }


        /// <summary>
        /// SupervisionResult fills this from the stroke intersection lookup, made for the stroke
        /// direction taken from the tolerance's Attribute.
        /// </summary>
        [DataMember]
        public double IntersectionValue { get; private set; }


        [DataMember]
        public StrokeTolerance RelatedTolerance { get; private set; }


        /// <summary>
        /// Reads RelatedTolerance.Id, so the instance needs a non-null related tolerance.
        /// </summary>
        public override string ToString() {
            string s = string.Format(CultureInfo.InvariantCulture, 
                "StrokeToleranceSupervisionResult: ToleranceId={0} Overflow={1} Underflow={2} IntersectionValue={3}",
                this.RelatedTolerance.Id, this.Overflow, this.Underflow, this.IntersectionValue);
            return s;
        }
    }
}
