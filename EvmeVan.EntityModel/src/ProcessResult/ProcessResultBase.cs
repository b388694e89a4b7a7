/*
 * Forms the common base of the result packages: a timestamp, product data, observer data, quality
 * values, and project, host and dataset names. Observer data arrives in one of two forms: an
 * ObserverValueFile from the first constructor, or an Observer array from the others. Each
 * constructor fills only its own set of members and leaves the rest at their defaults. Packages
 * are ordered by timestamp through CompareTo, and BackupAndClearObservers_1 and RestoreObservers_1
 * take the observer array out of the serialized state and put it back.
 */
using System;
using System.Runtime.Serialization;

using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.EntityModel.ProcessResult
{
    /// <summary>
    /// Registers the derived and related types that may appear where a base type is declared, so
    /// the data-contract serializer can read and write them.
    /// </summary>
    [KnownType(typeof(AxisIndependentResultPackage))]
    [KnownType(typeof(ParameterDefinition))]
    [KnownType(typeof(ChoiceParameterDefinition))]
    [KnownType(typeof(ChoiceParameterValue))]
    [KnownType(typeof(ForceTolerance))]
    [KnownType(typeof(StrokeTolerance))]
    [KnownType(typeof(ForceToleranceSupervisionResult))]
    [KnownType(typeof(StrokeToleranceSupervisionResult))]
    [KnownType(typeof(PressResultPackage))] 
    [DataContract]
    public abstract class ProcessResultBase : IComparable<ProcessResultBase>
    {
        /// <summary>
        /// Returns the stored array itself. It is null when the package was built from an
        /// ObserverValueFile, and after BackupAndClearObservers_1 until RestoreObservers_1.
        /// </summary>
        public Observer[] GetObservers()
        {
            return this.Observers;
        }

        /// <summary>
        /// Gets a fresh Guid in every constructor but has no DataMember, so it is not serialized
        /// and a deserialized package does not carry the sender's value.
        /// </summary>
        public Guid InstanceId { get; private set; }

        /// <summary>
        /// Filled only by the constructor that takes an ObserverValueFile; the Observer-array
        /// constructors leave it null.
        /// </summary>
        [DataMember]
        public ObserverValueFile ObserverValueFile { get; private set; }

        [DataMember]
        public PressControl PressControl { get; set; }

        [DataMember]
        public PressControlProperties PressControlProperties { get; set; }

        /// <summary>
        /// Files which are used to calculate the observervalues. 
        /// </summary>
        [DataMember(Name = "ToleranceFiles")]
        public ToleranceFileArray ToleranceFileArray { get; set; }

        [DataMember] 
        public ToleranceFile_1 ProjectConfiguration { get; set; }

        [DataMember]
        public ProductInformation ProductInformation { get; private set; }

        /// <summary>
        /// acc. BusinessObjectModel 080515 ---> ProjectName
        /// </summary>
        [DataMember]
        public string RelatedProjectName { get; set; }

        /// <summary>
        ///  acc. BusinessObjectModel 080515 ---> HostName
        /// </summary>
        [DataMember(Name = "RelatedHostName")]
        public string HostName_NT { get; set; }
        /// <summary>
        ///  acc. BusinessObjectModel 080515 ---> DatasetName
        /// </summary> 
        [DataMember(Name = "RelatedDatasetName")]
        public string DatasetName_NT { get; set; }

        /// <summary>
        /// Serialized under the name Axis; of the constructors, only the ten-argument one sets it.
        /// </summary>
        [DataMember(Name = "Axis")]
        public Axis AxisNr_NT { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string RelatedProjectVariantName { get; set; }

        [DataMember]
        public QualityObserver SummarizedQualityObserver { get; private set; }

        [DataMember]
        public Timestamp Timestamp { get; private set; }

        /// <summary>
        /// The setter is protected so subclasses can set the value after calling the constructor
        /// that takes an ObserverValueFile, which leaves it unset.
        /// </summary>
        [DataMember]
        public ProcessResultQuality TotalQuality { get; protected set; }

        /// <summary>
        /// Any instance sorts after null, since the 1 returned here says this one is greater;
        /// otherwise the order is that of Timestamp.CompareTo.
        /// </summary>
        public int CompareTo(ProcessResultBase other)
        {
            if (other == null)
            {
                return 1;
            }

            return this.Timestamp.CompareTo(other.Timestamp);
        }

        /// <summary>
        /// Used when only observers are supposed to be sent to database and
        /// observer definitions are there in RAM. 
        /// </summary>
        /// <param name="timestamp">Processresult timestamp</param>
        /// <param name="productInformation">Product identification</param>
        /// <param name="observerValueFile">Observervalues and quality</param>
        /// <param name="summarizedQualityObserver">Observer quality</param>
        protected ProcessResultBase(Timestamp timestamp,
                                 ProductInformation productInformation,
                                 ObserverValueFile observerValueFile,
                                 QualityObserver summarizedQualityObserver)
        {
            // Only this constructor rejects a null timestamp; the API constructors store it as
            // given, although CompareTo relies on it.
            if (timestamp == null)
            {
                throw new ArgumentNullException("timestamp");
            }

            this.Timestamp = timestamp;
            // Observers stays null on this path, so GetObservers returns null.
            this.ObserverValueFile = observerValueFile;
            this.ProductInformation = productInformation;

            this.SummarizedQualityObserver = summarizedQualityObserver;

            this.InstanceId = Guid.NewGuid();
        }

        /// <summary>
        /// Constructor used when result packages are created in API
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="productInformation"></param>
        /// <param name="observers"></param>
        /// <param name="summarizedQualityObserver">Observer quality</param>
        /// <param name="totalQuality"></param>
        /// <param name="relatedProjectName"></param>
        /// <param name="relatedProjectVariantName"></param>
        protected ProcessResultBase(Timestamp timestamp,
                                 ProductInformation productInformation,
                                 Observer[] observers,
                                 QualityObserver summarizedQualityObserver,
                                 ProcessResultQuality totalQuality,
                                 string relatedProjectName,
                                 string relatedProjectVariantName)
        {
            // Leaves ObserverValueFile null, so CalculateSummarizedObserverValueQuality reports
            // IsNotAvailable for this package's file.
            this.Timestamp = timestamp;
            this.Observers = observers;
            this.ProductInformation = productInformation;
            this.SummarizedQualityObserver = summarizedQualityObserver;
            this.TotalQuality = totalQuality;
            this.RelatedProjectName = relatedProjectName;
            this.RelatedProjectVariantName = relatedProjectVariantName;

            this.InstanceId = Guid.NewGuid();
        }

        /// <summary>
        /// Constructor used when result packages are created in API
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="productInformation"></param>
        /// <param name="observers"></param>
        /// <param name="summarizedQualityObserver">Observer quality</param>
        /// <param name="totalQuality"></param>
        /// <param name="relatedProjectName"></param>
        /// <param name="relatedProjectVariantName"></param>
        protected ProcessResultBase(Timestamp timestamp,
                                 ProductInformation productInformation,
                                 Observer[] observers,
                                 QualityObserver summarizedQualityObserver,
                                 ProcessResultQuality totalQuality,
                                 string relatedProjectName,
                                 string relatedProjectVariantName,
                                 string hostName_NT)
        {
            // Repeats the seven-argument body instead of chaining to it, so a member added to one
            // API constructor has to be added to each of them.
            this.Timestamp = timestamp;
            this.Observers = observers;
            this.ProductInformation = productInformation;
            this.SummarizedQualityObserver = summarizedQualityObserver;
            this.TotalQuality = totalQuality;
            this.RelatedProjectName = relatedProjectName;
            this.RelatedProjectVariantName = relatedProjectVariantName;
            this.HostName_NT = hostName_NT;

            this.InstanceId = Guid.NewGuid();
        }

        /// <summary>
        /// Constructor used when result packages are created in API
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="productInformation"></param>
        /// <param name="observers"></param>
        /// <param name="summarizedQualityObserver">Observer quality</param>
        /// <param name="totalQuality"></param>
        /// <param name="relatedProjectName"></param>
        /// <param name="relatedProjectVariantName"></param>
        protected ProcessResultBase(Timestamp timestamp,
                                 ProductInformation productInformation,
                                 Observer[] observers,
                                 QualityObserver summarizedQualityObserver,
                                 ProcessResultQuality totalQuality,
                                 string relatedProjectName,
                                 string relatedProjectVariantName,
                                 string hostName_NT,
                                 string datasetName_NT,
                                 Axis axis_NT)
        {
            this.Timestamp = timestamp;
            this.Observers = observers;
            this.ProductInformation = productInformation;
            this.SummarizedQualityObserver = summarizedQualityObserver;
            this.TotalQuality = totalQuality;
            this.RelatedProjectName = relatedProjectName;
            this.RelatedProjectVariantName = relatedProjectVariantName;
            this.HostName_NT = hostName_NT;
            // Adds the dataset name and axis on top of the eight-argument constructor.
            this.DatasetName_NT = datasetName_NT;
            this.AxisNr_NT = axis_NT;

            this.InstanceId = Guid.NewGuid();
        }

        /// <summary>
        /// Private yet serialized; nulling it is how observers are kept out of a message.
        /// </summary>
        [DataMember]
        private Observer[] Observers { get; set; }

        // This backup made to be able to clear Observers before Messageserialization and restore them.  
        private Observer[] BackupOfRelatedObserver { get; set; }

        /// <summary>
        /// Must copy before clearing. Calling it twice without RestoreObservers_1 in between copies
        /// null over the backup, and the observers are then gone.
        /// </summary>
        public void BackupAndClearObservers_1()
        {
            this.BackupOfRelatedObserver = this.Observers;
            this.Observers = null;
        }

        /// <summary>
        /// Restores only while Observers is still null, so an array set after clearing is kept.
        /// </summary>
        public void RestoreObservers_1()
        {
            if (this.Observers == null)
            {
                this.Observers = this.BackupOfRelatedObserver;
            }
        }
    }
}
