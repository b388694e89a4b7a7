using System;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    ///   Configuration of axis specific parameter
    /// </summary>
    [DataContract]
    public class ParameterDefinitionPackage
    {
        public ParameterDefinitionPackage()
        {
        }

        public ParameterDefinitionPackage(AxisConfiguration axisConfiguration)
        {
            if (axisConfiguration == null)
            {
                throw new ArgumentNullException("axisConfiguration");
            }

            AxisConfiguration = axisConfiguration;
            _parameterDefinitionFiles = new ParameterDefinitionFile[axisConfiguration.AxisCount];
        }

        /// <summary>
        ///   Defines the axes to be filled
        /// </summary>
        /// <remarks>Null if the object supports only data valid for all axes</remarks>
        [DataMember]
        public AxisConfiguration AxisConfiguration { get; private set; }

        [DataMember(Name = "AxisIndependentParameterDefinitionFile")]
        private ParameterDefinitionFile _axisIndependentParameterDefinitionFile;

        [DataMember(Name = "ParameterDefinitionFiles")]
        private readonly ParameterDefinitionFile[] _parameterDefinitionFiles; // possibly null

        /// <summary>
        ///   Retrieves parameter defintion for the given Id
        /// </summary>
        /// <param name="id">Parameter id</param>
        /// <param name="axis">found Axis for the parameter or null if the parameter has general validity</param>
        /// <returns>Parameter defintion (if found), Null else</returns>
        public ParameterDefinition FindParameterDefinitionById(int id, out Axis axis)
        {
            axis = null;
            ParameterDefinition def = _axisIndependentParameterDefinitionFile != null
                ? _axisIndependentParameterDefinitionFile.FindParameterDefinitionById(id)
                : null;
            if (def != null)
            {
                return def;
            }

            if (AxisConfiguration != null)
            {
                foreach (Axis t in AxisConfiguration)
                {
                    int index = AxisConfiguration.GetIndex(t);
                    if (_parameterDefinitionFiles[index] == null)
                    {
                        continue;
                    }
                    def = _parameterDefinitionFiles[index].FindParameterDefinitionById(id);
                    if (def != null)
                    {
                        axis = t;
                        break;
                    }
                }
            }

            return def;
        }

        /// <summary>
        ///   Finish dynamically fille files
        /// </summary>
        public void FinishDynamicFilling()
        {
            _axisIndependentParameterDefinitionFile.FinishDynamicFilling();

            if (AxisConfiguration != null)
            {
                foreach (Axis axis in AxisConfiguration)
                {
                    int index = AxisConfiguration.GetIndex(axis);
                    _parameterDefinitionFiles[index].FinishDynamicFilling();
                }
            }
        }

        /// <summary>
        ///   Returns specific paramter value file (only superuser usage)
        /// </summary>
        /// <returns>Parameter definition file</returns>
        public ParameterDefinitionFile GetParameterDefinitionFile()
        {
            return _axisIndependentParameterDefinitionFile;
        }

        /// <summary>
        ///   Returns parameter definition file for given axis
        /// </summary>
        /// <param name="axis">Axis to query</param>
        /// <returns>Parameter definition file for given axis or null if file not available</returns>
        public ParameterDefinitionFile GetParameterDefinitionFile(Axis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            if (AxisConfiguration == null)
            {
                return null;
            }

            int index = AxisConfiguration.GetIndex(axis);
            return _parameterDefinitionFiles[index];
        }

        /// <summary>
        ///   Adds all paramter a axis independently
        /// </summary>
        /// <param name="parameterDefinition">Parameter definition</param>
        public void Add(ParameterDefinition parameterDefinition)
        {
            _axisIndependentParameterDefinitionFile.Add(parameterDefinition);
        }

        /// <summary>
        ///   Adds parameters for a specific axis
        /// </summary>
        /// <param name = "axis">Axis to add</param>
        /// <param name = "parameterDefinition">Parameter definition</param>
        public void Add(Axis axis, ParameterDefinition parameterDefinition)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }
            if (AxisConfiguration == null)
            {
                throw new InvalidOperationException("This package supports only axis independent data.");
            }

            int index = AxisConfiguration.GetIndex(axis);
            _parameterDefinitionFiles[index].Add(parameterDefinition);
        }

        /// <summary>
        ///   Replaces specific parameter definition file (only superuser usage)
        /// </summary>
        /// <param name="parameterDefinitionFile">Specific parameter definition file</param>
        public void SetParameterDefinitionFile(ParameterDefinitionFile parameterDefinitionFile)
        {
            _axisIndependentParameterDefinitionFile = parameterDefinitionFile;
        }

        /// <summary>
        ///   Replaces given axis specific parameter definition file (only superuser usage)
        /// </summary>
        /// <param name="parameterDefinitionFile">Parameter definition file</param>
        /// <param name="axis">Axis</param>
        public void SetParameterDefinitionFile(ParameterDefinitionFile parameterDefinitionFile, Axis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }
            if (AxisConfiguration == null)
            {
                throw new InvalidOperationException("This package supports only axis independent data.");
            }

            int index = AxisConfiguration.GetIndex(axis);
            _parameterDefinitionFiles[index] = parameterDefinitionFile;
        }

        /// <summary>
        ///   Starts dynamically filling of parameter file objects
        /// </summary>
        /// <param name="defaultNameForDefinitionFiles">Name to file </param>
        public void StartDynamicFilling(string defaultNameForDefinitionFiles)
        {
            _axisIndependentParameterDefinitionFile = new ParameterDefinitionFile(defaultNameForDefinitionFiles, null);
            _axisIndependentParameterDefinitionFile.StartDynamicFilling();

            if (AxisConfiguration != null)
            {
                foreach (Axis axis in AxisConfiguration)
                {
                    int index = AxisConfiguration.GetIndex(axis);
                    if (_parameterDefinitionFiles[index] == null)
                    {
                        _parameterDefinitionFiles[index] = new ParameterDefinitionFile(defaultNameForDefinitionFiles, null);
                        _parameterDefinitionFiles[index].StartDynamicFilling();
                    }
                }
            }
        }
    }
}
