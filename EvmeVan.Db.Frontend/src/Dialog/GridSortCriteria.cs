/*
 * Configures which columns of a result grid are visible and how they are sorted, in a two-tab
 * dialog. The public constructor in the other part passes the grid and the hidden-column keys to
 * the visibility and sort controls. The private constructor here builds the layout and localizes
 * its texts. On OK, both controls' settings are copied into GridSortCriteriaData, which callers
 * read after the dialog returns. Cancel leaves that data as it was. Help opens a topic chosen by
 * the configured grid's name.
 */
namespace EvmeVan.Db.Frontend.UI.Dialog
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    using EvmeVan.Db.Frontend.Help;
    using EvmeVan.Db.Frontend.UI.Controls.Dialog;
    using EvmeVan.Db.QueryTemplateModel;

    using Infragistics.Win.UltraWinGrid;

    using log4net;

    /// <summary>
    /// GridSortCriteria
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "ExtendedToolTip must not be disposed.")]
    [ToolboxItem(false)]
    public partial class GridSortCriteria : Form
    {
        #region Class mehods

        /// <summary>
        /// Initializes static members of the <see cref="GridSortCriteria"/> class.
        /// </summary>
        static GridSortCriteria()
        {
            // One logger is shared by all instances and is created once, before first use.
            Logger = LogManager.GetLogger(typeof(GridSortCriteria));
        }
      
        #endregion Class mehods

        #region Members

        /// <summary>
        /// Initializes a new instance of the <see cref="GridSortCriteria"/> class. 
        /// </summary>
        private GridSortCriteria()
        {
            this.InitializeComponent();
            // InitControl must follow InitializeComponent, because it sets texts, docking and
            // handlers on controls that InitializeComponent creates.
            this.InitControl();
        }
        #endregion Members

        #region Properties

        /// <summary>
        /// Gets or sets Logger
        /// </summary>
        private static ILog Logger { get; set; }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Init Control
        /// </summary>
        private void InitControl()
        {
            // Replaces the designer placeholder texts, such as the German cancel caption, with
            // localized resources.
            this.Text = Resources.GridSortTitle;
            this.Icon = Properties.Resources.Logo161;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            // Pressing Escape triggers the Cancel button, which sets DialogResult.Cancel.
            this.CancelButton = this._buttonCancel;
            this.AutoSize = false;
            this.AutoScroll = false;

            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            // _buttonOk
            this._buttonOk.Text = Resources.ButtonOK;

            // _buttonCancel
            this._buttonCancel.Text = Resources.ButtonCancel;

            // Tab Details
            this._tabPageDetails.Text = Resources.StrTabTitleDetails;

            // Tab Sort
            this._tabPageSort.Text = Resources.StrTabTitleSort;
          

            // Tabs
            this._tabPageDetails.Tab.Text = Resources.StrTabTitleDetails;
            // The tab header text lives on the UltraTab, separate from the page control's own
            // Text, so both are set.
            this._tabPageSort.Tab.Text = Resources.StrTabTitleSort;

            this._columnVisibiltyConfigurationControl.AutoSize = true;
            // Docking fills the whole tab page and overrides the fixed designer sizes of the
            // embedded control.
            this._columnVisibiltyConfigurationControl.Dock = DockStyle.Fill;

            this._sortColumnsControl.AutoSize = true;
            this._sortColumnsControl.Dock = DockStyle.Fill;

            // Raised by F1 or by the title-bar help button that the designer enables.
            this.HelpRequested += new HelpEventHandler(this.OnGridSortCriteriaHelpRequested);
        }

        /// <summary>
        /// On _button_cancel_click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="evt">e</param>
        private void OnButtonCancelClick(object sender, EventArgs evt)
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// On _button_ok_click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="evt">e</param>
        private void OnButtonOkClick(object sender, EventArgs evt)
        {
            // The form closes only after this handler returns, so the copying below still
            // completes.
            this.DialogResult = DialogResult.OK;

            // Save Details
            this._gridSortCriteriaData.ColumVisibleList.Clear();

            // Clearing the list first makes OK replace the stored visibility settings rather than
            // append to them; each entry is wrapped in a new GridColumVisible built from the
            // control's entry.
            foreach (QueryTemplateModel.GridColumVisible columVisible in _columnVisibiltyConfigurationControl.GetConfiguration())
            {
                this._gridSortCriteriaData.ColumVisibleList.Add(new QueryTemplateModel.GridColumVisible(columVisible));
            }

            // Save Sort
            this._gridSortCriteriaData.ColumnSortOrderList.Clear();

            // The sort list is rebuilt the same way and keeps the order that GetConfiguration
            // returns.
            foreach (QueryTemplateModel.GridColumnSortOrder gridColumnSortOrder in _sortColumnsControl.GetConfiguration())
            {
                this._gridSortCriteriaData.ColumnSortOrderList.Add(new QueryTemplateModel.GridColumnSortOrder(gridColumnSortOrder));
            }

            // The guard skips the call entirely when debug logging is off.
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("Configuration stored in Dialog Member.");
            }
        }


        /// <summary>
        /// Handles the HelpRequested event of the OnGridSortCriteriaHelpRequested control.
        /// Opens a separate window with the online help and navigates to the relevant topic.
        /// </summary>
        /// <param name="sender">This parameter is not used.</param>
        /// <param name="evt">The HelpEvent</param>
        private void OnGridSortCriteriaHelpRequested(object sender, HelpEventArgs evt)
        {
            // Only a grid named _gridSystemResult gets the system-events topic. Every other name
            // gets the process-results topic, including a grid set later through
            // SetGridControlToConfigure.
            if (this._gridControlParameter.Name == "_gridSystemResult")
            {
                OnlineHelp.OpenHelp(this, OnlineHelpKey.DialogsGridConfigurationSysEvents);
            }
            else
            {
                OnlineHelp.OpenHelp(this, OnlineHelpKey.DialogsGridConfigurationProcResults);
            }

            // Marks the event as handled so no parent or default help handling runs as well.
            evt.Handled = true;
        }

        #endregion Methods
    }
}
