/*
 * Shows the columns of the first band of a target UltraGrid as rows of a second grid, backed by an
 * UltraDataSource, so a user can reorder them, toggle their visibility and edit their width.
 * SetColumnsDontShow stores a block list that SetGridControlToConfigure then uses while it stores
 * the target grid and fills the data source, so the block list must be set first. The instance
 * GetConfiguration reads the rows back in their current order, while the static GetConfiguration
 * reads a live grid directly. SetConfiguration writes a list of column settings onto the target
 * grid by column key. The Up, Down, Hide and Show buttons, Alt+Up/Down and the space bar all act
 * on the active row and on the first selected row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinMaskedEdit;
using EvmeVan.Db.QueryTemplateModel;

namespace EvmeVan.Db.Frontend.UI.Controls.Dialog
{
    /// <summary>
    /// User control that edits column order, visibility and width for one target grid chosen
    /// through SetGridControlToConfigure.
    /// </summary>
    public class ColumnVisibilityConfigurationControl : UserControl
    {
        /// <summary>
        /// Column keys shared by the data source schema, the grid layout handler and the row reads;
        /// each one must match across InitControl, OnGridControlColumnsInitializeLayout and the
        /// other methods.
        /// </summary>
        private const string KeyColumnId = "Id";
        private const string KeyColumnName = "ColumnName";
        private const string KeyColumnPosition = "position";
        private const string KeyColumnVisible = "Visible";
        private const string KeyColumnWidth = "Width";
        /// <summary>
        /// Keys of target-grid columns that FillGridControl leaves out of the dialog; null means no
        /// column is skipped.
        /// </summary>
        private IList<string> _columnsDontShow;
        private UltraDataSource _dataSourceGridColumns;
        /// <summary>
        /// Target grid; it must be set through SetGridControlToConfigure before SetConfiguration is
        /// called, because SetConfiguration reads its layout.
        /// </summary>
        private UltraGrid _gridControlParameter;
        private IContainer components;
        private UltraGrid _gridColumns;
        private NumericEditorIntegerCustom _numericEditorColumnWidth;
        private UltraLabel _labelColumnWidth;
        private UltraButton _buttonHide;
        private UltraButton _buttonShow;
        private UltraButton _buttonDown;
        private UltraButton _buttonUp;

        /// <summary>
        /// The logger is shared by every instance of the control.
        /// </summary>
        static ColumnVisibilityConfigurationControl()
        {
            Logger = log4net.LogManager.GetLogger(typeof(ColumnVisibilityConfigurationControl));
        }

        /// <summary>
        /// Snapshots band 0 of a live grid in column-collection order, copying the key, visibility
        /// (not Hidden), header VisiblePosition and width. For example, a hidden column "A" at
        /// VisiblePosition 2 with width 80 gives ("A", false, 2, 80). A null grid, layout or band
        /// throws ZentanorDbGridDestroyedException instead of returning an empty list.
        /// </summary>
        public static IList<GridColumVisible> GetConfiguration(UltraGrid grid)
        {
            if (grid == null)
            {
                Logger.Error("Try to get the Grid configuration but the Grid parameter is null.");
                throw new ZentanorDbGridDestroyedException();
            }

            if (grid.DisplayLayout == null)
                throw new ZentanorDbGridDestroyedException();

            var band = grid.DisplayLayout.Bands[0];

            if (band == null)
                throw new ZentanorDbGridDestroyedException();

            IList<GridColumVisible> list = new List<GridColumVisible>();

            Logger.Debug("Get grid configuration of grid: " + grid.Name);

            for (var i = 0; i < band.Columns.Count; i++)
            {
                var column = band.Columns[i];
                var columnTag = string.Copy(column.Key);
                var columnWidth = column.Width;
                var columnVisible = !column.Hidden;
                var columnVisiblePosition = (int)column.Header.VisiblePosition;
                var item = new GridColumVisible(columnTag, columnVisible, columnVisiblePosition, columnWidth);
                list.Add(item);
            }
            return list;
        }

        #region Local Fields

        /// <summary>
        /// Buffer that both the instance GetConfiguration and SetConfiguration clear and refill;
        /// GetConfiguration returns this same list, so a later call also changes a list a caller
        /// already holds.
        /// </summary>
        private readonly List<GridColumVisible> _listColumVisible = new List<GridColumVisible>();
        #endregion
        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because InitControl uses the container and the child
        /// controls it creates.
        /// </summary>
        public ColumnVisibilityConfigurationControl()
        {
            InitializeComponent();
            InitControl();
        }

        #endregion

        #region Local Methods

        /// <summary>
        /// Return the Column configuration from the Dialog Box, it is useful for save this confiurations
        ///  in the serial file system.
        /// </summary>
        public IList<GridColumVisible> GetConfiguration()
        {
            // Position comes from the row index in the dialog grid, not from the stored position
            // cell, so Up/Down moves count. For example, after the third row is moved up once, it
            // reports position 1. Blocked columns have no row, so they are absent from the result.
            Logger.Debug("Get grid configuration of grid: " + _gridColumns.Name);

            _listColumVisible.Clear();
            foreach (UltraGridRow uiRow in _gridColumns.Rows)
            {
                // These casts expect the Id, Width and Visible cells to hold values, which
                // FillGridControl writes for every row it adds.
                var id = string.Copy((string) uiRow.Cells[KeyColumnId].Value);
                var width = (int) uiRow.Cells[KeyColumnWidth].Value;
                var visible = (bool) uiRow.Cells[KeyColumnVisible].Value;
                var position = uiRow.Index;
                var item = new GridColumVisible(id, visible, position, width);
                _listColumVisible.Add(item);
            }

            return _listColumVisible;
        }

        /// <summary>
        /// Create a block List over the grid columns that not allow to appear at Dialog
        /// </summary>
        public void SetColumnsDontShow(IList<string> columnsDontShow)
        {
            // Only the reference is stored; it takes effect the next time FillGridControl runs.
            _columnsDontShow = columnsDontShow;
        }

        /// <summary>
        /// Set the configuration of the Column visiblePosition, Visible and Width on the GridControl
        /// </summary>
        public void SetConfiguration(IList<GridColumVisible> list)
        {
            // A null list changes nothing, including the buffered list.
            if (list == null)
                return;

            Logger.Debug("Set grid configuration for grid: " + _gridControlParameter.Name);

            _listColumVisible.Clear();
            _listColumVisible.AddRange(list);

            foreach (var columnVisible in list)
            {
                foreach (UltraGridRow uiRow in _gridColumns.Rows)
                {
                    // The entry's ColumnName is used as a key into the columns of band 0 of the
                    // target grid.
                    var column = _gridControlParameter.DisplayLayout.Bands[0].Columns[columnVisible.ColumnName];
                    column.Width = columnVisible.Width;
                    column.Hidden = !columnVisible.Visible;
                    // Positions are assigned one column at a time, in list order.
                    column.Header.VisiblePosition = columnVisible.Position;
                }
            }
        }

        /// <summary>
        /// Set the Grid that we want to configure
        /// </summary>
        public void SetGridControlToConfigure(UltraGrid gridControl)
        {
            // A null grid is only logged; the previous target stays and no rows are added.
            if (gridControl == null)
            {
                Logger.Error("Grid Parameter id null.");
            }
            else
            {
                _gridControlParameter = gridControl;

                Logger.Debug("Set grid for configuration: " + _gridControlParameter.Name);
                FillGridControl();
            }
           
        }
        #endregion

        #region Local Handlers
        /// <summary>
        /// Alt+Up and Alt+Down, with neither Ctrl nor Shift held, reuse the Up and Down button
        /// handlers and pass the key arguments as plain EventArgs.
        /// </summary>
        protected void OnGridColumnsKeyDown(object sender, KeyEventArgs e)
        {
            if (e == null)
                return;

            if (e.Alt && !e.Control && !e.Shift)
            {
                if (e.KeyCode == Keys.Up)
                {
                    OnButtonUpClick(sender, e);
                }
                else if (e.KeyCode == Keys.Down)
                {
                    OnButtonDownClick(sender, e);
                }
            }
        }
        protected void OnGridColumnsKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e == null)
                return;

            // Space flips the Visible cell of the active row; the cast expects that cell to hold a
            // bool.
            if (e.KeyChar.Equals(' '))
            {
                if (_gridColumns.ActiveRow != null)
                    _gridColumns.ActiveRow.Cells[KeyColumnVisible].Value = !((bool)_gridColumns.ActiveRow.Cells[KeyColumnVisible].Value);
            }
        }

        /// <summary>
        /// Runs when the data source is bound. It allows single-row selection, hides the Id, Width
        /// and position columns, and sorts by position so that the rows first appear in the target
        /// grid's visible order. For example, stored positions 2, 0, 1 are shown as 0, 1, 2.
        /// </summary>
        protected void OnGridControlColumnsInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            //Set the Row Selectors
            e.Layout.Override.SelectTypeRow = SelectType.Single;
            e.Layout.Override.SelectTypeCol = SelectType.None;
            e.Layout.Override.HeaderClickAction = HeaderClickAction.Select;
            e.Layout.Override.RowSelectors = DefaultableBoolean.True;

            //Disable GroupByBox
            e.Layout.GroupByBox.Hidden = true;
            e.Layout.CaptionVisible = DefaultableBoolean.False;
            e.Layout.ViewStyle = ViewStyle.SingleBand;
            

            //Configure Columns
            var band = e.Layout.Bands[0];
            var columns = band.Columns;
            
            // Configure columns headers
            columns[KeyColumnVisible].Header.Caption = Resources.GridSortCriteriaVisible;
            columns[KeyColumnName].Header.Caption = Resources.GridSortCriteriaColumnName;
            columns[KeyColumnId].Header.Caption = Resources.GridSortCriteriaId;
            columns[KeyColumnWidth].Header.Caption = Resources.GridSortCriteriaWidth;

            // Configure columns visisbility
            columns[KeyColumnId].Hidden = true;
            columns[KeyColumnWidth].Hidden = true;
            columns[KeyColumnPosition].Hidden = true;
            // The Visible column is assigned twice below; the later Edit setting is the one that
            // takes effect, so clicking that cell edits its checkbox.
            columns[KeyColumnVisible].CellClickAction = CellClickAction.RowSelect;
            columns[KeyColumnName].CellClickAction = CellClickAction.RowSelect;
            columns[KeyColumnVisible].CellClickAction = CellClickAction.Edit ;

            // Adjust AutoFitStyle
            e.Layout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            // Sort Columns
            columns[KeyColumnPosition].SortIndicator = SortIndicator.Ascending;
            // The false argument makes the sort ascending, matching the indicator above.
            band.SortedColumns.Add(KeyColumnPosition, false);
        }
        #endregion

        #region Logger

        private static log4net.ILog Logger { get; set; }

        #endregion

        #region Binding
        /// <summary>
        /// Bindings on the "RootBand" paths follow the data source's current row, so the width
        /// editor and the Hide and Show buttons track whichever row is current. FillGridControl
        /// calls this after it adds the rows.
        /// </summary>
        private void ConfigureBinding()
        {
            //Data binding to UltraGrid columns
            _gridColumns.SetDataBinding(_dataSourceGridColumns, "RootBand");

            //configure the numericEditor column width
            _numericEditorColumnWidth.DataBindings.Add("Value", _dataSourceGridColumns,
                                                       "RootBand.Width", false,
                                                       DataSourceUpdateMode.OnValidation);

            //Configure the down, up, hide and Show buttons
            var bidingEnableShow = new Binding("Enabled", _dataSourceGridColumns, "RootBand.Visible", false, DataSourceUpdateMode.OnValidation);
            // Hide is enabled only while the current row is visible.
            bidingEnableShow.Format += new ConvertEventHandler((send, args) => args.Value = ((bool)args.Value) != false);
            _buttonHide.DataBindings.Add(bidingEnableShow);
            var bidingEnableHide = new Binding("Enabled", _dataSourceGridColumns, "RootBand.Visible", false, DataSourceUpdateMode.OnValidation);
            // Show is enabled only while the current row is hidden.
            bidingEnableHide.Format += new ConvertEventHandler((send, args) => args.Value = ((bool)args.Value) == false);
            _buttonShow.DataBindings.Add(bidingEnableHide);
        }
        #endregion
        #region Fill CONTROLS
        /// <summary>
        /// Adds one data-source row per band-0 column that is not blocked, in column-collection
        /// order. The row's name is the header caption, or "Key=" plus the key when the caption is
        /// empty; for example, key "Price" with no caption gives "Key=Price".
        /// </summary>
        private void FillGridControl()
        {
            var band = _gridControlParameter.DisplayLayout.Bands[0];
            for (var i = 0; i < band.Columns.Count; i++)
            {
                var columnVisible = band.Columns[i];

                if (IsDontShowColumnKey(columnVisible.Key))
                    continue;
                
                var row = _dataSourceGridColumns.Rows.Add();
                row.SetCellValue(KeyColumnVisible, !columnVisible.Hidden);
                row.SetCellValue(KeyColumnId, string.Copy(columnVisible.Key));
                row.SetCellValue(KeyColumnWidth, columnVisible.Width);
                row.SetCellValue(KeyColumnPosition, (int) columnVisible.Header.VisiblePosition);
                string columnName;
                if (string.IsNullOrEmpty(columnVisible.Header.Caption))
                    columnName = @"Key=" + columnVisible.Key;
                else
                    columnName = columnVisible.Header.Caption ;
                row.SetCellValue(KeyColumnName, string.Copy(columnName));
                // The row's Tag holds the target column object itself.
                row.Tag = columnVisible;
                
            }

            //Configure the binding of the controls
            ConfigureBinding();

            // Selecting the first row gives the Up, Down, Hide and Show handlers a selected row
            // from the start.
            if (_gridColumns.Rows.Count > 0)
            {
                _gridColumns.Selected.Rows.Add(_gridColumns.Rows[0]);

            }
        }
        #endregion Fill CONTROLS

        #region ControlInitalization

        /// <summary>
        /// Builds the data-source schema, wires events, sets the button and label texts and the
        /// width range, and registers the child controls for disposal. The band key "RootBand" must
        /// match the binding paths in ConfigureBinding.
        /// </summary>
        private void InitControl()
        {
          

            AutoSize = true;
            AutoScroll = true;

            //Create the DataSource
             _dataSourceGridColumns = new UltraDataSource(components)
             {
                 AllowAdd = false,
                 AllowDelete = false
             };

            _dataSourceGridColumns.Band.Key = "RootBand";

            // Visible is added first, so it is cell 0; the Hide and Show handlers rely on that
            // index.
            _dataSourceGridColumns.Band.Columns.Add(KeyColumnVisible, typeof(bool));
            _dataSourceGridColumns.Band.Columns.Add(KeyColumnName, typeof(string));
            _dataSourceGridColumns.Band.Columns.Add(KeyColumnId, typeof(string));
            _dataSourceGridColumns.Band.Columns.Add(KeyColumnWidth, typeof(int));
            _dataSourceGridColumns.Band.Columns.Add(KeyColumnPosition, typeof(int));
            // Name and Id are read-only, so only visibility and width can be edited.
            _dataSourceGridColumns.Band.Columns[KeyColumnName].ReadOnly = DefaultableBoolean.True;
            _dataSourceGridColumns.Band.Columns[KeyColumnId].ReadOnly = DefaultableBoolean.True;
            _gridColumns.InitializeLayout += OnGridControlColumnsInitializeLayout;
            _gridColumns.KeyPress += OnGridColumnsKeyPress;
            _gridColumns.KeyDown += OnGridColumnsKeyDown;
            _gridColumns.AllowDrop = true;

            // Configure buttons
            _buttonUp.Text = Resources.ButtonUp;
            _buttonDown.Text = Resources.ButtonDown;
            _buttonHide.Text = Resources.ButtonHide;
            _buttonShow.Text = Resources.ButtonShow;

            //Save the value of the lbl column size
            _labelColumnWidth.Text = Resources.StrLabelColumnWidth;

            //SubscribeEvents
            _buttonUp.Click += OnButtonUpClick;
            _buttonDown.Click += OnButtonDownClick;
            _buttonHide.Click += OnButtonHideClick;
            _buttonShow.Click += OnButtonShowClick;

            //Configure the numeric range
            _numericEditorColumnWidth.MinValue = 0;
            // Limits the width a user can enter to the range 0 to 1000.
            _numericEditorColumnWidth.MaxValue = 1000;

            //Add components to the component container, about to dispose at to unsubscribe all the handlers. 

            components.Add(_gridColumns);
            components.Add(_numericEditorColumnWidth);
            components.Add(_labelColumnWidth);
            components.Add(_buttonHide);
            components.Add(_buttonShow);
            components.Add(_buttonDown);
            components.Add(_buttonUp);
        }
        #endregion ControlInitalization

        #region Control Methods
        /// <summary>
        /// With no block list, every column is shown.
        /// </summary>
        private bool IsDontShowColumnKey(string columnKey)
        {
            return _columnsDontShow != null && _columnsDontShow.Contains(columnKey);
        }
        #endregion

        #region Control Handlers
        /// <summary>
        /// First moves the active row one place down, unless it is already last; in that case the
        /// method returns before it looks at the selection. For example, with four rows, an active
        /// row at index 1 moves to index 2. It then moves the first selected row down one place if
        /// that row differs from the active row and is not last.
        /// </summary>
        private void OnButtonDownClick(object sender, EventArgs e)
        {
            var activeRowFocus = _gridColumns.ActiveRow;
            
            if (activeRowFocus != null)
            {
                // The active row is moved only when it is backed by an UltraDataRow.
                var oldRow = activeRowFocus.ListObject as UltraDataRow;
                
                var activeRowIndex = activeRowFocus.Index;
                if (activeRowIndex == _gridColumns.Rows.Count - 1)
                    return;
                if (oldRow != null)
                {
                    activeRowIndex += 1;
                    _gridColumns.Rows.Move(activeRowFocus, activeRowIndex );
                }
            }

            if (_gridColumns != null && _gridColumns.Selected != null)
            {
                if (_gridColumns.Selected.Rows.Count > 0)
                {
                    var rowSelected = _gridColumns.Selected.Rows[0];
                    // Returning here when the selected row is the active row stops it from moving
                    // twice.
                    if (rowSelected == activeRowFocus)
                        return;
                    var rowSelectedIndex = _gridColumns.Selected.Rows[0].Index ;
                    if (rowSelectedIndex < _gridColumns.Rows.Count - 1)
                    {
                        rowSelectedIndex += 1;
                        _gridColumns.Rows.Move(rowSelected, rowSelectedIndex);
                    }
                }
            }
            
        }

        /// <summary>
        /// Sets the Visible cell of the active row to false, then does the same for the first
        /// selected row if that is a different row that is still visible.
        /// </summary>
        private void OnButtonHideClick(object sender, EventArgs e)
        {
            var activeRowFocus = _gridColumns.ActiveRow;
            if (activeRowFocus != null)
            {
                var row = activeRowFocus.ListObject as UltraDataRow;
                if (row != null)
                {
                    activeRowFocus.Cells[0].Value = false;
                }
            }


            if (_gridColumns.Selected.Rows.Count > 0)
            {
                var rowSelected = _gridColumns.Selected.Rows[0];

                bool visibleRow = (bool)rowSelected.Cells[0].Value;
                if (rowSelected == activeRowFocus)
                    return;
                if (visibleRow)
                {
                    rowSelected.Cells[0].Value = false;
                }
            }
        }

        /// <summary>
        /// Mirror of the Hide handler: sets the Visible cell to true on the active row and then on
        /// a different, hidden first selected row.
        /// </summary>
        private void OnButtonShowClick(object sender, EventArgs e)
        {
            var activeRowFocus = _gridColumns.ActiveRow;
            if (activeRowFocus != null)
            {
                var row = activeRowFocus.ListObject as UltraDataRow;
                if (row != null)
                {
                    activeRowFocus.Cells[0].Value = true;
                }
            }

            if (_gridColumns.Selected.Rows.Count > 0)
            {
                var rowSelected = _gridColumns.Selected.Rows[0];
               
                bool visibleRow = (bool)rowSelected.Cells[0].Value;
                if (rowSelected == activeRowFocus)
                    return;
                if (!visibleRow)
                {
                    rowSelected.Cells[0].Value = true;
                }
            }
        }

        /// <summary>
        /// Moves the active row one place up unless it is at index 0, where the method returns at
        /// once. It then moves the first selected row up if that row differs from the active row
        /// and is not first.
        /// </summary>
        private void OnButtonUpClick(object sender, EventArgs e)
        {
            var activeRowFocus = _gridColumns.ActiveRow;
            if (activeRowFocus != null)
            {
                var oldRow = activeRowFocus.ListObject as UltraDataRow;
                var activeRowIndex = activeRowFocus.Index;
                if (activeRowIndex == 0)
                    return;
                if (oldRow != null)
                {
                    activeRowIndex -= 1;
                    _gridColumns.Rows.Move(activeRowFocus, activeRowIndex );
                }
            }

            if (_gridColumns != null && _gridColumns.Selected != null)
            {
                if (_gridColumns.Selected.Rows.Count > 0)
                {
                    var rowSelected = _gridColumns.Selected.Rows[0];
                   
                    var rowSelectedIndex = _gridColumns.Selected.Rows[0].Index ;
                    if (rowSelected == activeRowFocus)
                        return ;
                    if (rowSelectedIndex >  0)
                    {
                         rowSelectedIndex -= 1;
                        _gridColumns.Rows.Move(rowSelected, rowSelectedIndex);
                    }
                }
           }
           
        }

        #endregion

        #region Desing

        /// <summary>
        /// The container disposes the data source and the registered child controls; the column
        /// grid is disposed whatever the value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            _gridColumns.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup of the child controls' layout and appearance. The InitializeLayout
        /// handler later replaces some of these grid defaults, such as turning row selectors on.
        /// </summary>
        private void InitializeComponent()
        {
        
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            this._gridColumns = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._labelColumnWidth = new Infragistics.Win.Misc.UltraLabel();
            this._buttonHide = new Infragistics.Win.Misc.UltraButton();
            this._buttonShow = new Infragistics.Win.Misc.UltraButton();
            this._buttonDown = new Infragistics.Win.Misc.UltraButton();
            this._buttonUp = new Infragistics.Win.Misc.UltraButton();
            this._numericEditorColumnWidth = new EvmeVan.Db.Frontend.UI.Controls.NumericEditorIntegerCustom();
            ((System.ComponentModel.ISupportInitialize)(this._gridColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorColumnWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // _gridColumns
            // 
            appearance3.BackColor = System.Drawing.SystemColors.Window;
            appearance3.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this._gridColumns.DisplayLayout.Appearance = appearance3;
            this._gridColumns.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._gridColumns.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance6.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            this._gridColumns.DisplayLayout.GroupByBox.Appearance = appearance6;
            appearance13.ForeColor = System.Drawing.SystemColors.GrayText;
            this._gridColumns.DisplayLayout.GroupByBox.BandLabelAppearance = appearance13;
            this._gridColumns.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance11.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance11.BackColor2 = System.Drawing.SystemColors.Control;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance11.ForeColor = System.Drawing.SystemColors.GrayText;
            this._gridColumns.DisplayLayout.GroupByBox.PromptAppearance = appearance11;
            this._gridColumns.DisplayLayout.MaxColScrollRegions = 1;
            this._gridColumns.DisplayLayout.MaxRowScrollRegions = 1;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.ForeColor = System.Drawing.SystemColors.ControlText;
            this._gridColumns.DisplayLayout.Override.ActiveCellAppearance = appearance14;
            appearance8.BackColor = System.Drawing.SystemColors.Highlight;
            appearance8.ForeColor = System.Drawing.SystemColors.HighlightText;
            this._gridColumns.DisplayLayout.Override.ActiveRowAppearance = appearance8;
            this._gridColumns.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._gridColumns.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            this._gridColumns.DisplayLayout.Override.CardAreaAppearance = appearance12;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            appearance10.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this._gridColumns.DisplayLayout.Override.CellAppearance = appearance10;
            this._gridColumns.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this._gridColumns.DisplayLayout.Override.CellPadding = 0;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this._gridColumns.DisplayLayout.Override.GroupByRowAppearance = appearance2;
            appearance1.TextHAlignAsString = "Left";
            this._gridColumns.DisplayLayout.Override.HeaderAppearance = appearance1;
            this._gridColumns.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
            this._gridColumns.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.BorderColor = System.Drawing.Color.Silver;
            this._gridColumns.DisplayLayout.Override.RowAppearance = appearance15;
            this._gridColumns.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance7.BackColor = System.Drawing.SystemColors.ControlLight;
            this._gridColumns.DisplayLayout.Override.TemplateAddRowAppearance = appearance7;
            this._gridColumns.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._gridColumns.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._gridColumns.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this._gridColumns.Location = new System.Drawing.Point(10, 10);
            this._gridColumns.Name = "_gridColumns";
            this._gridColumns.Size = new System.Drawing.Size(340, 360);
            this._gridColumns.TabIndex = 0;
            this._gridColumns.Text = "Grid Columns";
            // 
            // _labelColumnWidth
            // 
            this._labelColumnWidth.Location = new System.Drawing.Point(10, 375);
            this._labelColumnWidth.Name = "_labelColumnWidth";
            this._labelColumnWidth.Size = new System.Drawing.Size(230, 23);
            this._labelColumnWidth.TabIndex = 1;
            this._labelColumnWidth.Text = "Column Width";
            // 
            // _buttonHide
            // 
            this._buttonHide.Location = new System.Drawing.Point(358, 156);
            this._buttonHide.Name = "_buttonHide";
            this._buttonHide.Size = new System.Drawing.Size(75, 23);
            this._buttonHide.TabIndex = 6;
            this._buttonHide.Text = "Hide";
            // 
            // _buttonShow
            // 
            this._buttonShow.Location = new System.Drawing.Point(358, 109);
            this._buttonShow.Name = "_buttonShow";
            this._buttonShow.Size = new System.Drawing.Size(75, 23);
            this._buttonShow.TabIndex = 5;
            this._buttonShow.Text = "Show";
            // 
            // _buttonDown
            // 
            this._buttonDown.Location = new System.Drawing.Point(358, 58);
            this._buttonDown.Name = "_buttonDown";
            this._buttonDown.Size = new System.Drawing.Size(75, 23);
            this._buttonDown.TabIndex = 4;
            this._buttonDown.Text = "Down";
            // 
            // _buttonUp
            // 
            this._buttonUp.Location = new System.Drawing.Point(358, 13);
            this._buttonUp.Name = "_buttonUp";
            this._buttonUp.Size = new System.Drawing.Size(75, 23);
            this._buttonUp.TabIndex = 3;
            this._buttonUp.Text = "Up";
            // 
            // _numericEditorColumnWidth
            // 
            this._numericEditorColumnWidth.IsShowMessageMinMaxRange = false;
            this._numericEditorColumnWidth.Location = new System.Drawing.Point(250, 375);
            this._numericEditorColumnWidth.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeBoth;
            this._numericEditorColumnWidth.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeBoth;
            this._numericEditorColumnWidth.Name = "_numericEditorColumnWidth";
            this._numericEditorColumnWidth.NullText = "-";
            this._numericEditorColumnWidth.PromptChar = ' ';
            this._numericEditorColumnWidth.Size = new System.Drawing.Size(100, 21);
            this._numericEditorColumnWidth.TabIndex = 2;
            // 
            // ColumnVisibiltyConfigurationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gridColumns);
            this.Controls.Add(this._numericEditorColumnWidth);
            this.Controls.Add(this._labelColumnWidth);
            this.Controls.Add(this._buttonHide);
            this.Controls.Add(this._buttonShow);
            this.Controls.Add(this._buttonDown);
            this.Controls.Add(this._buttonUp);
            this.Name = "ColumnVisibiltyConfigurationControl";
            this.Size = new System.Drawing.Size(440, 400);
            ((System.ComponentModel.ISupportInitialize)(this._gridColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorColumnWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }
        #endregion
    }
}
