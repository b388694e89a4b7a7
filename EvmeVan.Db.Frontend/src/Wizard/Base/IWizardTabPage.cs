/*
 * Contract for a tab inside a wizard page: its user control, title, help key and settable host,
 * plus a data-changed event.
 */
using System;
using EvmeVan.Db.Frontend.Help;

namespace EvmeVan.Db.Frontend.UI.Wizard.Base
{
    public interface IWizardTabPage
    {
        event EventHandler<TabPageDataChangedEventArgs> TabPageDataChanged;

        OnlineHelpKey GetHelpId ();

        WizardTabPageHost TabPageHost { set; get; }

        string TitleText { get; }

        System.Windows.Forms.UserControl UserControl { get; }
    }
}
