/*
 * A search button that shows the localized search caption, with a small forward-navigation image
 * placed to the right of the text.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using EvmeVan.Db.Frontend.Properties;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    public class ButtonSearch : UltraButton
    {
        public ButtonSearch()
        {
            InitControl(); 
        }

        private void InitControl()
        {
            Text = Resources.ButtonSearch;
            Name = "_buttonSearch";
            Appearance.Image = Properties.Resources.NavigateFwd16;
            Appearance.ImageHAlign = HAlign.Right; 
        }
    }
}
