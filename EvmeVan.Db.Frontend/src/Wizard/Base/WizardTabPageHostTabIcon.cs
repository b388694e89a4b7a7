using System.Diagnostics.CodeAnalysis;


using log4net;


namespace EvmeVan.Db.Frontend.UI.Wizard.Base
{
    /// <summary>
    /// Represent a Wizard Tab Page with changeable Icon. 
    /// If data on the Tab Page changed, the Icon shows this change.
    /// </summary>
    public class WizardTabPageHostTabIcon : WizardTabPageHost
    {
        static WizardTabPageHostTabIcon()
        {
            Logger = LogManager.GetLogger(typeof (WizardTabPageHostTabIcon));
        }

        /// <summary>
        /// Create an new instance of <see cref="WizardTabPageHostTabIcon"/>.
        /// Sets the static icon to the Tab Header.
        /// </summary>
        public WizardTabPageHostTabIcon()
        {
            Appearance.Image = Properties.Resources.WizardPropertyDefault16;
        }

        /// <summary>
        /// Gets the Logger.
        /// </summary>
        private static ILog Logger { get; set; }

        /// <summary>
        /// Proof if the content of the Tab Page has changed. If yes, change the Tab Header icon.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The parameter with the data.</param>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]
        protected override void OnTabPageContentTabPageDataChanged(object sender, TabPageDataChangedEventArgs e)
        {
            base.OnTabPageContentTabPageDataChanged(sender, e);
            UpdateTabIcon();
        }

        /// <summary>
        /// Sets the icon for the Tab Header.
        /// </summary>
        private void UpdateTabIcon()
        {
            if (IsDirty)
            {
                Appearance.Image = Properties.Resources.WizardPropertyChanged16;
            }
            else
            {
                Appearance.Image = Properties.Resources.WizardPropertyDefault16;
            }
        }
    }
}
