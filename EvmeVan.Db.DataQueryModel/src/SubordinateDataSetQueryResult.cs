/*
 * Carries a list of data-set names; the getter and setter pass the array reference through without
 * copying it.
 */
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
    [DataContract]
    public class SubordinateDataSetQueryResult
    {
        public string[] GetDataSetList()
        {
            return DataSetList;
        }

        public void SetDataSetList(string[] dataSetList)
        {
            DataSetList = dataSetList;
        }

        /// <summary>
        /// Stays null until SetDataSetList is called or the data is deserialized.
        /// </summary>
        [DataMember]
        private string[] DataSetList { get; set; }
    }
}
