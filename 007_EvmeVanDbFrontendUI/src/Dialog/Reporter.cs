using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace EvmeVan.Db.Frontend.UI.Dialog
{
    /// <summary>
    /// Shows the HTML report of a process result query; the link opens it in the system's browser.
    /// </summary>
    [ToolboxItem(false)]
    public class Reporter : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Reporter"/> class.
        /// </summary>
        /// <param name="htmlPath">The HTML file of the report.</param>
        public Reporter(string htmlPath)
        {
            Text = Resources.StrProcessResults + " - " + htmlPath;
            Icon = Properties.Resources.Logo161;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(900, 650);

            var linkOpen = new LinkLabel { Dock = DockStyle.Top, Height = 24, Text = Resources.StrOpenInBrowser, TextAlign = ContentAlignment.MiddleLeft };
            linkOpen.LinkClicked += (sender, e) => Process.Start(htmlPath);
            var browser = new WebBrowser { Dock = DockStyle.Fill };
            Controls.Add(browser);
            Controls.Add(linkOpen);
            browser.Navigate(htmlPath);
        }
    }
}
