/*
 * UltraButton preset with the back caption, the control name and the back-arrow image from the
 * resources, so a form needs no further setup for it.
 */
using Infragistics.Win.Misc;
using System.Windows.Forms;
using EvmeVan.Db.Frontend.Properties;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    public class ButtonBack : UltraButton
    {
        public ButtonBack()
            : base()
        {
            this.InitControl();
            
        }

        private void InitControl()
        {
            this.Text = Resources.ButtonBack;
            this.Name = "_buttonBack";
            this.Appearance.Image = Properties.Resources.NavigateBack16;
        }
    }
}
