using log4net;

namespace EvmeVan.Db.Frontend.UI.Wizard.Base
{
    /// <summary>
    /// Represent a Wizard Tab Page without changeable Icon.
    /// </summary>
    public class WizardTabPageHostNoTabIcon : WizardTabPageHost
    {
        static WizardTabPageHostNoTabIcon()
        {
            Logger = LogManager.GetLogger(typeof(WizardTabPageHostNoTabIcon));
        }

        /// <summary>
        /// Gets the Logger.
        /// </summary>
        private static ILog Logger { get; set; }
    }
}
