/*
 * Contract for a wizard page. It exposes its content control and title, visible and enabled flags,
 * and whether Next is allowed. It also lists the toolbar icons, wizard buttons and help key it
 * needs, and offers reset, an action and a data-changed event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.ToolBar;

namespace EvmeVan.Db.Frontend.UI.Wizard.Base
{
    public interface IWizardPage
    {
        event EventHandler<WizardPageDataChangedEventArgs> WizardPageDataChanged;

        bool CanNext ();
      
        UserControl ContentUserControl { get; }

        void DoAction();
        
        bool EnabledPage { get; set; }

        OnlineHelpKey GetHelpId ();

        IList<ToolBarKey> GetToolBarIconKeys ();

        IList<WizardButtonKey> GetWizardButtons ();

        void ResetToStandard ();

        string TitleText { get; }

        bool VisiblePage { get; set; }
    }
}
