using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    /// Represents the observer input file.
    /// </summary>
    [DataContract]
    public class ObserverDefinitionFile
    {
        #region Properties

        /// <summary>
        /// An array of observer definitions.
        /// </summary>
        [DataMember(Name = "ObserverDefinitions")]
        private ObserverDefinition[] ObserverDefinitions { get; set; }

        /// <summary>
        /// Gets or sets the a list which is a temporary structure for observer definitions. This property will be <c>null</c> if the observer definitions are completely defined.
        /// </summary>
        private List<ObserverDefinition> TemporaryObserverDefinitionList { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ObserverDefinitionFile"/> class.
        /// </summary>
        /// <param name="fileName">The original file name of the observer definition file.</param>
        /// <param name="observerDefinitions">The observer definition file content (the observer definitions).</param>
        public ObserverDefinitionFile(string fileName, ObserverDefinition[] observerDefinitions)
        {
            FileName = fileName;
            ObserverDefinitions = observerDefinitions;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds the specified observer definition.
        /// </summary>
        /// <param name="observerDefinition">The observer definition.</param>
        public void Add(ObserverDefinition observerDefinition)
        {
            TemporaryObserverDefinitionList.Add(observerDefinition);
        }

        /// <summary>
        /// Finishs the dynamic filling.
        /// </summary>
        public void FinishDynamicFilling()
        {
            this.ObserverDefinitions = TemporaryObserverDefinitionList.ToArray();
            TemporaryObserverDefinitionList = null;
        }

        /// <summary>
        /// Gets the observer definitions.
        /// </summary>
        public ObserverDefinition[] GetObserverDefinitions()
        {
            return this.ObserverDefinitions;
        }

        /// <summary>
        /// Starts the dynamic filling.
        /// </summary>
        public void StartDynamicFilling()
        {
            this.TemporaryObserverDefinitionList = new List<ObserverDefinition>();
        }

        /// <summary>
        /// Gets the original file name of the observer definition file.
        /// </summary>
        [DataMember]
        public string FileName { get; private set; }

        #endregion
    }
}
