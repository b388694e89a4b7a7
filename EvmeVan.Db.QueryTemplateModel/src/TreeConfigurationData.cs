/*
 * Stores display options for a result tree; only whether a total-quality column is shown, off by
 * default.
 */
using System.Runtime.Serialization;

namespace EvmeVan.Db.QueryTemplateModel
{
    [DataContract]
    public class TreeConfigurationData
    {
        public TreeConfigurationData()
        {
            ShowTotalQualityColumn = false;
        }

        [DataMember(Order = 1)]
        public bool ShowTotalQualityColumn { get; set; }

    }
}
