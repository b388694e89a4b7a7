using System;
using EvmeVan.EntityModel.Nci;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    /// Represents a value.
    /// </summary>
    [DataContract]
    public class ParameterValue
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterValue" /> class.
        /// </summary>
        /// <param name="id">The number which identifies the value.</param>
        /// <param name="value">The value.</param>
        public ParameterValue(int id, double value)
        {
            Id = id;
            Value = value;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterValue" /> class.
        /// </summary>
        /// <param name="source">The source specifies the value created by the client application. This argument must not be <c>null</c>.</param>
        /// <exception cref="System.ArgumentNullException"/>
        public ParameterValue(InputParamRaw source)
        {
            if (source == null) 
            { 
                throw new ArgumentNullException("source"); 
            }
            Id = source.Number;
            Value = source.CurrentValue;
        }        

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the number which identifies the value.
        /// </summary>
        [DataMember]
        public int Id { get; private set; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        [DataMember]
        public double Value { get; private set; }

        #endregion Public Properties
    }
}
