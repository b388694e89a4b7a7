/*
 * A serializable holder for an axis configuration and three counts, with public setters and no
 * behavior.
 */
using System.Runtime.Serialization;


namespace EvmeVan.EntityModel.ProcessPreset
{
    [DataContract]
    public class ToleranceFile_1
    {
        #region properties

        [DataMember]
        public int Number_Axis { get; set; }

        [DataMember]
        public int Number_Parameters { get; set; }

        [DataMember]
        public int Number_Parameters_Without_Headlines { get; set; }

        [DataMember]
        public AxisConfiguration AxisConf { get; set; }

        #endregion properties

        #region constructors

        /// <summary>
        /// Leaves all counts at 0 and AxisConf null until set.
        /// </summary>
        public ToleranceFile_1()
        {
        }

        #endregion constructors
    }
}
