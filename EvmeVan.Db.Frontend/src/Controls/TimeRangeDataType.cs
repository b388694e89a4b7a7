using System;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    /// <summary>
    /// Contains data for the TimeRange selection.
    /// </summary>
    public class TimeRangeDataType
    {
        /// <summary>
        /// Gets or sets the start date of the time range.
        /// </summary>
        /// <value>The start date.</value>
        public DateTime FromDate { get; set; }


        /// <summary>
        /// Gets or sets the dau khoi time range.
        /// </summary>
        /// <value>The dau khoi time range.</value>
        public DateTime FromDateInit { get; set; }


        /// <summary>
        /// Gets or sets the end date of the time range.
        /// </summary>
        /// <value>The end date.</value>
        public DateTime ToDate { get; set; }


        /// <summary>
        /// Gets or sets the ket thuc khoi time range.
        /// </summary>
        /// <value>The cuoi khoi time range.</value>
        public DateTime ToDateInit { get; set; }
    }
}
