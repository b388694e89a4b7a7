/*
 * Carries one observer reading with its id, value, minimum, maximum and quality. It is built
 * either from plain numbers or from an ObserverValueEx, whose Nci quality is translated by
 * MapQuality.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using EvmeVan.EntityModel.Nci;

namespace EvmeVan.EntityModel.ProcessResult
{
    [DataContract]
    public class ObserverValue
    {
        /// <summary>
        /// Translates the Nci quality enum into this namespace's QualityObserver case by case, and
        /// throws for any value not among the three listed.
        /// </summary>
        public static QualityObserver MapQuality(Nci.QualityObserver quality)
        {
            switch (quality)
            {
                case Nci.QualityObserver.IsNotAvailable:
                    return QualityObserver.IsNotAvailable; 
                case Nci.QualityObserver.IsNotOk:
                    return QualityObserver.IsNotOk;
                case Nci.QualityObserver.IsOk:
                    return QualityObserver.IsOk;
                default:
                    throw new ArgumentOutOfRangeException("quality");
            }
        }

        public ObserverValue(int id, double value, double minimumValue, double maximumValue, QualityObserver qualityObserver)
        {
            Id = id;
            Value = value;
            MinimumValue = minimumValue;
            MaximumValue = maximumValue;
            QualityObserver = qualityObserver;
        }

        /// <summary>
        /// Copies each field from source, so later changes to source do not reach this object; a
        /// null source throws before anything is set.
        /// </summary>
        public ObserverValue(ObserverValueEx source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            Id = source.Id;
            Value = source.Value;
            MinimumValue = source.MinimumValue;
            MaximumValue = source.MaximumValue;
            QualityObserver = MapQuality(source.Quality);
        }

        [DataMember]
        public int Id { get; private set; }

        [DataMember]
        public double MaximumValue { get; private set; }

        [DataMember]
        public double MinimumValue { get; private set; }

        [DataMember]
        public QualityObserver QualityObserver { get; private set; }

        /// <summary>
        /// Shows only Id and Value, leaving out the bounds and quality. It is formatted with the
        /// invariant culture, so a decimal point is used whatever the thread culture.
        /// </summary>
        public override string ToString()
        {            
            string message = string.Format(CultureInfo.InvariantCulture,
                                          "ObserverValue: Id={0} Value={1}",
                                          Id, Value);
            return message;
        }

        [DataMember]
        public double Value { get; private set; }
    }
}
