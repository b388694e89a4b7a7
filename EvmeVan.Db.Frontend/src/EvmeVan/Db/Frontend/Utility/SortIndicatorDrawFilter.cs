/*
 * A draw filter for Infragistics grids that replaces each column's sort-indicator element with a
 * custom image: the ascending or descending bitmap, with the column's 1-based sort position drawn
 * as a number beside it. GetPhasesToFilter selects only sort-indicator elements for the
 * before-draw phase. DrawElement then paints the combined bitmap into the element's rectangle and
 * returns true to suppress the default drawing. Any failure while building the image is logged,
 * and the default indicator is drawn instead.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using log4net;

namespace EvmeVan.Db.Frontend.Utility
{
    internal class SortIndicatorDrawFilter : IUIElementDrawFilter
    {
        /// <summary>
        /// Template images: DrawElement copies them for each paint and disposes only the copy.
        /// </summary>
        protected readonly Bitmap AscendingImage;
        protected readonly Bitmap DescendingImage;
        private static ILog Logger { get; set; }

        static SortIndicatorDrawFilter()
        {
            Logger = LogManager.GetLogger(typeof(SortIndicatorDrawFilter));
        }

        public SortIndicatorDrawFilter(Bitmap ascendingImage, Bitmap descendingImage)
        {
            if (ascendingImage == null)
            {
                throw new ArgumentNullException("ascendingImage");
            }
            if (descendingImage == null)
            {
                throw new ArgumentNullException("descendingImage");
            }

            AscendingImage = ascendingImage;
            DescendingImage = descendingImage;
        }

        #region IUIElementDrawFilter Members

        bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // The header context gives the column whose sort state is drawn; elements without one
            // are left to default painting.
            var columnHeader = drawParams.Element.GetContext(typeof(ColumnHeader)) as ColumnHeader;
            if (columnHeader == null || columnHeader.Column == null)
            {
                return false; // we did not paint this
            }

            // == true  for ascending, otherwise false
            bool indicatorA = columnHeader.Column.SortIndicator == SortIndicator.Ascending;

            // Inflate(8, -1) widens the rect by 8 on each side and trims 1 from top and bottom,
            // then Offset(-8, 0) shifts it left by 8, so only the left edge moves, by 16; e.g.
            // (100, 10, 12, 12) becomes (84, 11, 28, 10).
            Rectangle r = drawParams.Element.Rect;
            // now inflate the rect to counter the clip
            r.Inflate(8, -1);

            r.Offset(-8,0);

            // Create image attributes
            ImageAttributes imageAttrib = null;

            try
            {
                imageAttrib = new ImageAttributes();
                // White pixels in the combined image are drawn as transparent.
                imageAttrib.SetRemapTable(new ColorMap[] { new ColorMap() { OldColor = Color.White, NewColor = Color.Transparent } });

                // Create new image from resource
                using (var globalIndicator = new Bitmap(indicatorA ? AscendingImage : DescendingImage))
                {
                    // Create new image from text (number)  
                    int colPos = GetColumnPositionVisible(columnHeader) + 1;
                    // The number bitmap is sized to the indicator image, and AddBitmap places it
                    // to the right of the arrow.
                    using (var numberBitmap = TextAndImageConverter.ConvertTextToBitmap(colPos.ToString(CultureInfo.CurrentCulture), globalIndicator.Size))
                    {
                        // Concat SortNumber image and GlobalIndicator image
                        using (var finalBitmap = AddBitmap(globalIndicator, numberBitmap))  
                        {
                            // Draw it
                            drawParams.Graphics.DrawImage(finalBitmap, r, 0, 0, finalBitmap.Width, finalBitmap.Height, GraphicsUnit.Pixel, imageAttrib);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("An exception occurred while trying to render a custom sort indicator:\n" + ex.Message + "\nWas one of the images used for the custom sort indicators deleted or renamed?");
                // Returning false lets the grid paint its default indicator instead.
                return false;
            }
            finally
            {
                if (imageAttrib != null)
                {
                    imageAttrib.Dispose();
                }
            }

            return true; // don't draw the default button graphics
        }

        DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            if (!(drawParams.Element is SortIndicatorUIElement))
            {
                return DrawPhase.None;
            }

            return DrawPhase.BeforeDrawElement;
        }

        #endregion

        private static Bitmap AddBitmap(Bitmap sortImage, Bitmap numberImage)
        {
            // The width is the sum of both widths and the height is the sort image's height, e.g.
            // 16x16 plus 16x16 gives 32x16; any part of a taller number image falls outside the
            // bitmap.
            var imageFinal = new Bitmap(sortImage.Width + numberImage.Width, sortImage.Height);

            Graphics gfx = null;

            try
            {
                gfx = Graphics.FromImage(imageFinal); 
                gfx.DrawImage(sortImage, new Rectangle(0, 0, sortImage.Width, sortImage.Height));               
                gfx.DrawImage(numberImage, new Rectangle(sortImage.Width, 0, numberImage.Width, numberImage.Height));
            }
            catch (Exception ex)
            {
                // On failure the returned bitmap may be blank or only partly drawn, and the caller
                // still draws it.
                Logger.Error(ex);
            }
            finally
            {
                if (gfx != null)
                {
                    gfx.Dispose();
                }
            }

            return imageFinal;
        }

        /// <summary>
        /// Returns the zero-based index of the header's column among the band's sorted columns,
        /// e.g. 0 for the primary sort key; a column that is not found, or a null header, yields 0.
        /// </summary>
        private static int GetColumnPositionVisible(ColumnHeader columnHeader)
        {
            if (columnHeader != null)
            {
                SortedColumnsCollection sortedColumnsCollection = columnHeader.Band.SortedColumns;

                for (int i = 0; i < sortedColumnsCollection.Count; i++)
                {
                    UltraGridColumn ugc = sortedColumnsCollection[i];
                    if (columnHeader.Column.Key.Equals(ugc.Key))
                    {
                        return i;
                    }
                }
            }
            else
            {
                Logger.Error("Argument columnHeader is null.");
            }

            return 0;
        }
    }
}
