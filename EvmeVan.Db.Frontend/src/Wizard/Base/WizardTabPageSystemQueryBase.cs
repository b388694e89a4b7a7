/*
 * Base tab page for system event query wizards that holds a SystemEventQueryWizardData and renders
 * it into the controls through LoadDataToControls. The data is replaced by the constructor or by
 * FillData. The default instance from the field initializer keeps SystemEventQueryDefinitionData
 * non-null until Dispose clears it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvmeVan.Db.DataQueryModel;

namespace EvmeVan.Db.Frontend.UI.Wizard.Base {
    /// <summary>
    /// Base-Page for system queries.
    /// </summary>
    [ToolboxItem(false)]
    public class WizardTabPageSystemQueryBase : WizardTabPageBase, IResetablePage {
        #region Constructors
        public WizardTabPageSystemQueryBase() {
            InitializeComponent();
        }

        public WizardTabPageSystemQueryBase(SystemEventQueryWizardData systemEventQueryDefinitionData)
            : this() {
            _systemEventQueryDefinitionData = systemEventQueryDefinitionData;
        }
        #endregion Constructors

        #region Class Variables
        private IContainer components;

        private SystemEventQueryWizardData _systemEventQueryDefinitionData = new SystemEventQueryWizardData();
        #endregion Class Variables

        #region Methods
        public virtual void FillData(SystemEventQueryWizardData systemEventQueryWizardData) {
            _systemEventQueryDefinitionData = systemEventQueryWizardData;
            LoadDataToControls();
        }

        public virtual void ResetToStandard() {
            // Overwrites the contents of the controls with the data currently held.
            LoadDataToControls();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (_systemEventQueryDefinitionData != null) {
                _systemEventQueryDefinitionData = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            SuspendLayout();
            // 
            // WizardTabPageSystemQueryBase
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Margin = new Padding(1);
            Name = "WizardTabPageSystemQueryBase";
            Size = new Size(300, 250);
            ResumeLayout(false);
        }
        #endregion Methods

        #region Properties
        public WizardPageContentSystemBase HostingPage { get; set; }

        public SystemEventQueryWizardData SystemEventQueryDefinitionData {
            get {
                return this._systemEventQueryDefinitionData;
            }
        }

        /// <summary>
        /// Gets the query definition currently edited.
        /// </summary>
        protected SystemEventQueryDefinition QueryDefinition {
            get {
                // Goes from the data to the current template to the definition on each read, so a
                // null at any step throws here.
                return SystemEventQueryDefinitionData.SystemEventQueryTemplateCurrent.SystemEventQueryDefinition;
            }
        }
        #endregion Properties
    }
}
