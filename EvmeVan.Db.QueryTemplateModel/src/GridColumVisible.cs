/*
 * Holds the display state of one grid column as a data contract: its name, whether it is visible,
 * its position and its width. An instance is built either from the four values or as a copy of
 * another instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace EvmeVan.Db.QueryTemplateModel
{
    [DataContract]
    public class GridColumVisible
    {
        #region public Construction
        /// <summary>
        /// The source must not be null. Its ColumnName must not be null either, because string.Copy
        /// throws on null; the other three members are value types and are copied directly.
        /// </summary>
        public GridColumVisible(GridColumVisible gridColumVisible)
        {
            if (gridColumVisible == null)
                throw new ArgumentNullException("gridColumVisible");

            ColumnName = string.Copy(gridColumVisible.ColumnName);
            Visible = gridColumVisible.Visible;
            Position = gridColumVisible.Position;
            Width = gridColumVisible.Width;
        }
        #endregion
        #region Construction
        public GridColumVisible(string columnName, bool visible, int position, int width)
        {
            ColumnName = columnName;
            Visible = visible;
            Position = position;
            Width = width;
        }
        #endregion
        #region Properties

        [DataMember]
        public string ColumnName { get; set; }

        [DataMember]
        public int Position { get; set; }

        [DataMember]
        public bool Visible { get; set; }

        [DataMember]
        public int Width { get; set; }
        #endregion
    }
}
