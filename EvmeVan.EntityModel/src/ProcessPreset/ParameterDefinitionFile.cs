/*
 * Holds a named array of parameter definitions, given at construction or built incrementally.
 * StartDynamicFilling creates a scratch list, Add appends to it, and FinishDynamicFilling copies
 * it into the serialized array and drops the list. Lookup by Id searches that array.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    [DataContract]
    [KnownType(typeof(ChoiceParameterDefinition))]
    public class ParameterDefinitionFile
    {
        [DataMember]
        private ParameterDefinition[] ParameterDefinitions { get; set; }

        /// <summary>
        /// The scratch list is not serialized and is null except between StartDynamicFilling and
        /// FinishDynamicFilling. Add outside that window throws a NullReferenceException.
        /// </summary>
        private List<ParameterDefinition> TemporaryParameterDefinitionList { get; set; }

        public ParameterDefinitionFile(string fileName, ParameterDefinition[] parameterDefinitions)
        {
            FileName = fileName;
            ParameterDefinitions = parameterDefinitions;
        }

        [DataMember]
        public string FileName { get; private set; }

        public void Add(ParameterDefinition parameterDefinition)
        {
            TemporaryParameterDefinitionList.Add(parameterDefinition);
        }

        public void FinishDynamicFilling()
        {
            // Replaces any array passed to the constructor. After this, Add and a second Finish
            // fail until StartDynamicFilling runs again.
            ParameterDefinitions = TemporaryParameterDefinitionList.ToArray();
            TemporaryParameterDefinitionList = null;
        }

        public ParameterDefinition[] GetParameterDefinitions()
        {
            return ParameterDefinitions;
        }

        public void StartDynamicFilling()
        {
            TemporaryParameterDefinitionList = new List<ParameterDefinition>();
        }

        internal ParameterDefinition FindParameterDefinitionById(int id)
        {
            // The first match wins when Ids repeat, and the result is null when no definition has
            // the Id. The array must be non-null, either from the constructor or from a finished
            // filling.
            ParameterDefinition parameterDefinition = ParameterDefinitions.FirstOrDefault(t => t.Id == id);

            return parameterDefinition;
        }
    }
}
