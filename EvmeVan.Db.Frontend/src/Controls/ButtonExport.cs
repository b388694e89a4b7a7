/*
 * Export button preset with its resource caption and control name; it uses the same forward-arrow
 * image as the next button.
 */
using Infragistics.Win.Misc;
using System.Windows.Forms;
using EvmeVan.Db.Frontend.Properties;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    public class ButtonExport : UltraButton
    {
        public ButtonExport()
            : base()
        {
            this.InitControl();
        }

        private void InitControl()
        {
            this.Text = Resources.ButtonExport;
            this.Name = "_buttonExport";
            this.Appearance.Image = Properties.Resources.NavigateFwd16;
        }
    }
}
