using System;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Nci;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    /// Represents a value definition.
    /// </summary>
    [DataContract]
    public class ParameterDefinition
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterDefinition" /> class.
        /// </summary>
        /// <param name="id">The number which identifies the value.</param>
        /// <param name="name">The name of this value.</param>
        /// <param name="minimumValue">The minimum possible value.</param>
        /// <param name="maximumValue">The maximum possible value.</param>
        /// <param name="dimensionUnit">The dimension unit.</param>
        public ParameterDefinition(int id, string name, double minimumValue, double maximumValue, string dimensionUnit)
        {
            Id = id;
            Name = name;
            MinimumValue = minimumValue;
            MaximumValue = maximumValue;
            DimensionUnit = dimensionUnit;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterDefinition" /> class.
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
        public ParameterDefinition(int id, string name, double minimumValue, double maximumValue, string dimensionUnit, int pointer, double scale, int dataGroup, string symbol)
        {
            Id = id;
            Name = name;
            MinimumValue = minimumValue;
            MaximumValue = maximumValue;
            DimensionUnit = dimensionUnit;
            Pointer = pointer;
            Scale = scale;
            DataGroup = dataGroup;
            Symbol = symbol;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterDefinition" /> class.
        /// </summary>
        /// <param name="source">The source specifies the value created by the client application. This argument must not be <c>null</c>.</param>
        /// <exception cref="System.ArgumentNullException"/>
        public ParameterDefinition(InputTextTransferData source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            Id = source.Number;
            Name = source.Name;
            MinimumValue = source.MinimumValue;
            MaximumValue = source.MaximumValue;
            DimensionUnit = source.DimensionUnit;
            Pointer = source.Pointer;
            Scale = source.Scale;
            DataGroup = source.DataGroup;
            Symbol = source.Symbol;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the dimension unit.
        /// </summary>
        [DataMember]
        public string DimensionUnit { get; private set; }

        /// <summary>
        /// Gets the number which identifies the value.
        /// </summary>
        [DataMember]
        public int Id { get; private set; }

        /// <summary>
        /// Gets the maximum possible value.
        /// </summary>
        [DataMember]
        public double MaximumValue { get; private set; }

        /// <summary>
        /// Gets the minimum possible value.
        /// </summary>
        [DataMember]
        public double MinimumValue { get; private set; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        [DataMember]
        public string Name { get; private set; }

        /// <summary>
        /// Gets the pointer.
        /// </summary>
        [DataMember]
        public int Pointer { get; private set; }

        /// <summary>
        /// Gets the scale factor.
        /// </summary>
        [DataMember]
        public double Scale { get; private set; }

        /// <summary>
        /// Gets the data group.
        /// </summary>
        /// <value>If <value>zero</value> then this property is not set.</value>
        [DataMember]
        public int DataGroup { get; private set; }

        /// <summary>
        /// Gets the symbol which represents this value.
        /// </summary>
        /// <value>This property can be <c>null</c> if not set.</value>
        [DataMember]
        public string Symbol { get; private set; }

        #endregion Public Properties
    }
}
