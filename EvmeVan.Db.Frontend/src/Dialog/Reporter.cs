using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvmeVan.Db.Frontend.UI.Dialog
{
    /// <summary>
    /// Shows the HTML report of a process result query.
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

            var browser = new WebBrowser { Dock = DockStyle.Fill };
            Controls.Add(browser);
            browser.Navigate(htmlPath);
        }
    }
}
