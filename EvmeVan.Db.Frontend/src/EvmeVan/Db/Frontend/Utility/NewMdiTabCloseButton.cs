using Infragistics.Win;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabs;

namespace EvmeVan.Db.Frontend.Utility
{
    /// <summary>
    /// This is a customized TabCloseButton, which overwrite the ontainer of the UltraWinTAbbedMdi. 
    /// Sometimes clicking a TabCloseButton crashes the application. 
    /// This bug appears only when a Control or child-control contains the input focus and the specified Form (MdiChild) is actually active.
    /// This class is a walkaround and should be used if you click the TabCloseButton on <see cref="UltraMdiTabControl"/>.
    /// </summary>
    /// <remarks>
    /// More information see https://community.infragistics.com/forums/t/90154.aspx
    /// </remarks>
    internal class NewMdiTabCloseButton : TabCloseButtonUIElement
    {
        /// <summary>
        /// Create an new instance of <see cref="NewMdiTabCloseButton"/>.
        /// </summary>
        /// <param name="parent">Parent element location</param>
        public NewMdiTabCloseButton(UIElement parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Triggered if the Button were clicked.
        /// </summary>
        protected override void OnClick()
        {
            var mdiTab = (MdiTab)GetContext(typeof(MdiTab));

            if (mdiTab.IsFormActive)
            {
                if ((mdiTab.Form.ActiveControl != null) && mdiTab.Form.ActiveControl.ContainsFocus)
                {
                    mdiTab.Form.ActiveControl.SelectNextControl(mdiTab.Form.ActiveControl, forward: false, tabStopOnly: true, nested: true, wrap: true);
                }

                base.OnClick();
            }
            else
            {
                mdiTab.Close();
            }
        }
    }
}
