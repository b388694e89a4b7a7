namespace EvmeVan.Db.Frontend.UI.Dialog
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using EvmeVan.Db.Frontend.UI.Controls.Dialog;

    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTabControl;

    /// <summary>
    /// grid_sort_criteria
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Designer.")]
    public partial class GridSortCriteria
    {
        #region Fields

        /// <summary>
        /// Der Wert von columns dont show
        /// </summary>
        private System.Collections.Generic.IList<string> _columnsDontShow;

        /// <summary>
        /// _grid_control
        /// </summary>
        private UltraGrid _gridControlParameter;

        /// <summary>
        /// _grid_identifier_name
        /// </summary>
        private string _gridIdentifierName;

        /// <summary>
        /// _grid_sort_criteria_data
        /// </summary>
        private QueryTemplateModel.GridSortCriteriaData _gridSortCriteriaData;

        /// <summary>
        /// components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// _buttonCancel
        /// </summary>
        private UltraButton _buttonCancel;

        /// <summary>
        /// _buttonOk
        /// </summary>
        private UltraButton _buttonOk;

        /// <summary>
        /// _tabControl
        /// </summary>
        private UltraTabControl _tabControl;

        /// <summary>
        /// ultraTabSharedControlsPage1
        /// </summary>
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;

        /// <summary>
        /// _tabPageDetails
        /// </summary>
        private UltraTabPageControl _tabPageDetails;

        /// <summary>
        /// _tabPageSort
        /// </summary>
        private UltraTabPageControl _tabPageSort;

        /// <summary>
        /// _sortColumnsControl
        /// </summary>
        private SortColumnsControl _sortColumnsControl;

        /// <summary>
        /// _columnVisibiltyConfigurationControl
        /// </summary>
        private ColumnVisibilityConfigurationControl _columnVisibiltyConfigurationControl;

        #endregion Fields

        #region Members

        
        /// <summary>
        /// Gets grid sort criteria data result list
        /// </summary>
        /// <param name="gridIdentifierName"> The identifier passed to the grid settings. 
        /// Normally the name of the grid is used by comparing the identifier of the grid settings to the grid name.
        /// </param>
        /// <param name="gridControl"> The grid control 
        /// This is used to get the current grid configuration settings.
        /// </param>
        /// <returns>GridSortCriteriaData as return</returns>
        public static QueryTemplateModel.GridSortCriteriaData GetConfiguration(string gridIdentifierName, UltraGrid gridControl)
        {
            QueryTemplateModel.GridSortCriteriaData baseData =
                new QueryTemplateModel.GridSortCriteriaData(gridIdentifierName);

            System.Collections.Generic.IList<QueryTemplateModel.GridColumVisible> gridVisibleList;
            gridVisibleList = ColumnVisibilityConfigurationControl.GetConfiguration(gridControl);

            if (gridVisibleList != null)
            {
                baseData.ColumVisibleList.AddRange(gridVisibleList);
            }

            System.Collections.Generic.IList<QueryTemplateModel.GridColumnSortOrder> colSortOrderList;
            colSortOrderList = SortColumnsControl.GetConfiguration(gridControl);

            if (colSortOrderList != null)
            {
                baseData.ColumnSortOrderList.AddRange(colSortOrderList);
            }

            return baseData;

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridSortCriteria"/> class.
        /// </summary>
        /// <param name="gridControl">
        /// grid_control object
        /// </param>
        /// <param name="gridIdentifierName"> The identifier passed to the grid settings. 
        /// Normally the name of the grid is used by comparing the identifier of the grid settings to the grid.Name.
        /// See method <see cref="SetGridControlToConfigure(UltraGrid)">SetGridControlToConfigure(UltraGrid gridControl)</see>.
        /// </param>
        /// <param name="columnsDontShow"> Column keys, that must not be shown in the GUI.</param>
        public GridSortCriteria(
            UltraGrid gridControl,
            string gridIdentifierName,
            System.Collections.Generic.IList<string> columnsDontShow) :
            this()
        {
            _columnsDontShow = columnsDontShow;
            _gridIdentifierName = gridIdentifierName;
            _gridControlParameter = gridControl;
            var dummy = _gridControlParameter.Name;
            _columnVisibiltyConfigurationControl.SetColumnsDontShow(_columnsDontShow);
            _sortColumnsControl.SetColumnsDontShow(_columnsDontShow);
            _gridSortCriteriaData = new QueryTemplateModel.GridSortCriteriaData(GridIdentifierName);

            _columnVisibiltyConfigurationControl.SetGridControlToConfigure(_gridControlParameter);
            _sortColumnsControl.SetGridControlToConfigure(_gridControlParameter);
        }

        #endregion Members
        
        #region Properties

        /// <summary>
        /// Gets grid identifier name
        /// </summary>
        public string GridIdentifierName
        {
            get
            {
                return _gridIdentifierName;
            }
        }

        /// <summary>
        /// Gets grid sort criteria data
        /// </summary>
        public QueryTemplateModel.GridSortCriteriaData GridSortCriteriaData
        {
            get
            {
                return _gridSortCriteriaData;
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets gridcontrol to configure
        /// </summary>
        /// <param name="gridControl">gridcontrol</param>
        public void SetGridControlToConfigure(UltraGrid gridControl)
        {
            _gridControlParameter = gridControl;
            _columnVisibiltyConfigurationControl.SetGridControlToConfigure(_gridControlParameter);
            _sortColumnsControl.SetGridControlToConfigure(_gridControlParameter);
        }
     
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">TRUE, if managed ressources have to be Dispose. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize Control
        /// </summary>
        private void InitializeComponent()
        {
            this._tabPageDetails = new UltraTabPageControl();
            this._columnVisibiltyConfigurationControl = new EvmeVan.Db.Frontend.UI.Controls.Dialog.ColumnVisibilityConfigurationControl();
            this._tabPageSort = new UltraTabPageControl();
            this._sortColumnsControl = new EvmeVan.Db.Frontend.UI.Controls.Dialog.SortColumnsControl();
            this._buttonCancel = new UltraButton();
            this._buttonOk = new UltraButton();
            this._tabControl = new UltraTabControl();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this._tabPageDetails.SuspendLayout();
            this._tabPageSort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._tabControl)).BeginInit();
            this._tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabPageDetails
            // 
            this._tabPageDetails.Controls.Add(this._columnVisibiltyConfigurationControl);
            this._tabPageDetails.Location = new System.Drawing.Point(1, 23);
            this._tabPageDetails.Name = "_tabPageDetails";
            this._tabPageDetails.Size = new System.Drawing.Size(446, 414);
            // 
            // _columnVisibiltyConfigurationControl
            // 
            this._columnVisibiltyConfigurationControl.AutoScroll = true;
            this._columnVisibiltyConfigurationControl.AutoSize = true;
            this._columnVisibiltyConfigurationControl.Location = new System.Drawing.Point(4, 4);
            this._columnVisibiltyConfigurationControl.Name = "_columnVisibiltyConfigurationControl";
            this._columnVisibiltyConfigurationControl.Size = new System.Drawing.Size(458, 408);
            this._columnVisibiltyConfigurationControl.TabIndex = 0;
            // 
            // _tabPageSort
            // 
            this._tabPageSort.Controls.Add(this._sortColumnsControl);
            this._tabPageSort.Location = new System.Drawing.Point(-10000, -10000);
            this._tabPageSort.Name = "_tabPageSort";
            this._tabPageSort.Size = new System.Drawing.Size(446, 414);

            // 
            // _sortColumnsControl
            // 
            this._sortColumnsControl.AutoScroll = true;
            this._sortColumnsControl.AutoSize = true;
            this._sortColumnsControl.Location = new System.Drawing.Point(3, 12);
            this._sortColumnsControl.Name = "_sortColumnsControl";
            this._sortColumnsControl.Size = new System.Drawing.Size(478, 406);
            this._sortColumnsControl.TabIndex = 0;
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Location = new System.Drawing.Point(392, 457);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 2;
            this._buttonCancel.Text = "Abbrechen";
            this._buttonCancel.Click += this.OnButtonCancelClick;
            // 
            // _buttonOk
            // 
            this._buttonOk.Location = new System.Drawing.Point(307, 457);
            this._buttonOk.Name = "_buttonOk";
            this._buttonOk.Size = new System.Drawing.Size(75, 23);
            this._buttonOk.TabIndex = 1;
            this._buttonOk.Text = "Ok";
            this._buttonOk.Click += this.OnButtonOkClick;
            // 
            // _tabControl
            // 
            this._tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this._tabControl.Controls.Add(this._tabPageDetails);
            this._tabControl.Controls.Add(this._tabPageSort);
            this._tabControl.Location = new System.Drawing.Point(20, 10);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this._tabControl.Size = new System.Drawing.Size(450, 440);
            this._tabControl.TabIndex = 0;
            var tab1 = new UltraTab();
            tab1.TabPage = this._tabPageDetails;
            tab1.Text = "tab1";
            var tab2 = new UltraTab();
            tab2.TabPage = this._tabPageSort;
            tab2.Text = "tab2";
            this._tabControl.Tabs.AddRange(new UltraTab[] { tab1, tab2 });

            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(446, 414);
            // 
            // GridSortCriteria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 492);
            this.Controls.Add(this._tabControl);
            this.Controls.Add(this._buttonOk);
            this.Controls.Add(this._buttonCancel);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GridSortCriteria";
            this.Text = "Grid Sort Criteria";
            this._tabPageDetails.ResumeLayout(false);
            this._tabPageDetails.PerformLayout();
            this._tabPageSort.ResumeLayout(false);
            this._tabPageSort.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._tabControl)).EndInit();
            this._tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Methods
    }
}
