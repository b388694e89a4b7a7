/*
 * Base tab page for process result query wizards that holds a ProcessResultQueryWizardData and
 * pushes it into the controls through LoadDataToControls. Data arrives through the constructor or
 * through FillData. Only FillData and ResetToStandard trigger a reload, so after the data-taking
 * constructor the controls are not refreshed until one of them is called. Dispose drops the data
 * reference, after which QueryDefinitionData returns null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.QueryTemplateModel;

namespace EvmeVan.Db.Frontend.UI.Wizard.Base {
    /// <summary>
    /// Base-Page for process result queries.
    /// </summary>
    [ToolboxItem(false)]
    public class WizardTabPageProcessQueryBase : WizardTabPageBase, IResetablePage {
        #region Constructors
        public WizardTabPageProcessQueryBase() {
            InitializeComponent();
        }

        public WizardTabPageProcessQueryBase(ProcessResultQueryWizardData processResultQueryDefinitionData)
            : this() {
            _processResultQueryDefinitionData = processResultQueryDefinitionData;
        }

        #endregion Constructors

        #region Class Variables
        private IContainer components;

        private ProcessResultQueryWizardData _processResultQueryDefinitionData = new ProcessResultQueryWizardData();
        #endregion Class Variables

        #region Methods

        public virtual void FillData(ProcessResultQueryWizardData queryDefinitionData) {
            // The reference is stored before LoadDataToControls runs, so the reload reads the new
            // data.
            _processResultQueryDefinitionData = queryDefinitionData;
            LoadDataToControls();
        }

        public virtual void OnForceSubordinateSearchEventHandler(object sender, ForceSubordinateSearchEventArgs e) {
        }

        public virtual void SetGridConfiguration(ProcessResultQueryResultConfiguration queryResultConfiguration) {
        }

        public virtual void ResetToStandard() {
            // Reloads the controls from the data currently held, overwriting whatever the user
            // entered in them.
            LoadDataToControls();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (_processResultQueryDefinitionData != null) {
                _processResultQueryDefinitionData = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            SuspendLayout();
            // 
            // WizardTabPageProcessQueryBase
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Margin = new Padding(1);
            Name = "WizardTabPageProcessQueryBase";
            Size = new Size(300, 250);
            ResumeLayout(false);
        }
        
        #endregion Methods

        #region Properties
        public WizardPageContentProcessBase HostingPage { get; set; }

        public DatabaseConnection LocalDatabaseConnection { get; set; }

        public ProcessResultQueryWizardData QueryDefinitionData {
            get {
                return _processResultQueryDefinitionData;
            }
        }

        /// <summary>
        /// Gets the query definition currently edited.
        /// </summary>
        protected ProcessResultQueryDefinition QueryDefinition {
            // Resolved on each access rather than cached, so it follows the data object last
            // installed by the constructor or by FillData.
            get {
                return QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultQueryDefinition;
            }
        }
        #endregion Properties
    }
}
