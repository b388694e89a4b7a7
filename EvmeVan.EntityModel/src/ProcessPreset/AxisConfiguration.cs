using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    /// Represents the axis configuration of a press control.
    /// </summary>
    /// <remarks>
    /// The number of axis provided by this class can also be zero.
    /// </remarks>
    [DataContract]
    public sealed class AxisConfiguration : IEnumerable
    {
        #region Fields

        /// <summary>
        /// The array encapsulated by this instance.
        /// </summary>
        [DataMember(Name = "AxisArray")]
        private Axis[] _axisArray;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisConfiguration" /> class.
        /// </summary>
        /// <param name="axisArray">The input array.</param>
        public AxisConfiguration(Axis[] axisArray)
        {
            _axisArray = axisArray;
        }

        #endregion Constructors

        #region Private Properties

        private List<Axis> TemporaryAxisList { get; set; }

        #endregion Private Properties

        #region Public Methods

        /// <summary>
        /// Starts the dynamic filling of the axis configuration.
        /// </summary>
        public void StartDynamicFilling()
        {
            TemporaryAxisList = new List<Axis>();
        }

        /// <summary>
        /// Adds the specified <see cref="Axis" />.
        /// </summary>
        /// <param name="axis">The axis.</param>
        public void Add(Axis axis)
        {
            TemporaryAxisList.Add(axis);
        }

        /// <summary>
        /// Finishs the dynamic filling of the axis configuration.
        /// </summary>
        public void FinishDynamicFilling()
        {
            _axisArray = TemporaryAxisList.ToArray();
            TemporaryAxisList = null;
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// Gets the number of axes.
        /// </summary>
        public int AxisCount
        {
            get
            {
                return _axisArray.Length;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Gets the axis instance by zero-based index.
        /// </summary>
        /// <param name="index">The index.</param>
        public Axis GetAxis(int index)
        {
            return _axisArray[index];
        }

        #region IEnumerator methods

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _axisArray.GetEnumerator();
        }

        #endregion IEnumerator methods

        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <param name="axis">The axis.</param>
        internal int GetIndex(Axis axis)
        {
            for (int i = 0; i < AxisCount; i++)
            {
                if (_axisArray[i].ZeroBasedNumber == axis.ZeroBasedNumber)
                {
                    return i;
                }
            }
            throw new ArgumentOutOfRangeException("axis");
        }

        #endregion Internal Methods
    }
}
