/*
 * Holds the outcome of checking a measured average against a force tolerance. The abstract base
 * stores the overflow and underflow flags, and the derived class adds the related tolerance and
 * the average value. All values are fixed in the constructors, and the private setters leave only
 * the serializer able to fill them later.
 */
using System.Globalization;

using System.Runtime.Serialization; 

using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.EntityModel.ProcessResult
{
    [DataContract]
    public abstract class ToleranceSupervisionResult
    {
        [DataMember]
        public bool Overflow { get; private set; }
        [DataMember]
        public bool Underflow { get; private set; }


        protected ToleranceSupervisionResult(bool overflow, bool underflow)
        {
            Overflow = overflow;
            Underflow = underflow;
        }
    }

    [DataContract]
    public class ForceToleranceSupervisionResult : ToleranceSupervisionResult
    {
        public ForceToleranceSupervisionResult(ForceTolerance relatedTolerance, double averageValue, bool overflow, bool underflow)
            : base(overflow, underflow)
        {
            RelatedTolerance = relatedTolerance;
            AverageValue = averageValue;
        }

        [DataMember]
        public double AverageValue { get; private set; }

        [DataMember]
        public ForceTolerance RelatedTolerance { get; private set; }

        /// <summary>
        /// Reads RelatedTolerance.Id, so the tolerance given to the constructor must not be null
        /// for this to format. Numbers use the invariant culture.
        /// </summary>
        public override string ToString()
        {            
            string message = string.Format(CultureInfo.InvariantCulture,
                                          "ForceToleranceSupervisionResult: ToleranceId={0} Overflow={1} Underflow={2} AverageValue={3}",
                                          RelatedTolerance.Id, Overflow, Underflow, AverageValue);
            return message;
        }
    }
}
