// Stand-in for Infragistics.Win.Appearance, FontData and DefaultableInteger: plain value holders
// that the stand-in controls map onto the System.Windows.Forms colour, image and alignment properties.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>Font settings of an appearance.</summary>
    public class FontData
    {
        /// <summary>
        /// Bold is kept only as this string, and IsBold is true only for "True" in any case, so
        /// "False" and "Default" both leave the font as it is. The suite's FontData also offers
        /// Bold as a DefaultableBoolean.
        /// </summary>
        public string BoldAsString { get; set; } = "Default";

        internal bool IsBold => string.Equals(BoldAsString, "True", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>An integer that may be left at its default.</summary>
    public struct DefaultableInteger
    {
        public DefaultableInteger(int value) { Value = value; }

        public int Value { get; }

        public static implicit operator DefaultableInteger(int value) => new DefaultableInteger(value);
    }

    /// <summary>Colours, image and alignment of an element.</summary>
    public class Appearance
    {
        public Appearance() { Reset(); }

        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Alpha BackColorAlpha { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderColor2 { get; set; }
        public Color ForeColor { get; set; }
        private object _image;

        public object Image
        {
            get { return _image; }
            set { _image = value; ImageChanged?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>Raised when <see cref="Image"/> is set, for controls that show the image later.</summary>
        internal event EventHandler ImageChanged;
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public ImageBackgroundStyle ImageBackgroundStyle { get; set; }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public FontData FontData { get; private set; }

        public string TextHAlignAsString
        {
            get { return TextHAlign.ToString(); }
            set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
        }

        public string TextVAlignAsString
        {
            get { return TextVAlign.ToString(); }
            set { TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value, true); }
        }

        /// <summary>Sets every property back to its default.</summary>
        public void Reset()
        {
            BackColor = BackColor2 = BorderColor = BorderColor2 = ForeColor = Color.Empty;
            BackColorAlpha = Alpha.Default;
            BackGradientStyle = GradientStyle.Default;
            BackGradientAlignment = GradientAlignment.Default;
            _image = null;
            ImageHAlign = HAlign.Default;
            ImageVAlign = VAlign.Default;
            ImageBackgroundStyle = ImageBackgroundStyle.Default;
            TextHAlign = HAlign.Default;
            TextVAlign = VAlign.Default;
            TextTrimming = TextTrimming.Default;
            FontData = new FontData();
        }

        /// <summary>The image as a drawable image (an Image, or an Icon).</summary>
        internal Image GetImage()
        {
            // An image index or key gives null here, whereas the suite looks such a value up in
            // the control's image list.
            if (Image is Image image) return image;
            if (Image is Icon icon) return icon.ToBitmap();
            return null;
        }

        internal static ContentAlignment ToContentAlignment(HAlign h, VAlign v, ContentAlignment fallback)
        {
            if (h == HAlign.Default && v == VAlign.Default) return fallback;
            int col = h == HAlign.Center ? 1 : h == HAlign.Right ? 2 : h == HAlign.Left ? 0 : ColumnOf(fallback);
            int row = v == VAlign.Middle ? 1 : v == VAlign.Bottom ? 2 : v == VAlign.Top ? 0 : RowOf(fallback);
            return (ContentAlignment)(1 << (row * 4 + col));
        }

        private static int ColumnOf(ContentAlignment a)
        {
            int bit = (int)Math.Log((int)a, 2);
            return bit % 4;
        }

        private static int RowOf(ContentAlignment a)
        {
            int bit = (int)Math.Log((int)a, 2);
            return bit / 4;
        }

        /// <summary>Applies colours and font to a WinForms control.</summary>
        internal void ApplyTo(Control control)
        {
            if (control == null) return;
            // BackColor2, the gradient and border settings, and alpha values other than
            // Transparent are stored but never drawn here, unlike the suite, which paints them.
            if (BackColorAlpha == Alpha.Transparent) control.BackColor = Color.Transparent;
            else if (!BackColor.IsEmpty) control.BackColor = BackColor;
            if (!ForeColor.IsEmpty) control.ForeColor = ForeColor;
            if (FontData.IsBold) control.Font = new Font(control.Font, FontStyle.Bold);
        }

        /// <summary>Applies colours, font and alignment to a grid cell style.</summary>
        internal void ApplyTo(DataGridViewCellStyle style, Font baseFont)
        {
            if (style == null) return;
            if (!BackColor.IsEmpty) style.BackColor = BackColor;
            if (!ForeColor.IsEmpty) style.ForeColor = ForeColor;
            if (FontData.IsBold && baseFont != null) style.Font = new Font(baseFont, FontStyle.Bold);
            if (TextHAlign != HAlign.Default || TextVAlign != VAlign.Default)
            {
                style.Alignment = (DataGridViewContentAlignment)ToContentAlignment(TextHAlign, TextVAlign, ContentAlignment.MiddleLeft);
            }
        }
    }
}
