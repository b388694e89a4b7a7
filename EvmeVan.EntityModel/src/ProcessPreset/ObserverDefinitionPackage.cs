using System;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    /// Represents an observer definition package. The observer definition package has two purposes; it organizes the observer definition files and observer definitions.
    /// </summary>
    [DataContract]
    public class ObserverDefinitionPackage
    {
        #region Fields

        /// <summary>
        /// Contains the axis independent observer definition file.
        /// </summary>
        [DataMember(Name = "AxisIndependentObserverDefinitionFile")]
        private ObserverDefinitionFile _axisIndependentObserverDefinitionFile;

        /// <summary>
        /// Contains the observer files which are separated regarding to the press axis.
        /// </summary>
        [DataMember(Name = "ObserverDefinitionFiles")]
        private readonly ObserverDefinitionFile[] _observerDefinitionFiles;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ObserverDefinitionPackage"/> class.
        /// </summary>
        public ObserverDefinitionPackage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObserverDefinitionPackage"/> class.
        /// </summary>
        /// <param name="axisConfiguration">The axis configuration.</param>
        /// <exception cref="ArgumentNullException"><paramref name="axisConfiguration"/> is <c>null</c>.</exception>
        public ObserverDefinitionPackage(AxisConfiguration axisConfiguration)
        {
            if (axisConfiguration == null)
            {
                throw new ArgumentNullException("axisConfiguration");
            }

            AxisConfiguration = axisConfiguration;
            _observerDefinitionFiles = new ObserverDefinitionFile[axisConfiguration.AxisCount];
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the axis configuration. If this property is <c>null</c> the observer definition package only supports axis independent observers.
        /// </summary>
        [DataMember]
        public AxisConfiguration AxisConfiguration { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Adds the specified observer definition for axis independent observer definitions.
        /// </summary>
        /// <param name="observerDefinition">The definition of an axis independent observer.</param>
        public void Add(ObserverDefinition observerDefinition)
        {
            this._axisIndependentObserverDefinitionFile.Add(observerDefinition);
        }

        /// <summary>
        /// Adds the specified observer definition to the observer definition of the specified axis.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="observerDefinition">The definition of an axis independent observer.</param>
        /// <exception cref="ArgumentNullException"><paramref name="axis"/> is <c>null</c>.</exception>
        public void Add(Axis axis, ObserverDefinition observerDefinition)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }
            if (AxisConfiguration == null)
            {
                throw new InvalidOperationException("This package supports only axis independent data.");
            }

            var index = AxisConfiguration.GetIndex(axis);
            this._observerDefinitionFiles[index].Add(observerDefinition);
        }

        /// <summary>
        /// Finishs the dynamic filling of the observer definition package.
        /// </summary>
        public void FinishDynamicFilling()
        {
            // Finish dynamic filling of the axis independent observer definition.
            _axisIndependentObserverDefinitionFile.FinishDynamicFilling();
            
            // Finish dynamic filling of value definitions for all axes.
            if (AxisConfiguration != null)
            {
                foreach (Axis axis in AxisConfiguration)
                {
                    var index = AxisConfiguration.GetIndex(axis);
                    _observerDefinitionFiles[index].FinishDynamicFilling();
                }
            }
        }

        /// <summary>
        /// Gets the observer definition file which holds axis independent observer definitions.
        /// </summary>
        /// <returns>The <see cref="ObserverDefinitionFile"/>.</returns>
        public ObserverDefinitionFile GetObserverDefinitionFile()
        {
            return _axisIndependentObserverDefinitionFile;
        }

        /// <summary>
        /// Gets the observer definition file which holds all observer definitions of the specified axis.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <returns>The <see cref="ObserverDefinitionFile"/>. If the observer definition package only holds axis independent observer definitions, then a <c>null</c> reference will be returned.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="axis"/> is <c>null</c>.</exception>
        public ObserverDefinitionFile GetObserverDefinitionFile(Axis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }
            if (AxisConfiguration == null)
            {
                return null;
            }

            var index = AxisConfiguration.GetIndex(axis);
            return _observerDefinitionFiles[index];
        }

        /// <summary>
        /// Sets the axis independent observer definition file.
        /// </summary>
        /// <param name="observerDefinitionFile">The observer definition file.</param>
        public void SetObserverDefinitionFile(ObserverDefinitionFile observerDefinitionFile)
        {
            _axisIndependentObserverDefinitionFile = observerDefinitionFile;
        }
        
        /// <summary>
        /// Sets the observer definition file for the specified axis.
        /// </summary>
        /// <param name="observerDefinitionFile">The observer definition file.</param>
        /// <param name="axis">The axis.</param>
        /// <exception cref="ArgumentNullException"><paramref name="axis"/> is <c>null</c>.</exception>
        public void SetObserverDefinitionFile(ObserverDefinitionFile observerDefinitionFile, Axis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }
            if (AxisConfiguration == null)
            {
                throw new InvalidOperationException("This package supports only axis independent data.");
            }

            var index = AxisConfiguration.GetIndex(axis);
            _observerDefinitionFiles[index] = observerDefinitionFile;
        }

        /// <summary>
        /// Starts the dynamic filling of the observer definition package.
        /// </summary>
        /// <param name="defaultNameForDefinitionFiles">The default file name for all observer definition files. (e.g. .\Obsdef.txt)</param>
        public void StartDynamicFilling(string defaultNameForDefinitionFiles)
        {
            // Start dynamic filling of the axis independent observer definition.
            // Remember: Filling all values will be done by the adapter.
            _axisIndependentObserverDefinitionFile = new ObserverDefinitionFile(defaultNameForDefinitionFiles, null);
            _axisIndependentObserverDefinitionFile.StartDynamicFilling();

            // Start dynamic filling of value definitions for all axes, if not already filled.
            // Remember: Filling all read values will be done by the adapter.
            if (AxisConfiguration != null)
            {
                foreach (Axis axis in AxisConfiguration)
                {
                    var index = AxisConfiguration.GetIndex(axis);
                    if (_observerDefinitionFiles[index] == null)
                    {
                        _observerDefinitionFiles[index] = new ObserverDefinitionFile(defaultNameForDefinitionFiles, null);
                        _observerDefinitionFiles[index].StartDynamicFilling();
                    }
                }
            }
        }

        #endregion
    }
}
