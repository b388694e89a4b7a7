/*
 * Pairs a grid column name with a SortOrderType as a data contract. Instances are the entries of
 * GridSortCriteriaData.ColumnSortOrderList and are built either from values or as a copy of
 * another instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace EvmeVan.Db.QueryTemplateModel
{
    [DataContract]
    public class GridColumnSortOrder
    {
        /// <summary>
        /// A null source throws. The source's ColumnName must also be non-null, since string.Copy
        /// rejects null, whereas the value constructor below accepts any name as given.
        /// </summary>
        public GridColumnSortOrder(GridColumnSortOrder gridColumnSortOrder)
        {
            if (gridColumnSortOrder == null)
                throw new ArgumentNullException("gridColumnSortOrder");

            ColumnName = string.Copy(gridColumnSortOrder.ColumnName);
            SortOrderType = gridColumnSortOrder.SortOrderType;
        }

        #region Construction
        public GridColumnSortOrder(string columnName, SortOrderType sortOrderType)
        {
            ColumnName = columnName;
            SortOrderType = sortOrderType;
        }
        #endregion

        /// <summary>
        /// Gets or sets a Column Name.
        /// </summary>
        /// <value>A Column Name..</value>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly"), DataMember]
        public string ColumnName { get; set; }

        /// <summary>
        /// Gets or sets the Sort Order Type.
        /// </summary>
        /// <value>The Sort Order Type.</value>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly"), DataMember]
        public SortOrderType SortOrderType { get; set; }



    }
}
