// Stand-in for the simple controls of the suite's Misc, progress bar and formatted link label assemblies
// (UltraButton, UltraLabel, UltraPanel, UltraGroupBox, UltraProgressBar, UltraFormattedLinkLabel),
// each one the matching System.Windows.Forms control with the suite's property names.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>A push button over <see cref="Button"/>.</summary>
    public class UltraButton : Button, ISupportInitialize
    {
        private Appearance _appearance = new Appearance();

        public Appearance Appearance
        {
            get { return _appearance; }
            set { _appearance = value ?? new Appearance(); ApplyAppearance(); }
        }

        public UIElementButtonStyle ButtonStyle
        {
            get { return FlatStyle == FlatStyle.Standard ? UIElementButtonStyle.Button3D : UIElementButtonStyle.Default; }
            set { FlatStyle = value == UIElementButtonStyle.Button3D ? FlatStyle.Standard : FlatStyle.System; }
        }

        public void BeginInit() { }

        public void EndInit() => ApplyAppearance();

        /// <summary>Mono's data binding writes a bound property back into the data source on every Validating, where .NET
        /// writes back only what the user changed; a button's bound properties (Enabled) are never changed by the user.</summary>
        protected override void OnValidating(CancelEventArgs e)
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ApplyAppearance();
        }

        private void ApplyAppearance()
        {
            _appearance.ApplyTo(this);
            Image = _appearance.GetImage();
            if (Image != null)
            {
                ImageAlign = Appearance.ToContentAlignment(_appearance.ImageHAlign, _appearance.ImageVAlign, ContentAlignment.MiddleLeft);
                TextImageRelation = TextImageRelation.ImageBeforeText;
            }
            TextAlign = Appearance.ToContentAlignment(_appearance.TextHAlign, _appearance.TextVAlign, ContentAlignment.MiddleCenter);
        }
    }

    /// <summary>A text label over <see cref="Label"/>.</summary>
    public class UltraLabel : Label, ISupportInitialize
    {
        private Appearance _appearance = new Appearance();

        public Appearance Appearance
        {
            get { return _appearance; }
            set { _appearance = value ?? new Appearance(); ApplyAppearance(); }
        }

        /// <summary>The size the appearance's image is drawn in; empty keeps the image's own size.</summary>
        public Size ImageSize { get; set; }

        public void BeginInit() { }

        public void EndInit() => ApplyAppearance();

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ApplyAppearance();
        }

        private void ApplyAppearance()
        {
            _appearance.ApplyTo(this);
            var image = _appearance.GetImage();
            if (image != null && _appearance.ImageBackgroundStyle == ImageBackgroundStyle.Stretched)
            {
                BackgroundImage = image;
                BackgroundImageLayout = ImageLayout.Stretch;
                Image = null;
            }
            else if (image != null && !ImageSize.IsEmpty && image.Size != ImageSize)
            {
                Image = new Bitmap(image, ImageSize);
            }
            else
            {
                Image = image;
            }
            ImageAlign = Appearance.ToContentAlignment(_appearance.ImageHAlign, _appearance.ImageVAlign, ContentAlignment.MiddleCenter);
            TextAlign = Appearance.ToContentAlignment(_appearance.TextHAlign, _appearance.TextVAlign, ContentAlignment.TopLeft);
            AutoEllipsis = _appearance.TextTrimming == TextTrimming.EllipsisCharacter || _appearance.TextTrimming == TextTrimming.EllipsisWord;
        }
    }

    /// <summary>The area of an <see cref="UltraPanel"/> that holds its child controls.</summary>
    public class UltraPanelClientArea : Panel
    {
    }

    /// <summary>A panel over <see cref="Panel"/>; its children go into <see cref="ClientArea"/>.</summary>
    public class UltraPanel : Panel, ISupportInitialize
    {
        private UIElementBorderStyle _borderStyle;

        public UltraPanel()
        {
            ClientArea = new UltraPanelClientArea { Dock = DockStyle.Fill };
            Controls.Add(ClientArea);
        }

        public UltraPanelClientArea ClientArea { get; }

        public new UIElementBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == UIElementBorderStyle.Solid || value == UIElementBorderStyle.Dotted
                    ? System.Windows.Forms.BorderStyle.FixedSingle
                    : System.Windows.Forms.BorderStyle.None;
            }
        }

        public override bool AutoScroll
        {
            get { return ClientArea.AutoScroll; }
            set { ClientArea.AutoScroll = value; }
        }

        /// <summary>
        /// The client area takes the panel's size at once, also while the layout is suspended: children anchored in it by
        /// designer code measure their distances against that size. (A panel that sizes itself to its content follows it.)
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (!AutoSize) ClientArea.Size = ClientSize;
            base.OnSizeChanged(e);
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A captioned frame over <see cref="GroupBox"/>.</summary>
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Default, Continuous, Segmented }

    /// <summary>A progress bar over <see cref="System.Windows.Forms.ProgressBar"/>.</summary>
    public class UltraProgressBar : System.Windows.Forms.ProgressBar, ISupportInitialize
    {
        public new ProgressBarStyle Style
        {
            get { return base.Style == System.Windows.Forms.ProgressBarStyle.Continuous ? ProgressBarStyle.Continuous : ProgressBarStyle.Segmented; }
            set { base.Style = value == ProgressBarStyle.Continuous ? System.Windows.Forms.ProgressBarStyle.Continuous : System.Windows.Forms.ProgressBarStyle.Blocks; }
        }

        /// <summary>Whether the percentage is written on the bar.</summary>
        public bool TextVisible { get; set; } = true;

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>A label over <see cref="Label"/> whose <see cref="Value"/> is formatted text:
    /// line breaks (&lt;br/&gt;) are kept, the other markup tags are dropped.</summary>
    public class UltraFormattedLinkLabel : Label, ISupportInitialize
    {
        private object _value;

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                string text = value == null ? string.Empty : value.ToString();
                text = System.Text.RegularExpressions.Regex.Replace(text, "<br\\s*/?>", Environment.NewLine, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                text = System.Text.RegularExpressions.Regex.Replace(text, "<[^>]+>", string.Empty);
                Text = System.Net.WebUtility.HtmlDecode(text);
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
