using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    /// Represents a possible choice of a <see cref="ChoiceParameterDefinition"/>
    /// </summary>
    [DataContract]
    public class ChoiceEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChoiceEntry"/> class.
        /// </summary>
        /// <param name="index">The index of the corresponding choice. This is a zero based index.</param>
        /// <param name="value">The corresponding value.</param>
        /// <param name="text">The corresponding text (=name).</param>
        public ChoiceEntry(int index, double value, string text)
        {
            ChoiceIndex = index;
            ChoiceValue = value;
            ChoiceText = text;
        }

        /// <summary>
        /// Gets the index of the referring choice entry.
        /// </summary>
        /// <remarks>This index starts at zero.</remarks>
        [DataMember]
        public int ChoiceIndex { get; private set; }

        /// <summary>
        /// Gets the text of the referring choice entry.
        /// </summary>
        [DataMember]
        public string ChoiceText { get; private set; }

        /// <summary>
        /// Gets the value of the referring choice entry.
        /// </summary>
        [DataMember]
        public double ChoiceValue { get; private set; }
    }
}
