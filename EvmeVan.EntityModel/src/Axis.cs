/*
 * Describes one drive axis by a zero-based number and a module type, both serialized as data
 * contract members. The constructor bounds the number to the range below MapDrv.MaxDriveCount.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Nci;

namespace EvmeVan.EntityModel
{
    [DataContract]
    public class Axis
    {
        public Axis(int zeroBasedNumber)
        {
            // Valid numbers run from 0 to MaxDriveCount - 1; anything else throws before the
            // property is set.
            if (zeroBasedNumber < 0 || zeroBasedNumber >= MapDrv.MaxDriveCount)
            {
                throw new ArgumentOutOfRangeException("zeroBasedNumber", zeroBasedNumber, null);
            }
            ZeroBasedNumber = zeroBasedNumber;
        }

        public override string ToString()
        {
            string result = string.Format(CultureInfo.InvariantCulture, "Axis: ZeroBasedNumber={0}", ZeroBasedNumber);
            return result;
        }

        [DataMember]
        public int ZeroBasedNumber { get; set; }

        [DataMember]
        public int ModuleType { get; set; }
    }
}
