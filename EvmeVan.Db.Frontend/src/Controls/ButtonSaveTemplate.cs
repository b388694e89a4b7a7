/*
 * Button preset with the save-template caption, the control name and the save-query-template
 * image, all taken from the resources when it is constructed.
 */
using Infragistics.Win.Misc;
using System.Windows.Forms;
using EvmeVan.Db.Frontend.Properties;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    public class ButtonSaveTemplate : UltraButton
    {
        public ButtonSaveTemplate()
            : base()
        {
            this.InitControl();
        }

        private void InitControl()
        {
            this.Text = Resources.ButtonSaveTemplate;
            this.Name = "_buttonSaveTemplate";
            this.Appearance.Image = Properties.Resources.SaveQueryTemplate16;
        }
    }
}
