using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace EvmeVan.Db.QueryTemplateModel
{
    [DataContract]
    public class GridSortCriteriaData
    {

        #region Construction
        public GridSortCriteriaData(string gridIdentifier)
        {
            GridIdentifier = gridIdentifier;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the column visible.
        /// </summary>
        /// <value>The column visible list.</value>
        [DataMember]
        public List<GridColumVisible> ColumVisibleList { get { return _listColumVisible; } private set { _listColumVisible = value; } }

        private List<GridColumVisible> _listColumVisible = new List<GridColumVisible>();
        /// <summary>
        /// Gets or sets the column sort order.
        /// </summary>
        /// <value>The column sort order.</value>
        [DataMember]
        public List<GridColumnSortOrder> ColumnSortOrderList { get { return _listColumnSortOrder; } private set { _listColumnSortOrder = value; } }

        private List<GridColumnSortOrder> _listColumnSortOrder = new List<GridColumnSortOrder>();

        [DataMember]
        public string GridIdentifier { get; set; }
        #endregion
    }
}
