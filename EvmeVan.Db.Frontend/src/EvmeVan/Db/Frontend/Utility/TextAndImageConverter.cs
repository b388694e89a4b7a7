/*
 * Turns a bitmap into an icon, either in memory or saved as a file, and draws a text into a new
 * bitmap. GDI objects and the unmanaged icon handle from GetHicon are released in finally blocks.
 * DestroyIcon is called only on Win32NT platforms. The file and text helpers swallow failures
 * instead of throwing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace EvmeVan.Db.Frontend.Utility
{
    public static class TextAndImageConverter
    {
        /// <summary>
        /// Frees the unmanaged handle that GetHicon returns, which Icon.FromHandle does not take
        /// ownership of.
        /// </summary>
        [DllImport ("user32.dll", SetLastError = true)]
        private static extern bool DestroyIcon (IntPtr hIcon);

        public static Icon ConvertBitmapToIcon (Bitmap bmp) {
            if (bmp == null) return null;
            IntPtr hIcon = bmp.GetHicon ();
            Icon icon;
            try {
                // The handle wrapper is disposed and its clone returned, and the raw handle is
                // destroyed in finally.
                using (Icon tmp = Icon.FromHandle (hIcon))
                    icon = (Icon) tmp.Clone ();
            } finally {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    DestroyIcon (hIcon);
            }
            return icon;
        }

        public static void ConvertBitmapToIcon (Bitmap bmp, string path)
        {
            // A null bitmap or an empty path writes nothing and reports nothing.
            if (bmp == null || String.IsNullOrEmpty (path)) 
                return;

            Icon icon = null;

            FileStream fileStream = null;
            IntPtr hIcon = IntPtr.Zero;

            try {
                hIcon = bmp.GetHicon ();
                icon = Icon.FromHandle (hIcon);

                // FileMode.Create overwrites any existing file at path.
                fileStream = new FileStream (path, FileMode.Create);
                icon.Save (fileStream);

                fileStream.Close ();
            } catch (Exception) {
                if (icon != null)
                    icon.Dispose ();

                if (fileStream != null)
                    fileStream.Dispose ();
            } finally {
                if (icon != null)
                    icon.Dispose ();

                if (hIcon != IntPtr.Zero && Environment.OSVersion.Platform == PlatformID.Win32NT)
                    DestroyIcon (hIcon);
            }
        }

        public static Bitmap ConvertTextToBitmap (string text, Size size)
        {
            // Black 10-point Times New Roman text is drawn at (1,1) over a WhiteSmoke fill. Text
            // reaching past the size is cut off at the bitmap's edge.
            var foreColor = Color.Black;
            var backColor = Color.WhiteSmoke;
            var location = new PointF (1f, 1f);

            Graphics graphic = null;
            Font font = null;
            SolidBrush fontBrush = null;
            SolidBrush backBrush = null;
            Bitmap bitmap = null;
            try {
                font = new Font ("Times New Roman", 10f);

                fontBrush = new SolidBrush (foreColor);
                backBrush = new SolidBrush (backColor);

                bitmap = new Bitmap (size.Width, size.Height);

                graphic = Graphics.FromImage (bitmap);

                graphic.FillRectangle (backBrush, 0, 0, size.Width, size.Height);

                graphic.DrawString (text, font, fontBrush, location);
            }
            catch (Exception) {
                // On any failure the partly drawn bitmap is disposed and null is returned.
                if (bitmap != null)
                    bitmap.Dispose ();
                bitmap = null;
            } finally {
                if (font != null)
                    font.Dispose ();

                if (fontBrush != null)
                    fontBrush.Dispose ();

                if (backBrush != null)
                    backBrush.Dispose ();

                if (graphic != null)
                    graphic.Dispose ();
            }
            // The caller owns the returned bitmap and disposes it.
            return bitmap;
        }

        public static Bitmap ConvertTextToBitmap (string text) {
            // Fixed default size of 200 x 40 pixels.
            var size = new Size (200, 40);
            return ConvertTextToBitmap (text, size);
        }
    }
}
