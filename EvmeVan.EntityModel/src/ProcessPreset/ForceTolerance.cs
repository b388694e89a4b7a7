/*
 * Builds a force tolerance either from explicit bounds or from a ToleranceRect scaled by unit
 * factors. In the second case it takes its Id from the source's ForceToleranceId.
 */
using System;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Nci;

namespace EvmeVan.EntityModel.ProcessPreset
{
    [DataContract]
    public class ForceTolerance : Tolerance
    {
        public ForceTolerance(int id, double top, double left, double bottom, double right, bool active, int attribute, string description, ToleranceLogic logic, ToleranceRelevance relevance)
            : base(id, top, left, bottom, right, active, attribute, description, logic, relevance)
        {
        }

        public ForceTolerance(ToleranceRect source, double newtonPerUnit, double micrometerPerUnit, bool active, ToleranceLogic logic, ToleranceRelevance relevance)
            : base(source, newtonPerUnit, micrometerPerUnit, active, logic, relevance)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // The base conversion constructor never assigns Id, so without this line Id would stay
            // 0. A StrokeTolerance built from the same rectangle gets StrokeToleranceId instead.
            Id = source.ForceToleranceId;
        }
    }
}
