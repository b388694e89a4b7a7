/*
 * Shows system events from an array of SystemEventHistory objects as a flat, read-only grid. Each
 * classified event becomes one row in an UltraDataSource that the control itself builds and binds.
 * The constructor must run InitializeComponent before InitControl, because the data source is
 * created inside the component container that InitializeComponent makes. Binding the data source
 * raises InitializeLayout, whose handler sets captions, column order, date formats and the hidden
 * type column. FillData rebuilds the rows on each call, and SetFilter and ClearFilter change only
 * the condition on the controller column.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using log4net;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.DataQueryModel.SystemEvents;
using EvmeVan.Db.Frontend.Properties;
using EvmeVan.Db.Frontend.Utility;
using EvmeVan.Utilities;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
    [ToolboxItem(true)]
    public class GridSystemResult : GridControlResultBase
    {
         #region Constants

        /// <summary>
        /// These keys name the columns in the data source (InitControl), the grid layout
        /// (OnGridControlBaseInitializeLayout) and FillData. A rename must be made in all three
        /// places.
        /// </summary>
        private const string StrIdColController = "colController";
        private const string StrIdColImage = "colImage";
        private const string StrIdColTime = "colTime";
        private const string StrIdColTimeController = "colTimeController";
        private const string StrIdColType = "colType";
        private const string StrIdColTypeText = "colTypeText";
        #endregion
 #region Fields

        /// <summary>
        /// Created by InitializeComponent; it owns the UltraDataSource and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion Fields

        #region Constructors and destructors
        

        /// <summary>
        /// Runs once per type, so all instances share one logger.
        /// </summary>
        static GridSystemResult()
        {
            Logger = LogManager.GetLogger(typeof(GridSystemResult));
        }


        /// <summary>
        ///   Initializes a new instance of the <see cref="GridSystemResult" /> class.
        /// </summary>
        public GridSystemResult()
        {
            // Must come first: InitControl passes the container created here to the
            // UltraDataSource.
            InitializeComponent();
            InitControl();
        }

        /// <summary>
        /// Creates a new instance of class <see cref="GridSystemResult"/> container. 
        /// </summary>
        /// <param name="container">Backing <see cref="System.ComponentModel.IContainer"/> Collection.</param>
        public GridSystemResult(System.ComponentModel.IContainer container)
            : this()
        {
            // A null container is accepted; the control then simply isn't registered with any
            // container.
            if (container != null)
            {
                container.Add(this);
            }
        }
        #endregion Constructors and destructors
        #region Public methods
        /// <summary>
        /// Removes all filters.
        /// </summary>
        public void ClearFilter()
        {
            // Only the controller column is cleared; conditions on other columns stay in place.
            DisplayLayout.Bands[0].ColumnFilters[StrIdColController].ClearFilterConditions();
        }

        /// <summary>
        /// Fills the data.
        /// </summary>
        /// <param name="history">The history.
        /// </param>
        public void FillData(SystemEventHistory[] history)
        {
            // Rows are cleared before the null check, so a null argument leaves the grid empty
            // rather than showing stale rows.
            DataSourceGrid.Rows.Clear();
            if (history == null)
            {
                Logger.Error("Parameter is Null.");
                return;
            }

            foreach (SystemEventHistory hostHistory in history)
            {
                foreach (SystemEvent systemEvent in hostHistory.GetSystemEvents())
                {
                    if (!(systemEvent is NotClassifiedEvent))
                    {
                        // Each event has its own try, so one failing event is logged and the rest
                        // still load. A row added before the failure is removed again.
                        UltraDataRow row = null;
                        try
                        {
                            row = DataSourceGrid.Rows.Add();
                            // The tag holds the whole history, not the event, so every row from
                            // one controller refers to the same object.
                            row.Tag = hostHistory;
                            row.SetCellValue(StrIdColController, hostHistory.PressControl.HostName);
                            row.SetCellValue(StrIdColTime, systemEvent.SystemTimestamp.Value);
                            row.SetCellValue(StrIdColTypeText, systemEvent.Description);
                            // The runtime type goes into the hidden type column; it is stored but
                            // not shown.
                            row.SetCellValue(StrIdColType, systemEvent.GetType());
                            // When the controller gave no timestamp, the cell keeps the DBNull
                            // default set in InitControl and shows empty.
                            if (systemEvent.ZentanorTimestamp != null)
                            {
                                row.SetCellValue(StrIdColTimeController, systemEvent.ZentanorTimestamp.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (row != null)
                            {
                                DataSourceGrid.Rows.Remove(row);
                            }
                            // A null event passes the type test above (null is not a
                            // NotClassifiedEvent), so a row is added, then reading its timestamp
                            // throws; this branch logs it without touching Description.
                            if (systemEvent != null)
                            {
                                Logger.Error("Error at SystemEvent = " + systemEvent.Description, ex);
                            }
                            else
                            {
                                Logger.Error(ex);
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets a filter on the controller column.
        /// </summary>
        /// <param name="controllerName">Name of the controller, which should be displayed.
        /// </param>
        public void SetFilter(string controllerName)
        {
            // Clearing before adding means only one controller is shown at a time. Calling
            // SetFilter("A") and then SetFilter("B") shows only B's rows, not both.
            ColumnFilter filter = DisplayLayout.Bands[0].ColumnFilters[StrIdColController];
            filter.ClearFilterConditions();
            filter.FilterConditions.Add(FilterComparisionOperator.Equals, controllerName);
        }
        #endregion
        #region Methods and Operators
        /// <summary>
        /// Initializes the layout.
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();
            // No group-by area and a single band keep the list flat, and the draw filter paints
            // sort arrows from the given icons.
            DisplayLayout.GroupByBox.Hidden = true;
            DrawFilter = new SortIndicatorDrawFilter(Resources.ZentanorSortAscend16, Resources.ZentanorSortDescend16);
            DisplayLayout.ViewStyle = ViewStyle.SingleBand;
        }

        /// <summary>
        /// Called when [grid control base initialize layout].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="InitializeLayoutEventArgs"/> instance containing the event data.</param>
        protected override void OnGridControlBaseInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The grid is view only: rows can't be deleted, and resetting the active appearances
            // stops the clicked cell or row from being highlighted.
            e.Layout.Override.AllowDelete = DefaultableBoolean.False;
            e.Layout.Override.SelectTypeRow = SelectType.None;
            e.Layout.Override.ActiveCellAppearance.Reset();
            e.Layout.Override.ActiveRowAppearance.Reset();

            var band1 = e.Layout.Bands[0];
            var cols = band1.Columns;
            // Disabled time cells can't be entered or edited.
            cols[StrIdColTime].CellActivation = Activation.Disabled;
            cols[StrIdColTimeController].CellActivation = Activation.Disabled;
            // Hidden, and placed after the event text in case it is shown again.
            cols[StrIdColType].Hidden = true;
            cols[StrIdColType].Header.VisiblePosition = 5;
            
            // Resulting visible order, left to right: icon 0, controller 1, local time 2,
            // controller time 3, event text 4.
            cols[StrIdColController].Header.Caption = Resources.StrControl;
            cols[StrIdColController].Header.VisiblePosition = 1;
            cols[StrIdColImage].Header.Caption = Resources.StrIcon;
            cols[StrIdColImage].Header.VisiblePosition = 0;
            cols[StrIdColTypeText].Header.Caption = Resources.StrEvent;
            cols[StrIdColTypeText].Header.VisiblePosition = 4;
            cols[StrIdColTime].Header.Caption = Resources.StrPointOfTime;
            cols[StrIdColTime].Header.VisiblePosition = 2;
            cols[StrIdColTimeController].Header.Caption = Resources.StrPointOfZentanorTime;
            cols[StrIdColTimeController].Header.VisiblePosition = 3;
            cols[StrIdColTime].Style = ColumnStyle.DateTimeWithoutDropDown;
            // Local time is formatted with a time zone and the controller time without one; both
            // show milliseconds and use the current culture.
            cols[StrIdColTime].Format = DateTimeExtensions.GetDateTimeFormatWithMillisecondsTimeZone();
            cols[StrIdColTime].FormatInfo = CultureInfo.CurrentCulture;
            cols[StrIdColTimeController].Format = DateTimeExtensions.GetDateTimeFormatWithMilliseconds();
            cols[StrIdColTimeController].FormatInfo = CultureInfo.CurrentCulture;

            // The image column holds no values (FillData never sets it); every row draws this same
            // icon through the cell appearance.
            cols[StrIdColImage].CellAppearance.Image = Properties.Resources.ZentanorSymbol16;
            cols[StrIdColImage].CellAppearance.ImageHAlign = HAlign.Center;
            cols[StrIdColImage].CellAppearance.ImageBackgroundStyle = ImageBackgroundStyle.Centered;
            // A click on any cell is handled as a click on its row instead of entering the cell.
            foreach (var col in cols)
            {
                col.CellClickAction = CellClickAction.RowSelect;
            }
            // The two time columns get a fixed width of 180, and the last column stretches to fill
            // the remaining width.
            cols[StrIdColTime].Width = 180;
            cols[StrIdColTimeController].Width = 180;
            e.Layout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            ColumnsDontShow.Add(StrIdColType);

            // Only marks the local time column as sorted ascending.
            cols[StrIdColTime].SortIndicator = SortIndicator.Ascending;
            
            // The base handler runs after this layout has been set.
            base.OnGridControlBaseInitializeLayout(sender, e);
        }

        

        #endregion

        #region Properties

        private static ILog Logger { get; set; }

        private UltraDataSource DataSourceGrid { get; set; }
        #endregion Properties


        private void InitControl()
        {
            // Adding the data source to the container lets Dispose release it together with the
            // container.
            DataSourceGrid = new UltraDataSource(components);
            // Subscribed before DataSource is set at the end of this method, because binding the
            // data source raises InitializeLayout.
            InitializeLayout += OnGridControlBaseInitializeLayout;

            var cols = DataSourceGrid.Band.Columns;
            cols.Add(StrIdColController, typeof(string));
            cols.Add(StrIdColType, typeof(Type));
            cols.Add(StrIdColImage, typeof(Icon));
            cols.Add(StrIdColTime, typeof(DateTime));
            cols.Add(StrIdColTypeText, typeof(string));

            // The controller time is the only column that allows DBNull, because ZentanorTimestamp may
            // be missing.
            var col = cols.Add(StrIdColTimeController, typeof(DateTime));
            col.AllowDBNull = DefaultableBoolean.True;
            col.DefaultValue = DBNull.Value;

            DataSource = DataSourceGrid;
        }

         /// <summary>
         /// Disposing the container also disposes the data source it owns; the base class then
         /// disposes the grid.
         /// </summary>
         protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion //  Windows Forms Designer generated code
    }
}
