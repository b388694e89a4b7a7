using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Nci;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    /// Represents a choice parameter definition.
    /// </summary>
    /// <remarks>
    /// A choice parameter is a parameter that can either have a value of the press control or an index that refers to the <see cref="ChoiceParameterDefinition.ChoiceEntries"/>.
    /// If the press control supports just one of both options then you should create a <see cref="ParameterDefinition"/>.
    /// </remarks>
    [DataContract]
    public class ChoiceParameterDefinition : ParameterDefinition
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ChoiceParameterDefinition" /> class.
        /// </summary>
        /// <param name="id">The number which identifies the value.</param>
        /// <param name="name">The name of this value.</param>
        /// <param name="minimumValue">The minimum possible value.</param>
        /// <param name="maximumValue">The maximum possible value.</param>
        /// <param name="dimensionUnit">The dimension unit.</param>
        /// <param name="choiceEntries">The possible choices. Use <c>null</c> for non-SPC.</param>
        public ChoiceParameterDefinition(int id, string name, double minimumValue, double maximumValue, string dimensionUnit, ChoiceEntry[] choiceEntries)
            : base(id, name, minimumValue, maximumValue, dimensionUnit)
        {
            ChoiceEntries = choiceEntries;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChoiceParameterDefinition" /> class.
        /// </summary>
        /// <param name="id">The number which identifies the value.</param>
        /// <param name="name">The name of this value.</param>
        /// <param name="minimumValue">The minimum possible value.</param>
        /// <param name="maximumValue">The maximum possible value.</param>
        /// <param name="dimensionUnit">The dimension unit.</param>
        /// <param name="pointer">Client-specific information.</param>
        /// <param name="scale">The scale factor.</param>
        /// <param name="dataGroup">Identifies the data group.</param>
        /// <param name="symbol">The symbol which represents this value.</param>
        /// <param name="choiceEntries">The possible choices. Use <c>null</c> for non-SPC.</param>
        public ChoiceParameterDefinition(int id, string name, double minimumValue, double maximumValue, string dimensionUnit, int pointer, double scale, int dataGroup, string symbol, ChoiceEntry[] choiceEntries)
            : base(id, name, minimumValue, maximumValue, dimensionUnit, pointer, scale, dataGroup, symbol)
        {
            ChoiceEntries = choiceEntries;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChoiceParameterDefinition" /> class.
        /// </summary>
        /// <param name="source">The source specifies the value created by the client application. This argument must not be <c>null</c>.</param>
        /// <param name="choiceList">Specifies choices available for this value. Individual choice entries are separated by the 'new line' character (<c>'\r'</c>). Use <c>null</c> for non-SPC.</param>
        /// <exception cref="System.ArgumentNullException"/>
        public ChoiceParameterDefinition(InputTextTransferData source, string choiceList)
            : base(source)
        {
            ChoiceEntries = ConvertToChoiceEntries(choiceList);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChoiceParameterDefinition" /> class.
        /// </summary>
        /// <param name="source">The source specifies the value created by the client application. This argument must not be <c>null</c>.</param>
        /// <param name="choiceEntries">The possible choices. Use <c>null</c> for non-SPC.</param>
        /// <exception cref="System.ArgumentNullException"/>
        public ChoiceParameterDefinition(InputTextTransferData source, ChoiceEntry[] choiceEntries)
            : base(source)
        {
            ChoiceEntries = choiceEntries;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets the choice entries.
        /// </summary>
        [DataMember]
        private ChoiceEntry[] ChoiceEntries { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Returns the available choice entries. If this parameter does not provide choice entries then the returned array will have <c>null</c> as value.
        /// </summary>
        public ChoiceEntry[] GetChoiceEntries()
        {
            return ChoiceEntries;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Converts the specified source string in an array of <see cref="ChoiceEntry"/> instances.
        /// </summary>
        /// <param name="choiceList">The source string. This argument can be <c>null</c>.</param>
        private static ChoiceEntry[] ConvertToChoiceEntries(string choiceList)
        {
            if (choiceList == null)
            {
                return null;
            }

            string[] items = choiceList.Split('\r');
            var choiceEntryList = new List<ChoiceEntry>();
            int i = 0;
            int index = 0;

            try
            {
                while (i < items.Length)
                {
                    // Text and value of one entry follow each other, all items are separated by '\r'
                    double value = double.Parse(items[i + 1], CultureInfo.InvariantCulture);
                    string choiceText = items[i];
                    var p = new ChoiceEntry(index, value, choiceText);
                    choiceEntryList.Add(p);

                    i += 2;
                    index += 1;
                }
            }
            catch (IndexOutOfRangeException)
            {
                // don't treat this exception because it will be a common failure and                 
                // in the following code a zero length array of the desired type will be returned.
            }
            catch (FormatException)
            {
                // don't treat this exception because it will be a common failure and                 
                // in the following code a zero length array of the desired type will be returned.
            }
            return choiceEntryList.ToArray();
        }

        #endregion Private Methods
    }
}
