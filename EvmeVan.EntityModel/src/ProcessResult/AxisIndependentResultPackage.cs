using System;
using System.Globalization;
using System.Runtime.Serialization;

using log4net;

using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.EntityModel.ProcessResult
{
    [DataContract]
    public class AxisIndependentResultPackage : ProcessResultBase
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(AxisIndependentResultPackage));

   
        public ObserverDefinitionFile ObsDefFile_NT { get; set; }

        public static ProcessResultQuality CalculateTotalQuality(QualityObserver summarizedQualityObserver)
        {
            switch (summarizedQualityObserver)
            {
                case QualityObserver.IsOk:
                    return ProcessResultQuality.IsOk;
                case QualityObserver.IsNotOk:
                    return ProcessResultQuality.IsNotOk;
                case QualityObserver.IsNotAvailable:
                    return ProcessResultQuality.IsNotAvailable;
                default:
                    throw new ArgumentOutOfRangeException(summarizedQualityObserver.ToString());
            }
        }

        /// <summary>
        /// Constructor for use of results package when parameters and tolerances are still in RAM,
        /// but observers are supposed to be stored in the database.
        /// This is used by Central, when records arrive from the hosts. 
        /// </summary>
        /// <param name="timestamp">Dataset/Processresult timestamp</param>
        /// <param name="productInformation">Product identification</param>
        /// <param name="observerValueFile">Observer values and quality</param>
        /// <param name="summarizedQualityObserver">Observer quality</param>
        /// <param name="totalQuality">Processresult total summarized quality</param>
        public AxisIndependentResultPackage(Timestamp timestamp,
                                            ProductInformation productInformation,
                                            ObserverValueFile observerValueFile,
                                            QualityObserver summarizedQualityObserver,
                                            ProcessResultQuality totalQuality)
            : base(timestamp, productInformation, observerValueFile, summarizedQualityObserver)
        {
            TotalQuality = totalQuality;
            if (Logger.IsDebugEnabled)
            {
                string message = string.Format(CultureInfo.InvariantCulture,
                                               "\n{0}\n{1}\n{2}\n{3}\n{4}",
                                               this.Timestamp,
                                               this.ProductInformation,
                                               this.ObserverValueFile,
                                               this.SummarizedQualityObserver,
                                               this.TotalQuality);
                Logger.Debug(message);
            }
        }

        /// <summary>
        /// Constructor used by the API to create result packages
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="productInformation"></param>
        /// <param name="observers"></param>
        /// <param name="summarizedQualityObserver"></param>
        /// <param name="totalQuality"></param>
        /// <param name="relatedProjectName"></param>
        /// <param name="relatedProjectVariantName"></param>
        public AxisIndependentResultPackage(Timestamp timestamp,
                                  ProductInformation productInformation,
                                  Observer[] observers,
                                  QualityObserver summarizedQualityObserver,
                                  ProcessResultQuality totalQuality,
                                  string relatedProjectName,
                                  string relatedProjectVariantName,
                                  string hostName)
            : base(timestamp, productInformation, observers,
                    summarizedQualityObserver, totalQuality, relatedProjectName, relatedProjectVariantName, hostName)
        {
            if (observers == null)
            {
                throw new ArgumentOutOfRangeException("observers");
            }
        }
    }
}
