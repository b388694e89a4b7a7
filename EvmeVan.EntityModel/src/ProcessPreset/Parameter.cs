/*
 * Pairs a parameter definition with its value and refuses to build the pair unless both are
 * present and share the same Id. Id is then read through the definition.
 */
using System;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    /// The known types let the data contract serializer handle the choice-based definition and
    /// value subclasses when they appear in Definition or Value.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ParameterDefinition))]
    [KnownType(typeof(ChoiceParameterDefinition))]
    [KnownType(typeof(ChoiceParameterValue))]
    public class Parameter
    {
        public Parameter(ParameterDefinition definition, ParameterValue value)
        {
            if (definition == null)
            {
                throw new ArgumentNullException("definition");
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Example: a definition with Id 7 and a value with Id 8 throw here. A Parameter built
            // through this constructor therefore holds a matching definition and value.
            if (definition.Id != value.Id)
            {
                throw new ArgumentException("Id mismatch");
            }

            Definition = definition;
            Value = value;
        }

        [DataMember]
        public ParameterDefinition Definition { get; private set; }

        public int Id
        {
            get { return Definition.Id; }
        }

        [DataMember]
        public ParameterValue Value { get; private set; }
    }
}
