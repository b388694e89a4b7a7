using System;
using EvmeVan.EntityModel.Nci;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    /// Represents a value.
    /// </summary>
    [DataContract]
    public class ChoiceParameterValue : ParameterValue
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ChoiceParameterValue" /> class.
        /// </summary>
        /// <param name="id">The number which identifies the value.</param>
        /// <param name="value">The value.</param>
        /// <param name="selectedChoiceEntryIndex">The index of the selected choice.</param>
        public ChoiceParameterValue(int id, double value, int selectedChoiceEntryIndex)
            : base(id, value)
        {
            SelectedChoiceEntryIndex = selectedChoiceEntryIndex;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChoiceParameterValue" /> class.
        /// </summary>
        /// <param name="source">The source specifies the value created by the client application. This argument must not be <c>null</c>.</param>
        /// <exception cref="System.ArgumentNullException"/>
        public ChoiceParameterValue(InputParamRaw source)
            : base(source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            SelectedChoiceEntryIndex = source.CurrentChoice;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the index of the selected choice.
        /// </summary>
        [DataMember]
        public int SelectedChoiceEntryIndex { get; private set; }

        #endregion Public Properties
    }
}
