/*
 * Holds a named array of parameter values, filled either through the constructor or through the
 * Start, Add, Finish sequence. A non-serialized list collects the values, and FinishDynamicFilling
 * freezes them into the array that GetParameterValues returns.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    [DataContract]
    public class ParameterValueFile
    {
        [DataMember]
        private ParameterValue[] ParameterValues { get; set; }

        /// <summary>
        /// Exists only between StartDynamicFilling and FinishDynamicFilling, and Add requires that
        /// window.
        /// </summary>
        private List<ParameterValue> TemporaryParameterValueList { get; set; }

        public ParameterValueFile(string fileName, ParameterValue[] parameterValues)
        {
            FileName = fileName;
            ParameterValues = parameterValues;
        }

        [DataMember]
        public string FileName { get; private set; }

        public void Add(ParameterValue parameterValue)
        {
            TemporaryParameterValueList.Add(parameterValue);
        }

        public void FinishDynamicFilling()
        {
            // Overwrites the constructor's array and clears the list, so a second Finish without a
            // new Start throws.
            ParameterValues = TemporaryParameterValueList.ToArray();
            TemporaryParameterValueList = null;
        }

        public ParameterValue[] GetParameterValues()
        {
            return ParameterValues;
        }

        public void StartDynamicFilling()
        {
            TemporaryParameterValueList = new List<ParameterValue>();
        }
    }
}
