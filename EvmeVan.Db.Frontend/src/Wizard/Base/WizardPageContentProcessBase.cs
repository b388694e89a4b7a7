using System.Windows.Forms;
using Infragistics.Win.Misc;
using log4net;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using System.ComponentModel;

namespace EvmeVan.Db.Frontend.UI.Wizard.Base
{
    [ToolboxItem(false)]
    public class WizardPageContentProcessBase : WizardPageBase
    {
        #region Fields

        private static log4net.ILog Logger { get; set; }

        static WizardPageContentProcessBase()
        {
            Logger = LogManager.GetLogger(typeof(WizardPageContentProcessBase));
        }

        private ProcessResultQueryWizardData _processResultQueryDefinitionData = new ProcessResultQueryWizardData();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        #endregion

        #region Constructor and Init Method

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardPageContentProcessBase"/> class.
        /// </summary>
        public WizardPageContentProcessBase()
        {
            InitControl();
        }

        private void InitControl()
        {
            Text = Resources.StrSearchResult;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the data.
        /// </summary>
        /// <param name="wizardData">The ProcessResultQueryWizardData.</param>
        public virtual void FillData(ProcessResultQueryWizardData wizardData)
        {
            Logger.Debug("Set new ProcessResultQueryWizardData");

            _processResultQueryDefinitionData = wizardData;
        }

        /// <summary>
        /// Determines whether this instance is need subordinate query.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is need subordinate query; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsNeedSubordinateQuery()
        {
            return false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Local database connection
        /// </summary>
        public DatabaseConnection LocalDatabaseConnection { get; set; }

        /// <summary>
        /// Gets the wizard data.
        /// </summary>
        /// <value>The wizard data.</value>
        public ProcessResultQueryWizardData WizardData
        {
            get
            {
                return _processResultQueryDefinitionData;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Name = "WizardPageContentProcessBase";
            ResumeLayout(false);
        }

        #endregion
    }
}
