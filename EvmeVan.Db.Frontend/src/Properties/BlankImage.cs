using System.Drawing;

namespace EvmeVan.Db.Frontend.Properties
{
    /// <summary>
    /// Builds the blank placeholders that stand for the frontend's images and icon.
    /// </summary>
    internal static class BlankImage
    {
        /// <summary>
        /// Creates a transparent square image.
        /// </summary>
        /// <param name="size">The width and height in pixels.</param>
        internal static Bitmap Create(int size)
        {
            return new Bitmap(size, size);
        }

        /// <summary>
        /// Creates a transparent square icon.
        /// </summary>
        /// <param name="size">The width and height in pixels.</param>
        internal static Icon CreateIcon(int size)
        {
            using (Bitmap bitmap = Create(size))
            {
                return Icon.FromHandle(bitmap.GetHicon());
            }
        }
    }
}
