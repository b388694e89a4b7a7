/*
 * Groups parameter value files into one axis-independent file plus one optional file per axis,
 * indexed by the position AxisConfiguration.GetIndex reports. Without an AxisConfiguration, as
 * after the parameterless constructor, only the axis-independent file is usable: per-axis reads
 * return null and per-axis writes throw. Filling runs StartDynamicFilling, then Add calls, then
 * FinishDynamicFilling, each stage forwarded to the underlying files. The Replace methods only
 * forward to the Set methods.
 */
using System;
using System.Runtime.Serialization;


namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    ///   Axis specific value files and general ones
    /// </summary>
    [DataContract]
    public class ParameterValuePackage
    {
        /// <summary>
        /// Leaves AxisConfiguration and the per-axis array null, giving a package only for data
        /// valid on all axes.
        /// </summary>
        public ParameterValuePackage()
        {
        }

        public ParameterValuePackage(AxisConfiguration axisConfiguration)
        {
            if (axisConfiguration == null)
            {
                throw new ArgumentNullException("axisConfiguration");
            }

            AxisConfiguration = axisConfiguration;
            // One slot per axis, all null until set or created by StartDynamicFilling. For
            // example, AxisCount 3 gives slots 0 to 2.
            _parameterValueFiles = new ParameterValueFile[axisConfiguration.AxisCount];
        }

        [DataMember]
        public AxisConfiguration AxisConfiguration { get; private set; }

        [DataMember(Name = "AxisIndependentParameterValueFile")]
        private ParameterValueFile _axisIndependentParameterValueFile;

        [DataMember(Name = "ParameterValueFiles")]
        private readonly ParameterValueFile[] _parameterValueFiles; // possibly null

        public void FinishDynamicFilling()
        {
            // Requires StartDynamicFilling to have run. It finishes the axis-independent file and
            // then each per-axis file, all of which must exist and still be in filling state.
            _axisIndependentParameterValueFile.FinishDynamicFilling();

            if (AxisConfiguration != null)
            {
                foreach (Axis axis in AxisConfiguration)
                {
                    int index = AxisConfiguration.GetIndex(axis);
                    _parameterValueFiles[index].FinishDynamicFilling();
                }
            }
        }

        public ParameterValueFile GetParameterValueFile()
        {
            return _axisIndependentParameterValueFile;
        }

        public ParameterValueFile GetParameterValueFile(Axis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            if (AxisConfiguration == null)
            {
                // A package without axis configuration has no per-axis files, so the answer is
                // null rather than an exception.
                return null;
            }

            int index = AxisConfiguration.GetIndex(axis);
            return _parameterValueFiles[index];
        }

        /// <summary>
        ///   Ersetzt eine Parameter-Werte-Datei vollständig.
        /// </summary>
        /// <param name="newParameterValueFile">Neue Parameter-Werte-Datei.</param>
        /// <param name="axis">Achse, für die die Parameter-Werte-Datei ersetzt werden soll.</param>
        public void ReplaceParameterValueFile(ParameterValueFile newParameterValueFile, Axis axis)
        {
            // Has the same effect as SetParameterValueFile, including its exceptions.
            SetParameterValueFile(newParameterValueFile, axis);
        }

        /// <summary>
        /// Ersetzt die Parameter-Werte-Datei ersetzt.
        /// </summary>
        /// <param name="newParameterValueFile">Neue Parameter-Werte-Datei.</param>
        public void ReplaceParameterValueFile(ParameterValueFile newParameterValueFile)
        {
            SetParameterValueFile(newParameterValueFile);
        }

        public void SetParameterValueFile(ParameterValueFile parameterValueFile)
        {
            // Replacing the file during filling sends later Add calls to the new file, which must
            // itself be in filling state.
            _axisIndependentParameterValueFile = parameterValueFile;
        }

        public void SetParameterValueFile(ParameterValueFile parameterValueFile, Axis axis)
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
            // Stores the file as given; passing null empties the slot.
            _parameterValueFiles[index] = parameterValueFile;
        }

        public void Add(ParameterValue parameterValue)
        {
            // Throws unless StartDynamicFilling has created and started the axis-independent file.
            _axisIndependentParameterValueFile.Add(parameterValue);
        }

        public void Add(Axis axis, ParameterValue parameterValue)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }
            if (AxisConfiguration == null)
            {
                throw new InvalidOperationException("This package supports only axis independent data.");
            }

            // GetIndex maps the axis to its slot, and that slot's file must exist and be filling,
            // otherwise Add throws.
            int index = AxisConfiguration.GetIndex(axis);
            _parameterValueFiles[index].Add(parameterValue);
        }

        public void StartDynamicFilling(string defaultNameForValueFiles)
        {
            // Always creates a fresh axis-independent file and discards any earlier one.
            _axisIndependentParameterValueFile = new ParameterValueFile(defaultNameForValueFiles, null);
            _axisIndependentParameterValueFile.StartDynamicFilling();

            if (AxisConfiguration != null)
            {
                foreach (Axis axis in AxisConfiguration)
                {
                    int index = AxisConfiguration.GetIndex(axis);
                    // Existing per-axis files are kept and not restarted, so Add and
                    // FinishDynamicFilling on those axes need them to be in filling state already.
                    // Only empty slots get a new file, named like the others.
                    if (_parameterValueFiles[index] == null)
                    {
                        _parameterValueFiles[index] = new ParameterValueFile(defaultNameForValueFiles, null);
                        _parameterValueFiles[index].StartDynamicFilling();
                    }
                }
            }
        }
    }
}
