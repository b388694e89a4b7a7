using System;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Nci;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    /// Represents an observer definition.
    /// </summary>
    [DataContract]
    public class ObserverDefinition
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ObserverDefinition" /> class.
        /// </summary>
        /// <param name="id">The number which identifies the observer record.</param>
        /// <param name="name">The name of the observer.</param>
        /// <param name="observerType">The observer type.</param>
        /// <param name="hasMinimum">Indicates whether the observer value has a valid minimum.</param>
        /// <param name="hasMaximum">Indicates whether the observer value has a valid maximum.</param>
        /// <param name="dimensionUnit">The dimension unit.</param>
        public ObserverDefinition(int id, string name, ObserverType observerType, bool hasMinimum, bool hasMaximum, string dimensionUnit)
        {
            Id = id;
            Name = name;
            Type = observerType;
            HasMinimum = hasMinimum;
            HasMaximum = hasMaximum;
            DimensionUnit = dimensionUnit;
            GroupId = -1;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObserverDefinition" /> class.
        /// </summary>
        /// <param name="source">The source observer definition.</param>
        /// <exception cref="ArgumentNullException"><paramref name="source"/> is a <c>null</c> reference</exception>
        public ObserverDefinition(ObserverDef source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            
            Id = source.Id;
            Name = source.Name;

            switch (source.Type)
            {
                case Nci.ObserverType.TimeRelated: 
                    Type = ProcessPreset.ObserverType.TimeRelated;
                    break;
                case Nci.ObserverType.WorkPieceRelated: 
                    Type = ProcessPreset.ObserverType.WorkPieceRelated;
                    break;
                case Nci.ObserverType.PressOperationRelated: 
                    Type = ProcessPreset.ObserverType.PressOperationRelated;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("source");
            }

            HasMinimum = source.HasMinimum;
            HasMaximum = source.HasMaximum;
            DimensionUnit = source.DimensionUnit;
            Source = source;
            GroupId = source.GroupId;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the dimension unit.
        /// </summary>
        [DataMember]
        public string DimensionUnit { get; set; }

        /// <summary>
        /// Gets the group Id (the ID of a group which is referenced by an invisible parameter). A group is a collection of proper number pairs. If the corresponding group Id is not found then <value>-1</value> must be used.
        /// </summary>
        public int GroupId { get; set; }

        /// <summary>
        /// Gets or indicates whether the observer value has a valid maximum.
        /// </summary>
        [DataMember]
        public bool HasMaximum { get; set; }

        /// <summary>
        /// Gets or indicates whether the observer value has a valid minimum.
        /// </summary>
        [DataMember]
        public bool HasMinimum { get; set; }

        /// <summary>
        /// Gets the number which identifies the observer definition.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Gets the name of the observer.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets the source observer definition.
        /// </summary>
        /// <remarks><value>If <value>null</value> this property is not available.</value></remarks>
        public ObserverDef Source { get; private set; }

        /// <summary>
        /// Gets or sets the observer type.
        /// </summary>
        [DataMember]
        public ObserverType Type { get; set; }

        #endregion Public Properties
    }
}
