/*
 * Builds a wizard page that hosts four TabPageProcessPieceIdIdent pages, numbered 1 to 4, as tabs
 * of one WizardTabControl, and treats them as one composite page. The constructor first lays out
 * the designer controls. It then creates the child pages, gives each the current
 * QueryDefinitionData and routes their TabPageDataChanged events to OnControlContentChanged.
 * FillData, ResetToStandard and HasDataChanged walk the tabs, find hosted
 * WizardTabPageProcessQueryBase content and apply the same call to each child. The child pages are
 * added to the components container, so Dispose(true) disposes them too.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;

#endregion

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    [ToolboxItem(false)]
    public class TabPageProcessPieceId : WizardTabPageProcessQueryBase
    {
        #region construction

        /// <summary>
        /// Logger type specific static initialization
        /// </summary>
        static TabPageProcessPieceId()
        {
            // The logger is static, so all instances share it; the static constructor sets it once
            // for this type before any instance constructor runs.
            Logger = log4net.LogManager.GetLogger(typeof(TabPageProcessPieceId));
        }

        /// <summary>
        /// Initializes a new instance of the TabPageProcessPieceId class.
        /// </summary>
        public TabPageProcessPieceId()
        {
            // InitializeComponent must run first, because it creates _wizardTabControl and the
            // components container that InitControls and InitTabPages use.
            InitializeComponent();
            InitControls();
        }
        #endregion

        #region public methods

        public override void FillData(
            ProcessResultQueryWizardData queryDefinitionData)
        {
            // The base call runs before the loop. Each child then receives this page's
            // QueryDefinitionData property, not the argument itself.
            base.FillData(queryDefinitionData);

            foreach (UltraTab ultraTab in _wizardTabControl.Tabs)
            {
                // Only tabs that are WizardTabPageHost instances with
                // WizardTabPageProcessQueryBase content take part; any other tab is skipped
                // without notice.
                WizardTabPageHost wizardTabPageHost = ultraTab as WizardTabPageHost;
                if (wizardTabPageHost != null)
                {
                    WizardTabPageProcessQueryBase wizardTabPage = wizardTabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if (wizardTabPage != null)
                    {
                        wizardTabPage.FillData(QueryDefinitionData);
                    }
                }
            }
        }

        #region overridden
        /// <summary>
        /// Determines whether this instance has data changed.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance has data changed; otherwise, <c>false</c>.
        /// </returns>
        public override bool HasDataChanged()
        {
            // Reads each child's IsDirty flag instead of calling the child's HasDataChanged. The
            // first dirty child ends the loop, so later children are not inspected.
            foreach (UltraTab ultraTab in _wizardTabControl.Tabs)
            {
                WizardTabPageHost wizardTabPageHost = ultraTab as WizardTabPageHost;
                if (wizardTabPageHost != null)
                {
                    WizardTabPageProcessQueryBase wizardTabPage = wizardTabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if (wizardTabPage != null && wizardTabPage.IsDirty)
                    {
                        // Before returning true, the page copies the child's dirty state into its
                        // own IsDirty and calls OnTabDataChanged with its own TabPageHost. The
                        // change is therefore reported for this page as a whole, not for the
                        // single child.
                        var eventArgs = new TabPageDataChangedEventArgs(TabPageHost, wizardTabPage.IsDirty);

                        IsDirty = wizardTabPage.IsDirty;

                        OnTabDataChanged(eventArgs);

                        return true;
                    }
                }
            }

            // Reached when no child is dirty, including when no tab hosts a page. IsDirty of this
            // page is left unchanged on this path.
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("No changes between original and Frontend data found.");
            }

            return false;
        }

        public override void ResetToStandard()
        {
            // Resets this page's own state first, then every hosted child in tab order.
            base.ResetToStandard();

            foreach (UltraTab ultraTab in _wizardTabControl.Tabs)
            {
                WizardTabPageHost wizardTabPageHost = ultraTab as WizardTabPageHost;
                if (wizardTabPageHost != null)
                {
                    WizardTabPageProcessQueryBase wizardTabPage = wizardTabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if (wizardTabPage != null)
                    {
                        wizardTabPage.ResetToStandard();
                    }
                }
            }
        }
        #endregion

        #endregion

        #region private properties
        /// <summary>
        /// Gets or sets the Logger instance.
        /// </summary>
        /// <value>The Logger instance.</value>
        private static log4net.ILog Logger { get; set; }
        #endregion

        #region private methods

        /// <summary>
        /// Initializes the controls.
        /// </summary>
        private void InitControls()
        {
            HelpKey = OnlineHelpKey.TabPageProcessResultQueryDefinitionPieceId;
                
            Text = Resources.StrTabTitleWorkPiece;

            Dock = DockStyle.Fill;
            AutoScroll = true;

            _wizardTabControl.Dock = DockStyle.Fill;

            InitTabPages();
        }

        private void InitTabPages()
        {
            try
            {
                // i numbers the child pages 1 to 4. Each TabPageProcessPieceIdIdent uses that
                // number to pick its SearchCriteriaIdentN slot and to build its tab title.
                int i = 1;
                WizardTabPageProcessQueryBase tabPage = new TabPageProcessPieceIdIdent(i);
                // Each child is filled with whatever QueryDefinitionData holds during
                // construction; a later FillData call refreshes every child with newer data.
                tabPage.FillData(QueryDefinitionData);
                // Adding the page to components ties its lifetime to this page, so Dispose(true)
                // disposes it.
                components.Add(tabPage);

                // Changes on a child page reach this page through OnControlContentChanged.
                tabPage.TabPageDataChanged += OnControlContentChanged;

                _wizardTabControl.AddUserControlAsTabPage(tabPage);
                i++;

                tabPage = new TabPageProcessPieceIdIdent(i);
                tabPage.FillData(QueryDefinitionData);
                tabPage.TabPageDataChanged += OnControlContentChanged;

                _wizardTabControl.AddUserControlAsTabPage(tabPage);
                components.Add(tabPage);
                i++;

                tabPage = new TabPageProcessPieceIdIdent(i);
                tabPage.FillData(QueryDefinitionData);
                tabPage.TabPageDataChanged += OnControlContentChanged;

                _wizardTabControl.AddUserControlAsTabPage(tabPage);
                components.Add(tabPage);
                i++;

                tabPage = new TabPageProcessPieceIdIdent(i);
                tabPage.FillData(QueryDefinitionData);
                tabPage.TabPageDataChanged += OnControlContentChanged;

                _wizardTabControl.AddUserControlAsTabPage(tabPage);
                components.Add(tabPage);
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed. The page then stays in use with only the
                // tabs added before the failure.
                Logger.Error(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container disposes the child pages added in InitTabPages along with
            // the designer components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._wizardTabControl = new EvmeVan.Db.Frontend.UI.Controls.WizardTabControl(this.components);
            this._ultraTabSharedControlsPage = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            ((System.ComponentModel.ISupportInitialize)(this._wizardTabControl)).BeginInit();
            this._wizardTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // _wizardTabControl
            // 
            this._wizardTabControl.AllowTabClosing = false;
            this._wizardTabControl.Controls.Add(this._ultraTabSharedControlsPage);
            this._wizardTabControl.InterRowSpacing = new Infragistics.Win.DefaultableInteger(5);
            this._wizardTabControl.InterTabSpacing = new Infragistics.Win.DefaultableInteger(3);
            this._wizardTabControl.Location = new System.Drawing.Point(3, 3);
            this._wizardTabControl.MultiRowSelectionStyle = Infragistics.Win.UltraWinTabs.MultiRowSelectionStyle.SelectionApplicableForFullTabArea;
            this._wizardTabControl.Name = "_wizardTabControl";
            this._wizardTabControl.SharedControlsPage = this._ultraTabSharedControlsPage;
            this._wizardTabControl.Size = new System.Drawing.Size(346, 294);
            this._wizardTabControl.TabIndex = 0;
            this._wizardTabControl.TabPageMargins.Bottom = 2;
            this._wizardTabControl.TabPageMargins.Left = 2;
            this._wizardTabControl.TabPageMargins.Right = 2;
            this._wizardTabControl.TabPageMargins.Top = 2;
            // 
            // _ultraTabSharedControlsPage
            // 
            this._ultraTabSharedControlsPage.Location = new System.Drawing.Point(3, 22);
            this._ultraTabSharedControlsPage.Name = "_ultraTabSharedControlsPage";
            this._ultraTabSharedControlsPage.Size = new System.Drawing.Size(338, 267);
            // 
            // TabPageProcessPieceId
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._wizardTabControl);
            this.Name = "TabPageProcessPieceId";
            this.Size = new System.Drawing.Size(379, 317);
            ((System.ComponentModel.ISupportInitialize)(this._wizardTabControl)).EndInit();
            this._wizardTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Holds the designer components and the four child pages; Dispose(true) disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private WizardTabControl _wizardTabControl;
        private UltraTabSharedControlsPage _ultraTabSharedControlsPage;
    }
}
