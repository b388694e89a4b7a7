/*
 * Defines a progress event argument that carries a percentage, and a base page that holds the
 * system event query data for a wizard. The page starts with an empty data object, so WizardData
 * is not null unless FillData is given null. FillData only swaps the reference and logs it,
 * without reloading any controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace EvmeVan.Db.Frontend.UI.Wizard.Base {
    public class QueryProgressEventArgs : EventArgs {
        /// <summary>
        /// The percentage is stored as given, and no range such as 0 to 100 is enforced here.
        /// </summary>
        public QueryProgressEventArgs(int percent) {
            Percent = percent;
        }

        public int Percent { get; private set; }
    }

    /// <summary>
    /// Base control for search or export wizard containing a container control for wizard pages.
    /// Base-Page for system query wizard.
    /// </summary>
    [ToolboxItem(false)]
    public class WizardPageContentSystemBase : WizardPageBase {
        #region Constructors

        public WizardPageContentSystemBase() {
            InitControl();
        }

        /// <summary>
        /// The static constructor sets Logger before any instance exists, so FillData can log from
        /// its first call.
        /// </summary>
        static WizardPageContentSystemBase() {
            Logger = LogManager.GetLogger(typeof(WizardPageContentSystemBase));
        }

        #endregion

        #region Class Variables

        private IContainer components;

        private SystemEventQueryWizardData _systemEventQueryDefinitionData = new SystemEventQueryWizardData();

        #endregion

        #region Methods

        public virtual void FillData(SystemEventQueryWizardData systemEventQueryDefinitionData) {
            Logger.Debug("Set new SystemEventQueryWizardData");
            _systemEventQueryDefinitionData = systemEventQueryDefinitionData;
        }

        private void InitControl() {
            // Sets the page's title from resources.
            Text = Resources.StrSearchResult;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
            SuspendLayout();
            // 
            // WizardPageContentSystemBase
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Name = "WizardPageContentSystemBase";
            ResumeLayout(false);
        }
        #endregion

        #region Properties

        public SystemEventQueryWizardData WizardData {
            get { return _systemEventQueryDefinitionData; }
        }

        private static ILog Logger {
            get;
            set;
        }
        #endregion
    }
}
