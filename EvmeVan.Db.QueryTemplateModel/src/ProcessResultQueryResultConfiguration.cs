using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using EvmeVan.Utilities;
namespace EvmeVan.Db.QueryTemplateModel
{
    #region Renamed Enums
    /// <summary>
    /// The process result grouping type
    /// </summary>
    public enum ProcessResultGroupingType
    {

        Layer1PressControlAndAxisLayer2NotUsed = 0,

        Layer1PressControlAndAxisLayer2ProductInformation = 1,

        Layer1ProductInformationLayer2NotUsed = 2,

        Layer1ProductInformationLayer2PressControlAndAxis = 3
    }

    public enum SortOrderType
    {
        Ascending = 0,

        Descending = 1,

        None = 2,

        Disabled = 3
    }
    #endregion

    [DataContract]
    public class ProcessResultQueryResultConfiguration : IDataMigration<ProcessResultQueryResultConfiguration>
    {
        private const string Version = "2";

        [DataMember(Order = 0, Name = "Version")]
        private string _version;

        #region Construction
        public ProcessResultQueryResultConfiguration()
        {
            _version = Version;
            ShowDetailLists = true;
        }
        #endregion
        /// <summary>
        /// Determines the <see cref="EvmeVan.Db.DataQueryModel.ProcessResultIdentFilter">ProcessResultIdentFilter</see>
        /// order from the column positions stored in the configuration.
        /// </summary>
        /// <returns>The DB order number string.</returns>
        public string DetermineIdentFilterOrderFromColumnPositions()
        {
            var dbOrder = new StringBuilder();

            foreach (var gridSortCriteriaData in GridSortCriteriaDictionary.Values)
            {
                var orderArray = new int[] { -1, -1, -1, -1 };
                var identArray = new int[] { -1, -1, -1, -1 };
                foreach (var colData in gridSortCriteriaData.ColumVisibleList)
                {
                    if (colData.ColumnName == "colIdent1")
                    {
                        identArray[0] = orderArray[0] = colData.Position;
                    }
                    if (colData.ColumnName == "colIdent2")
                    {
                        identArray[1] = orderArray[1] = colData.Position;
                    }
                    if (colData.ColumnName == "colIdent3")
                    {
                        identArray[2] = orderArray[2] = colData.Position;
                    }
                    if (colData.ColumnName == "colIdent4")
                    {
                        identArray[3] = orderArray[3] = colData.Position;
                    }
                }

                // sort positions ascending
                Array.Sort(orderArray);

                for (int a = 0; a < 4; a++)
                {
                    if (orderArray[a] == -1) continue; // ignore unused idents

                    // search the original position in the identArray
                    for (int i = 0; i < 4; i++)
                    {
                        if (identArray[i] == orderArray[a])
                        {
                            if (!string.IsNullOrEmpty(dbOrder.ToString()))
                            {
                                dbOrder.Append(',');
                            }

                            // prevent the number 0
                            int orderNr = i + 1;

                            // add the DB order index number 
                            // ident 1 has index 1
                            dbOrder.Append(orderNr.ToString(CultureInfo.InvariantCulture));
                        }
                    }
                }

                // check for first valid order data
                if (!string.IsNullOrEmpty(dbOrder.ToString()))
                {
                    break;
                }
            }

            return dbOrder.ToString();
        }

        /// <summary>
        /// Gets the grid sort criteria dictionary.
        /// </summary>
        /// <value>The grid sort criteria dictionary.</value>
        [DataMember(Order = 4)]
        public Dictionary<string, GridSortCriteriaData> GridSortCriteriaDictionary
        {
            get { return _gridSortData; }
            private set { _gridSortData = value; }
        }

        private Dictionary<string, GridSortCriteriaData> _gridSortData = new Dictionary<string, GridSortCriteriaData>();

        /// <summary>
        /// Gets or sets the type of the grouping.
        /// </summary>
        /// <value>The type of the grouping.</value>
        [DataMember(Order = 1)]
        public ProcessResultGroupingType GroupingType { get; set; }
        /// <summary>
        /// Gets or sets the press control and axis tree configuration data.
        /// </summary>
        /// <value>The press control and axis tree configuration data.</value>
        [DataMember(Order = 2)]  // Changed during 1.2 Release preparation
        public TreeConfigurationData PressControlAndAxisTreeConfigurationData
        {
            get { return _pressControlAndAxisTreeConfigurationData; }
            private set { _pressControlAndAxisTreeConfigurationData = value; }
        }

        private TreeConfigurationData _pressControlAndAxisTreeConfigurationData = new TreeConfigurationData();

        /// <summary>
        /// Gets or sets the product information tree configuration data.
        /// </summary>
        /// <value>The product information tree configuration data.</value>
        [DataMember(Order = 3)]  // Changed during 1.2 Release preparation
        public TreeConfigurationData ProductInformationTreeConfigurationData
        {
            get { return _productInformationTreeConfigurationData; }
            private set { _productInformationTreeConfigurationData = value; }
        }

        private TreeConfigurationData _productInformationTreeConfigurationData = new TreeConfigurationData();
        /// <summary>
        /// Gets or sets a value indicating whether the detail lists should be shown.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the detail lists should be shown; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Order = 5)]
        public bool ShowDetailLists { get; set; }

        #region IDataMigration<ProcessResultQueryResultConfiguration> Members
        public bool NeedsUpdateToCurrentVersion()
        {
            return string.IsNullOrEmpty(_version) || !_version.Equals(Version);
        }

        /// <summary>
        /// Updates the configurations version to the most current one.
        /// Call the <see cref="NeedsUpdateToCurrentVersion"/> to test
        /// if an update is needed first.
        /// </summary>
        /// <returns>
        /// This configuration updated to the current version. 
        /// If the configuration already has a version a <c>null</c>
        /// value is returned.
        /// </returns>
        public ProcessResultQueryResultConfiguration UpdateToCurrentVersion()
        {
            if (string.IsNullOrEmpty(_version))
            {
                _pressControlAndAxisTreeConfigurationData = new TreeConfigurationData();
                _productInformationTreeConfigurationData = new TreeConfigurationData();
                ShowDetailLists = true;

                _version = Version;
                WasUpdatedToCurrentVersion = true;
                return this;
            }
            return null;
        }

        /// <summary>
        /// Gets a flag indicating if the configuration data was updated
        /// to the a newer version.
        /// </summary>
        public bool WasUpdatedToCurrentVersion { get; private set; }
        #endregion
    }
}
