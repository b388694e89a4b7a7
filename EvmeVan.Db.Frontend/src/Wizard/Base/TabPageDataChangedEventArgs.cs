/*
 * Two event argument classes report whether data changed. One names the wizard page and the other
 * the hosting tab page. Both are read-only after construction and take null without checks.
 */
using System;

namespace EvmeVan.Db.Frontend.UI.Wizard.Base {
    public class WizardPageDataChangedEventArgs : EventArgs {
        public WizardPageDataChangedEventArgs(IWizardPage wizardPage, bool hasDataChanged) {
            WizardPage = wizardPage;
            HasDataChanged = hasDataChanged;
        }

        public bool HasDataChanged { get; private set; }

        public IWizardPage WizardPage { get; private set; }
    }

    public class TabPageDataChangedEventArgs : EventArgs {
        public TabPageDataChangedEventArgs(WizardTabPageHost tabPage, bool hasDataChanged) {
            TabPage = tabPage;
            HasDataChanged = hasDataChanged;
        }

        public bool HasDataChanged { get; private set; }

        public WizardTabPageHost TabPage { get; private set; }
    }
}
