// Stand-in for the suite's tooltip manager (Infragistics.Win.UltraWinToolTip) over System.Windows.Forms.ToolTip.
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    /// <summary>The text and title of a control's tooltip.</summary>
    public class UltraToolTipInfo : IDisposable
    {
        private string _text;

        public UltraToolTipInfo() { }

        public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, object toolTipTitle, DefaultableBoolean enabled)
        {
            _text = toolTipText;
            ToolTipImage = toolTipImage;
            ToolTipTitle = toolTipTitle as string;
            Enabled = enabled;
        }

        public string ToolTipText
        {
            get { return _text; }
            set { _text = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>Formatted (markup) text; shown as plain text with line breaks.</summary>
        public string ToolTipTextFormatted
        {
            get { return _text; }
            set
            {
                // Markup is flattened here: <br> becomes a line break, every other tag is dropped
                // and entities are decoded, where Infragistics renders the formatting.
                string text = Regex.Replace(value ?? string.Empty, "<br\\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase);
                ToolTipText = System.Net.WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", string.Empty));
            }
        }

        public ToolTipImage ToolTipImage { get; set; }

        public string ToolTipTitle { get; set; }

        public DefaultableBoolean Enabled { get; set; }

        internal event EventHandler Changed;

        public void Dispose()
        {
            Changed = null;
        }
    }

    /// <summary>Shows tooltips for controls.</summary>
    public class UltraToolTipManager : Component
    {
        private readonly ToolTip _toolTip = new ToolTip();

        public UltraToolTipManager() { }

        public UltraToolTipManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>The form or control the tooltips belong to.</summary>
        public Control ContainingControl { get; set; }

        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            if (control == null) return;
            if (info == null)
            {
                _toolTip.SetToolTip(control, null);
                return;
            }
            Apply(control, info);
            info.Changed += (sender, e) => Apply(control, info);
        }

        private void Apply(Control control, UltraToolTipInfo info)
        {
            // One shared ToolTip holds the title, so the last info applied titles every control,
            // and the image is never shown, unlike the suite, which keeps both per control.
            _toolTip.ToolTipTitle = info.ToolTipTitle ?? string.Empty;
            _toolTip.SetToolTip(control, info.Enabled == DefaultableBoolean.False ? null : info.ToolTipText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
