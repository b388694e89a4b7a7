/*
 * Bundles a file name, the observer values read from it and their summarized quality. The values
 * and the quality are held in private serialized members, reached through a getter and a static
 * helper.
 */
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;

namespace EvmeVan.EntityModel.ProcessResult
{
    [DataContract]
    public class ObserverValueFile
    {
        /// <summary>
        /// Treats a missing file as unavailable quality, so callers need no null check; otherwise
        /// it returns the stored summary unchanged.
        /// </summary>
        public static QualityObserver CalculateSummarizedObserverValueQuality(ObserverValueFile observerValueFile)
        {
            if (observerValueFile == null)
            {
                return QualityObserver.IsNotAvailable;
            }

            return observerValueFile.SummarizedObserverValueQuality;
        }

        public ObserverValueFile(string fileName, ObserverValue[] observerValues, QualityObserver summarizedObserverValueQuality)
        {
            this.FileName = fileName;
            ObserverValues = observerValues;
            SummarizedObserverValueQuality = summarizedObserverValueQuality;
        }

        [DataMember]
        public string FileName { get; private set; }

        /// <summary>
        /// Returns the stored array itself, so a caller that replaces its elements changes this
        /// file.
        /// </summary>
        public ObserverValue[] GetObserverValues()
        {
            return this.ObserverValues;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format(CultureInfo.InvariantCulture,
                                          "ObserverValueFile:"));
            sb.Append("\n");
            // Writes each value through its own ToString on a separate line.
            foreach (ObserverValue item in ObserverValues)
            {
                sb.Append(item);
                sb.Append("\n");
            }
            string result = sb.ToString();
            return result;
        }

        [DataMember]
        private ObserverValue[] ObserverValues { get; set; }

        [DataMember]
        private QualityObserver SummarizedObserverValueQuality { get; set; }
    }
}
