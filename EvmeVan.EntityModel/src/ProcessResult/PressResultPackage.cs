/*
 * Carries the result of one supervised press stroke for an axis. The base class supplies
 * timestamp, product and observer data, and this class adds the axis, the supervision result, the
 * curve file and two arrays of related parameters. CalculateTotalQuality combines the curve
 * quality with the observer quality into one total. Before a message is serialized,
 * BackupAndClearParameters and BackupAndClearTolerances strip the parameters and the tolerance
 * results, and RestoreParameters and RestoreTolerances put them back afterwards. The private
 * parameter properties fall back on the backups whenever their fields are null.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using log4net;

using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.EntityModel.ProcessResult
{
    /// <summary>
    /// Lets the serializer accept a CurveFile2 where the CurveFile member is declared.
    /// </summary>
    [KnownType(typeof(CurveFile2))]
    [DataContract]     
    public class PressResultPackage : ProcessResultBase
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PressResultPackage));

        /// <summary>
        /// Serialized under the name without the underscore, after the ordered members CurveFile
        /// and SupervisionResult. Setting the field to null is how these parameters are kept out of
        /// a message.
        /// </summary>
        [DataMember(Name = "RelatedAxisIndependentParameters", Order = 10)]
        private Parameter[] _relatedAxisIndependentParameters;
        
        /// <summary>
        /// Follows the same scheme as the field above, one order step later.
        /// </summary>
        [DataMember(Name = "RelatedParameters", Order = 11)]
        private Parameter[] _relatedParameters;

        #region NT additions
        /// <summary>
        /// These properties have no DataMember, so they are not part of the data contract and are
        /// lost in serialization.
        /// </summary>
        public ObserverDefinitionFile ObsDefFile_NT { get; set; }
        public ToleranceFile ToleranceFile_NT { get; set; }
        public ParameterDefinitionFile ParDefFile_NT { get; set; }
        public ParameterValueFile ParValFile_NT { get; set; }
        public ParameterDefinitionFile ParAxisIndDefFile_NT { get; set; }
        public ParameterValueFile ParAxisIndValFile_NT { get; set; }
        #endregion

        /// <summary>
        /// The curve result decides first: IsNotOk gives IsNotOk whatever the observers say. With
        /// IsOk, the observer summary decides, and IsNotAvailable observers count as OK, so IsOk
        /// with IsNotAvailable gives IsOk while IsOk with IsNotOk gives IsNotOk. Any other enum
        /// value throws, with its name passed as the parameter name.
        /// </summary>
        public static ProcessResultQuality CalculateTotalQuality(QualityResult qualityResult, QualityObserver summarizedQualityObserver)
        {
            switch (qualityResult)
            {
                case QualityResult.IsOk:
                    {
                        switch (summarizedQualityObserver)
                        {
                            case QualityObserver.IsOk:
                                return ProcessResultQuality.IsOk;
                            case QualityObserver.IsNotOk:
                                return ProcessResultQuality.IsNotOk;
                            case QualityObserver.IsNotAvailable:
                                return ProcessResultQuality.IsOk;
                            default:
                                throw new ArgumentOutOfRangeException(summarizedQualityObserver.ToString());
                        }
                    }

                case QualityResult.IsNotOk:
                    return ProcessResultQuality.IsNotOk;

                default:
                    throw new ArgumentOutOfRangeException(qualityResult.ToString());
            }
        }

        /// <summary>
        /// An internal constructor used when number of parameters doesn't matter, used when datapackages are supposed to be created.
        /// A result package contains: timestamp, product identification and iformation, observer values and quality, axis, supervision result.
        /// Used when only observers are supposed to be sent to database and
        /// Parameter- and tolerancedefinitions are there in RAM. 
        /// </summary>
        /// <param name="timestamp">Datapackage timestamp</param>
        /// <param name="productInformation">product identification</param>
        /// <param name="observerValueFile">Observervalues and quality</param>
        /// <param name="summarizedQualityObserver">Observer quality</param>
        /// <param name="axis">Axis informatin</param>
        /// <param name="supervisionResult">Supervisionresult</param>
        /// <param name="curveFile">Curvefile contains curvedata.</param>
        /// <param name="totalQuality">Total quality</param>
        public PressResultPackage(Timestamp timestamp,
                                 ProductInformation productInformation,
                                 ObserverValueFile observerValueFile,
                                 QualityObserver summarizedQualityObserver,
                                 Axis axis,
                                 SupervisionResult supervisionResult,
                                 CurveFile curveFile,
                                 ProcessResultQuality totalQuality)
            : base(timestamp, productInformation, observerValueFile, summarizedQualityObserver)
        {
            // Only this constructor rejects a null axis; the API constructor passes axis on
            // unchecked.
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }
            this.Axis = axis;
            this.SupervisionResult = supervisionResult;
            this.CurveFile = curveFile;
            // This path sets TotalQuality here because the base constructor it calls does not.
            TotalQuality = totalQuality;
            // The debug text is built only when debug logging is on, so the string formatting
            // costs nothing otherwise.
            if (Logger.IsDebugEnabled)
            {
                string message = string.Format(CultureInfo.InvariantCulture,
                                               "\n{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n{6}\n{7}",
                                               this.Timestamp,
                                               this.ProductInformation,
                                               this.ObserverValueFile,
                                               this.SummarizedQualityObserver,
                                               this.Axis,
                                               this.SupervisionResult,
                                               this.CurveFile,
                                               this.TotalQuality);
                Logger.Debug(message);
            }
        }

        /// <summary>
        /// A constructor to used when api is supposed to use when creating result packages
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="productInformation"></param>
        /// <param name="observers"></param>
        /// <param name="summarizedQualityObserver"></param>
        /// <param name="relatedParameters"></param>
        /// <param name="relatedProjectName"></param>
        /// <param name="relatedProjectVariantName"></param>
        /// <param name="axis"></param>
        /// <param name="supervisionResult"></param>
        /// <param name="curveFile"></param>
        /// <param name="totalQuality"></param>
        public PressResultPackage(
                                Timestamp timestamp,
                						ProductInformation productInformation,
                                 Observer[] observers,
                                 QualityObserver summarizedQualityObserver,
                                Parameter[] relatedParameters,
                                Parameter[] relatedAxisIndependentParameters,
                                 string relatedProjectName,
                                 string relatedProjectVariantName,
                                string relatedDataSetName,
                                 Axis axis,
                                 SupervisionResult supervisionResult,
                                 CurveFile curveFile,
                                 ProcessResultQuality totalQuality,
                                 string hostName)
            : base(timestamp, productInformation, observers,
                    summarizedQualityObserver, totalQuality, relatedProjectName, relatedProjectVariantName, hostName,relatedDataSetName, axis)
        {
            // Axis itself has no DataMember. The axis is serialized through the base member
            // AxisNr_NT under the name Axis, which the base constructor has just set to the same
            // object.
            this.Axis = axis;
            this.SupervisionResult = supervisionResult;
            this.CurveFile = curveFile;

            // Goes through the private properties, which write the serialized fields.
            RelatedParameters = relatedParameters;
            RelatedAxisIndependentParameters = relatedAxisIndependentParameters;
        }

        /// <summary>
        /// Axis id supervised. 
        /// </summary>
        public Axis Axis { get; private set; }

        /// <summary>
        /// The measurementcurve as a wellknown CurveStream.
        /// </summary>
        [DataMember(Order = 2)]
        public CurveFile CurveFile { get; private set; }

        /// <summary>
        /// Returns the stored array itself; if the field is null, the property getter first refills
        /// it from the backup.
        /// </summary>
        public Parameter[] GetAxisIndependentRelatedParameters()
        {
            return this.RelatedAxisIndependentParameters;
        }

        public Parameter[] GetRelatedParameters()
        {
            return this.RelatedParameters;
        }

        /// <summary>
        /// Summarized result/quality of the supervised curve.
        /// </summary>
        [DataMember(Order = 3)]
        public SupervisionResult SupervisionResult { get; private set; }

        #region Transform between parameters's + tolerances's complex and simplified  internal representation 

        //Parameter's
        private Parameter[] BackupOfRelatedAxisIndependentParameters { get; set; }
        /// <summary>
        /// The backups have no DataMember, so they stay in memory and never travel with the
        /// message.
        /// </summary>
        private Parameter[] BackupOfRelatedParameters { get; set; }

        /// <summary>
        /// Copies before clearing, because swapping the two steps would lose the arrays. Calling
        /// this twice without a restore in between is harmless only because the getters read the
        /// backup again when the field is null.
        /// </summary>
        internal void BackupAndClearParameters()
        {           
            this.BackupOfRelatedAxisIndependentParameters = this.RelatedAxisIndependentParameters;
            this.BackupOfRelatedParameters = this.RelatedParameters;

            this.RelatedAxisIndependentParameters = null;
            this.RelatedParameters = null;
        }

        /// <summary>
        /// Fills a field only while it is still null, so an array set after clearing is kept rather
        /// than overwritten.
        /// </summary>
        internal void RestoreParameters()
        {
            //Hacks are BAD!!!
            if (this.RelatedAxisIndependentParameters == null)
            {
                this.RelatedAxisIndependentParameters = this.BackupOfRelatedAxisIndependentParameters;
            }
            //Hacks are BAD!!!
            if (this.RelatedParameters == null)
            {
                this.RelatedParameters = this.BackupOfRelatedParameters;
            }
            
        }

        //Tolerances's
        internal void BackupAndClearTolerances()
        {
              // Needs a non-null SupervisionResult, which neither constructor checks; the work
              // itself is done by SupervisionResult.
              this.SupervisionResult.SetToleranceSupervisionResults();
        }

        /// <summary>
        /// Counterpart of BackupAndClearTolerances, also delegated to SupervisionResult.
        /// </summary>
        internal void RestoreTolerances()
        {
              this.SupervisionResult.RestoreToleranceSupervisionResults();
        }
        #endregion

        #region Auto transform between complex and simplified (needed in system without my custom datacontract parameters handling.)

        /// <summary>
        /// Reading this property when the field is null copies the backup back into the field.
        /// After BackupAndClearParameters, any call to GetAxisIndependentRelatedParameters
        /// therefore puts the parameters back into the serialized field before any restore.
        /// </summary>
        private Parameter[] RelatedAxisIndependentParameters
        {
            get
            {
                if (_relatedAxisIndependentParameters == null)
                {
                    _relatedAxisIndependentParameters = this.BackupOfRelatedAxisIndependentParameters;
                }
                return _relatedAxisIndependentParameters;
            }
            set
            {
                _relatedAxisIndependentParameters = value;
            }
        }

        /// <summary>
        /// Uses the same fallback as above for the other parameter array: a read after clearing
        /// refills _relatedParameters from BackupOfRelatedParameters.
        /// </summary>
        private Parameter[] RelatedParameters
        {
            get
            {
                if (_relatedParameters == null)
                {
                    _relatedParameters = this.BackupOfRelatedParameters;
                }
                return _relatedParameters;
            }
            set
            {
                _relatedParameters = value;
            }
        }
        #endregion
    }
}
