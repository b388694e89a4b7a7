/*
 * Next button preset with its resource caption, control name and forward-arrow image, all set in
 * the constructor.
 */
using Infragistics.Win.Misc;
using System.Windows.Forms;
using EvmeVan.Db.Frontend.Properties;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    public class ButtonForward : UltraButton
    {
        public ButtonForward()
            : base()
        {
            this.InitControl();
        }

        private void InitControl()
        {
            this.Text = Resources.ButtonNext;
            this.Name = "_buttonNext";
            this.Appearance.Image = Properties.Resources.NavigateFwd16;
        }
    }
}
