using System;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    [DataContract]
    public class TolerancePackage
    {
        #region readonly fields

        [DataMember(Name = "ToleranceFiles")]
        private readonly ToleranceFile[] _toleranceFiles;

        public TolerancePackage(AxisConfiguration axisConfiguration)
        {
            if (axisConfiguration == null)
            {
                throw new ArgumentNullException("axisConfiguration");
            }

            AxisConfiguration = axisConfiguration;
            _toleranceFiles = new ToleranceFile[axisConfiguration.AxisCount];
        }

        #endregion readonly fields

        [DataMember]
        public AxisConfiguration AxisConfiguration { get; private set; }

        /// <summary>
        /// Returns the tolerance file of the given axis.
        /// </summary>
        /// <param name="axis">Axis</param>
        public ToleranceFile GetToleranceFile(Axis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            int index = AxisConfiguration.GetIndex(axis);
            return _toleranceFiles[index];
        }

        /// <summary>
        /// Replaces a tolerance file completely.
        /// </summary>
        /// <param name="newToleranceFile">New Toleranz file</param>
        /// <param name="axis">Axis,where the tolerance file is to be set</param>
        public void ReplaceToleranceFile(ToleranceFile newToleranceFile, Axis axis)
        {
            SetToleranceFile(newToleranceFile, axis);
        }

        /// <summary>
        /// Sets the tolerance file of a given axis
        /// </summary>
        /// <param name="toleranceFile">Toleranz file</param>
        /// <param name="axis">Axis to add</param>
        public void SetToleranceFile(ToleranceFile toleranceFile, Axis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            int index = AxisConfiguration.GetIndex(axis);
            _toleranceFiles[index] = toleranceFile;
        }
    }
}
