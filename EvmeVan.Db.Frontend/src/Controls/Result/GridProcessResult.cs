using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

using log4net;

using EvmeVan.Db.Frontend.Properties;
using EvmeVan.Db.Frontend.Utility;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological.Grouping;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using EvmeVan.EntityModel.ProcessResult;
using EvmeVan.Utilities;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
	/// <summary>Represents the grid to display <see cref="ProcessResultBase"/> instances.</summary>
	[ToolboxItem(true)]
	public class GridProcessResult : GridControlResultBase
	{
		#region Ids

		/// <summary>Identifies the Icon of a <see cref="AxisIndependentResultPackage"/> instance.</summary>
		private const string IdIconAxisIndependentResult = "IconAxisIndependentResult";

		/// <summary>Identifies the Icon of a <see cref="ProcessResultBase"/> instance with <see cref="ProcessResultQuality.IsNotOk"/>.</summary>
		private const string IdIconNotOk = "IconNotOK";

		/// <summary>Identifies the Icon of a <see cref="ProcessResultBase"/> instance with <see cref="ProcessResultQuality.IsOk"/>.</summary>
		private const string IdIconOk = "IconOk";

		/// <summary>Identifies the Icon of a <see cref="ProcessResultBase"/> instance for which the result is not available.</summary>
		private const string IdTotalResultNotAvailable = "TotalResultNotAvailable";

		#endregion

		#region Columns

		/// <summary>Identifies the column "Axis".</summary>
		private const string StrIdColAxis = "colAxis";

		/// <summary>Identifies the column "Controller".</summary>
		private const string StrIdColController = "colController";

		/// <summary>Identifies the column "CurveId".</summary>
		private const string StrIdColCurveId = "colCurveId";

		/// <summary>Identifies the column "DatasetName".</summary>
		private const string StrIdColDatasetName = "datasetName";

		/// <summary>Identifies the column "Fsmax".</summary>
		private const string StrIdColFSmax = "colFSmax";

		/// <summary>Identifies the column "Fmax".</summary>
		private const string StrIdColFmax = "colFmax";

		/// <summary>Identifies the column "Ident1".</summary>
		private const string StrIdColIdent1 = "colIdent1";

		/// <summary>Identifies the column "Ident2".</summary>
		private const string StrIdColIdent2 = "colIdent2";

		/// <summary>Identifies the column "Ident3".</summary>
		private const string StrIdColIdent3 = "colIdent3";

		/// <summary>Identifies the column "Ident4".</summary>
		private const string StrIdColIdent4 = "colIdent4";

		/// <summary>Identifies the column "Image".</summary>
		private const string StrIdColImage = "colImage";

		/// <summary>Identifies the column "ProjectName".</summary>
		private const string StrIdColProjectName = "projectName";

		/// <summary>Identifies the column "QualityResult".</summary>
		private const string StrIdColQualityResult = "colQuality";

		/// <summary>Identifies the column "Sfmax".</summary>
		private const string StrIdColSFmax = "colSFmax";

		/// <summary>Identifies the column "Smax".</summary>
		private const string StrIdColSmax = "colSmax";

		/// <summary>Identifies the column "SumQualityObserver".</summary>
		private const string StrIdColSumQualityObserver = "colSumQualityObserver";

		/// <summary>Identifies the column "Time".</summary>
		private const string StrIdColTime = "colTime";

		/// <summary>Identifies the column "ToleranceOffset".</summary>
		private const string StrIdColToleranceOffset = "toleranceOffset";

		/// <summary>Identifies the column "TotalQuality".</summary>
		private const string StrIdColTotalQuality = "colTotalQuality";

		/// <summary>Identifies the column "UserName".</summary>
		private const string StrIdColUserName = "colUserName";

		/// <summary>Identifies the column "UserRole".</summary>
		private const string StrIdColUserRole = "colUserRole";

		/// <summary>Identifies the column "WorkIntegral".</summary>
		private const string StrIdColWorkIntegral = "colWorkIntegral";

		#endregion

		/// <summary>The container for disposal.</summary>
		private IContainer components;

		#region .ctors

		static GridProcessResult()
		{
			Logger = LogManager.GetLogger(typeof (GridProcessResult));
		}

		/// <summary>Initializes a new instance of the <see cref="GridProcessResult"/> class.</summary>
		/// <exception cref="TypeInitializationException">An exception occurred while initializing a new instance.</exception>
		public GridProcessResult()
		{
			InitializeComponent();
			InitControl();
		}

		/// <summary>Initializes a new instance of the <see cref="GridProcessResult"/> class.</summary>
		/// <param name="container">The <see cref="IContainer"/> to use.</param>
		/// <exception cref="ObjectDisposedException">The <paramref name="container"/> was already disposed.</exception>
		/// <exception cref="TypeInitializationException">An exception occurred while initializing a new instance.</exception>
		public GridProcessResult(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}

			InitializeComponent();
			InitControl();
		}

		#endregion

		#region Properties

		/// <summary>Gets or sets the related <see cref="ILog"/>.</summary>
		private static ILog Logger { get; set; }

		#endregion

		#region Methods

		/// <summary>Removes each of the column filters of the grid.</summary>
		/// <exception cref="InvalidOperationException">The instance belongs to another thread.</exception>
		public void ClearPressControlAndAxisFilter()
		{
			UltraGridBand mainBand = DisplayLayout.Bands[0];
			mainBand.ColumnFilters[StrIdColAxis].ClearFilterConditions();
			mainBand.ColumnFilters[StrIdColController].ClearFilterConditions();
		}

		/// <summary>Clears any <see cref="ProductInformation"/> based filter.</summary>
		/// <exception cref="InvalidOperationException">The instance belongs to another thread.</exception>
		public void ClearProductInformationFilter()
		{
			UltraGridBand mainBand = DisplayLayout.Bands[0];
			mainBand.ColumnFilters[StrIdColIdent1].ClearFilterConditions();
			mainBand.ColumnFilters[StrIdColIdent2].ClearFilterConditions();
			mainBand.ColumnFilters[StrIdColIdent3].ClearFilterConditions();
			mainBand.ColumnFilters[StrIdColIdent4].ClearFilterConditions();
		}

		/// <summary>Fills the grid with data.</summary>
		/// <param name="processResultHistory">The <see cref="ProcessResultHistory"/> specifying the data to insert.</param>
		/// <exception cref="ArgumentOutOfRangeException">An identity (<see cref="ProductInformation.GetIdent"/>) of the current <see cref="ProductInformation"/> was out of range.</exception>
		/// <exception cref="ArgumentException">Cannot handle the result package's quality.</exception>
		/// <exception cref="InvalidOperationException">The instance belongs to another thread.</exception>
		/// <exception cref="InvalidEnumArgumentException">The current host's bus type is invalid.</exception>
		public void FillData(ProcessResultHistory processResultHistory)
		{
			DataSourceGrid.Rows.Clear();

			if (processResultHistory == null)
			{
				return;
			}

			try
			{
				foreach (ProcessResultBase processResult in processResultHistory.ProcessResults)
				{
					try
					{
						// Row (in data source)
						UltraDataRow row = DataSourceGrid.Rows.Add();
						row.Tag = processResult;
						row.SetCellValue(StrIdColController, processResult.PressControl.HostName);

						row.SetCellValue(StrIdColTotalQuality, Resources.StrQualityIsNotAvailable);
						switch (processResult.TotalQuality)
						{
							case ProcessResultQuality.IsOk:
								row.SetCellValue(StrIdColTotalQuality, Resources.StrQualityIsOk);
								break;
							case ProcessResultQuality.IsNotOk:
								row.SetCellValue(StrIdColTotalQuality, Resources.StrQualityIsNotOk);
								break;
						}

						row.SetCellValue(StrIdColQualityResult, Resources.StrQualityIsNotAvailable);
						row.SetCellValue(StrIdColSumQualityObserver, Resources.StrQualityIsNotAvailable);
						switch (processResult.SummarizedQualityObserver)
						{
							case QualityObserver.IsOk:
								row.SetCellValue(StrIdColSumQualityObserver, Resources.StrQualityIsOk);
								break;
							case QualityObserver.IsNotOk:
								row.SetCellValue(StrIdColSumQualityObserver, Resources.StrQualityIsNotOk);
								break;
						}

						row.SetCellValue(StrIdColIdent1, processResult.ProductInformation.GetIdent(0));
						row.SetCellValue(StrIdColIdent2, processResult.ProductInformation.GetIdent(1));
						row.SetCellValue(StrIdColIdent3, processResult.ProductInformation.GetIdent(2));
						row.SetCellValue(StrIdColIdent4, processResult.ProductInformation.GetIdent(3));
						row.SetCellValue(StrIdColTime, processResult.Timestamp.Value);
						row.SetCellValue(StrIdColUserName, processResult.PressControlProperties.LoggedInUserName);
						row.SetCellValue(StrIdColUserRole, processResult.PressControlProperties.LoggedInUserRole);
						row.SetCellValue(StrIdColProjectName, processResult.RelatedProjectName);

						var pressResultPackage = processResult as PressResultPackage;

						if (pressResultPackage != null)
						{
							switch (pressResultPackage.SupervisionResult.QualityResult)
							{
								case QualityResult.IsOk:
									row.SetCellValue(StrIdColQualityResult, Resources.StrQualityIsOk);
									break;
								case QualityResult.IsNotOk:
									row.SetCellValue(StrIdColQualityResult, Resources.StrQualityIsNotOk);
									break;
							}

							row.SetCellValue(StrIdColAxis, pressResultPackage.Axis.ZeroBasedNumber);
							if (pressResultPackage.CurveFile != null)
							{
								row.SetCellValue(StrIdColCurveId, pressResultPackage.CurveFile.Id);
							}

							row.SetCellValue(StrIdColFmax, pressResultPackage.SupervisionResult.MaxForce);
							row.SetCellValue(StrIdColFSmax, pressResultPackage.SupervisionResult.ForceAtMaxStroke);
							row.SetCellValue(StrIdColSmax, pressResultPackage.SupervisionResult.MaxStroke);
							row.SetCellValue(StrIdColSFmax, pressResultPackage.SupervisionResult.StrokeAtMaxForce);
							row.SetCellValue(StrIdColWorkIntegral, pressResultPackage.SupervisionResult.WorkIntegral);
							row.SetCellValue(StrIdColToleranceOffset, pressResultPackage.SupervisionResult.ToleranceOffset);
							row.SetCellValue(StrIdColDatasetName, pressResultPackage.DatasetName_NT);
						}
					}
					catch (Exception ex)
					{
						if (processResult != null)
						{
							Logger.Error("Error at ProcessResultBase = " + processResult.InstanceId, ex);
						}
						else
						{
							Logger.Error(ex);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
			}
		}

		/// <summary>Determines whether the user has selected any <see cref="ProcessResultBase"/> instances derived from <see cref="PressResultPackage"/>.</summary>
		/// <returns>
		/// <c>true</c> if any <see cref="ProcessResultBase"/> instances derived from <see cref="PressResultPackage"/> were selected; otherwise, <c>false</c>.
		/// </returns>
		/// <exception cref="InvalidOperationException">The instance belongs to another thread.</exception>
		public bool IsAxisDependedResultSelected()
		{
			var rows = Selected.Rows;
			if (rows != null && rows.Count > 0)
			{
				foreach (UltraGridRow row in rows)
				{
					var rowDataListObject = row.ListObject as UltraDataRow;
					if (rowDataListObject != null)
					{
						var result = rowDataListObject.Tag as PressResultPackage;
						if (result != null)
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>Selects the first row within the grid.</summary>
		/// <exception cref="InvalidOperationException">The instance belongs to another thread.</exception>
		public void SelectFirstRow()
		{
			ActiveRow = null;
			Selected.Rows.Clear();

			UltraGridRow[] filteredRows = Rows.GetFilteredInNonGroupByRows();
			if (filteredRows.Length > 0)
			{
				filteredRows[0].Selected = true;
				filteredRows[0].Activated = true;
			}
		}

		/// <summary>Sets the filter specified by a <see cref="PressControlAndAxisFilter"/> instance.</summary>
		/// <param name="filter">The filter instance to apply.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="filter"/> is <see langword="null"/>.</exception>
		/// <exception cref="InvalidOperationException">The instance belongs to another thread.</exception>
		public void SetPressControlAndAxisFilter(PressControlAndAxisFilter filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			ClearPressControlAndAxisFilter();

			UltraGridBand mainBand = DisplayLayout.Bands[0];

			switch (filter.FilterLevel)
			{
				// Filter level 0 => no filter => show everything!

				case 1:
					mainBand.ColumnFilters[StrIdColController].FilterConditions.Add(FilterComparisionOperator.Equals, filter.PressControlForFilterLevel.HostName);
					break;

				case 2:
					mainBand.ColumnFilters[StrIdColController].FilterConditions.Add(FilterComparisionOperator.Equals, filter.PressControlForFilterLevel.HostName);
					const string strAxisFilter = null;
					string axisZeroBasedNumber = filter.AxisForFilterLevel != null ? filter.AxisForFilterLevel.ZeroBasedNumber.ToString(CultureInfo.InvariantCulture) : strAxisFilter;
					mainBand.ColumnFilters[StrIdColAxis].FilterConditions.Add(FilterComparisionOperator.Equals, axisZeroBasedNumber);
					break;
			}
		}

		/// <summary>Sets the filter specified by a <see cref="ProductInformationFilter"/> instance.</summary>
		/// <param name="filter">The filter instance to apply.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="filter"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException">An identity (<see cref="ProductInformation.GetIdent"/>) of the current <see cref="ProductInformation"/> was out of range.</exception>
		/// <exception cref="InvalidOperationException">The instance belongs to another thread.</exception>
		public void SetProductInformationFilter(ProductInformationFilter filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			ClearProductInformationFilter();

			UltraGridBand mainBand = DisplayLayout.Bands[0];

			for (ProductInformationFilter currentFilter = filter; currentFilter.ParentFilter != null; currentFilter = currentFilter.ParentFilter)
			{
				// Translate ident index to column key
				int identIndex = currentFilter.IdentIndexForFilterLevel;
				string columnKey = MapIdentIndexToColumnKey(identIndex);
				mainBand.ColumnFilters[columnKey].FilterConditions.Add(FilterComparisionOperator.Equals, currentFilter.IdentValueForFilterLevel);
			}
		}

		/// <summary>Initializes the layout of a <see cref="DisplayLayout"/> instance.</summary>
		/// <exception cref="InvalidOperationException">The instance belongs to another thread.</exception>
		protected override void InitLayout()
		{
			base.InitLayout();

			DisplayLayout.GroupByBox.Hidden = true;
			
			DrawFilter = new SortIndicatorDrawFilter(Properties.Resources.ZentanorSortAscend16, Properties.Resources.ZentanorSortDescend16);

			DisplayLayout.ViewStyle = ViewStyle.SingleBand;
		}

		/// <summary>Reports that the <see cref="DisplayLayout"/> has been initialized.</summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">The <see cref="InitializeLayoutEventArgs"/> associated with this event.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="e"/> argument cannot be <see langword="null"/>.</exception>
		protected override void OnGridControlBaseInitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// Base properties
			UltraGridBand mainBand = e.Layout.Bands[0];
			ColumnsCollection cols = mainBand.Columns;

			// Icon set
			ValueList valueListSeverityImages = e.Layout.ValueLists["Priorities"];
			ValueListItem addedItem = valueListSeverityImages.ValueListItems.Add(IdIconOk);
			addedItem.Appearance.Image = Properties.Resources.PressResultOk16;

			addedItem = valueListSeverityImages.ValueListItems.Add(IdIconNotOk);
			addedItem.Appearance.Image = Properties.Resources.PressResultNotOk16;

			addedItem = valueListSeverityImages.ValueListItems.Add(IdIconAxisIndependentResult);
			addedItem.Appearance.Image = Properties.Resources.AxisIndependentResult16;

			addedItem = valueListSeverityImages.ValueListItems.Add(IdTotalResultNotAvailable);
			addedItem.Appearance.Image = Properties.Resources.TotalResultNotAvailable16;

			valueListSeverityImages.DisplayStyle = ValueListDisplayStyle.DataValueAndPicture;

			e.Layout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
			e.Layout.Override.AllowDelete = DefaultableBoolean.False;
			e.Layout.Override.SelectTypeRow = SelectType.Default;

			cols[StrIdColImage].ValueList = valueListSeverityImages;

			cols[StrIdColImage].CellActivation = Activation.Disabled;
			cols[StrIdColTime].CellActivation = Activation.Disabled;

			cols[StrIdColImage].CellAppearance.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
			cols[StrIdColImage].CellAppearance.ImageHAlign = HAlign.Center;

			cols[StrIdColController].Hidden = true;

			// Captions and order
			cols[StrIdColController].Header.Caption = Resources.StrControl;
			cols[StrIdColController].Header.VisiblePosition = 0;

			cols[StrIdColAxis].Header.Caption = Resources.StrAxisId;
			cols[StrIdColAxis].Header.VisiblePosition = 1;

			cols[StrIdColImage].Header.Caption = Resources.StrIcon; // No bug, must be "StrIcon" and not "StrImage"!
			cols[StrIdColImage].Header.VisiblePosition = 2;

			cols[StrIdColTotalQuality].Header.Caption = Resources.StrTotalQuality;
			cols[StrIdColTotalQuality].Header.VisiblePosition = 3;

			cols[StrIdColQualityResult].Header.Caption = Resources.StrQualityResult;
			cols[StrIdColQualityResult].Header.VisiblePosition = 4;

			cols[StrIdColSumQualityObserver].Header.Caption = Resources.StrSumQualityObserver;
			cols[StrIdColSumQualityObserver].Header.VisiblePosition = 5;

			cols[StrIdColTime].Header.Caption = Resources.StrPointOfTime;
			cols[StrIdColTime].Header.VisiblePosition = 6;

			cols[StrIdColCurveId].Header.Caption = Resources.StrCurveId;
			cols[StrIdColCurveId].Header.VisiblePosition = 7;

			cols[StrIdColFmax].Header.Caption = Resources.StrFmax + " " + Resources.StrUnit_N;
			cols[StrIdColFmax].Header.VisiblePosition = 8;

			cols[StrIdColFSmax].Header.Caption = Resources.StrFSmax + " " + Resources.StrUnit_N;
			cols[StrIdColFSmax].Header.VisiblePosition = 9;

			cols[StrIdColSmax].Header.Caption = Resources.StrSmax + " " + Resources.StrUnit_mm;
			cols[StrIdColSmax].Header.VisiblePosition = 10;

			cols[StrIdColSFmax].Header.Caption = Resources.StrSFmax + " " + Resources.StrUnit_mm;
			cols[StrIdColSFmax].Header.VisiblePosition = 11;

			cols[StrIdColToleranceOffset].Header.Caption = Resources.StrToleranceOffset + " " + Resources.StrUnit_mm;
			cols[StrIdColToleranceOffset].Header.VisiblePosition = 12;
			cols[StrIdColToleranceOffset].Hidden = true;

			cols[StrIdColWorkIntegral].Header.Caption = Resources.StrWorkIntegral + " " + Resources.StrUnit_J;
			cols[StrIdColWorkIntegral].Header.VisiblePosition = 13;

			cols[StrIdColDatasetName].Header.Caption = Resources.StrDatasetName;
			cols[StrIdColDatasetName].Header.VisiblePosition = 14;

			cols[StrIdColProjectName].Header.Caption = Resources.StrProjectName;
			cols[StrIdColProjectName].Header.VisiblePosition = 15;

			cols[StrIdColUserName].Header.Caption = Resources.StrUserName;
			cols[StrIdColUserName].Header.VisiblePosition = 16;

			cols[StrIdColUserRole].Header.Caption = Resources.StrUserRole;
			cols[StrIdColUserRole].Header.VisiblePosition = 17;

			cols[StrIdColIdent1].Header.Caption = Resources.StrIdent + " " + "1";
			cols[StrIdColIdent1].Header.VisiblePosition = 18;
			cols[StrIdColIdent1].Hidden = true;

			cols[StrIdColIdent2].Header.Caption = Resources.StrIdent + " " + "2";
			cols[StrIdColIdent2].Header.VisiblePosition = 19;
			cols[StrIdColIdent2].Hidden = true;

			cols[StrIdColIdent3].Header.Caption = Resources.StrIdent + " " + "3";
			cols[StrIdColIdent3].Header.VisiblePosition = 20;
			cols[StrIdColIdent3].Hidden = true;

			cols[StrIdColIdent4].Header.Caption = Resources.StrIdent + " " + "4";
			cols[StrIdColIdent4].Header.VisiblePosition = 21;
			cols[StrIdColIdent4].Hidden = true;

			// Column formats etc
			cols[StrIdColTime].Style = ColumnStyle.DateTimeWithoutDropDown;
			string strDateTimeFormat = DateTimeExtensions.GetDateTimeFormatWithMilliseconds();
			cols[StrIdColTime].Format = strDateTimeFormat;
			cols[StrIdColTime].FormatInfo = CultureInfo.CurrentCulture;
			cols[StrIdColTime].Width = 180;

			// Special columns
			foreach (UltraGridColumn column in cols)
			{
				column.CellClickAction = CellClickAction.RowSelect;
			}

			// Configure highlighting
			e.Layout.Override.ActiveCellAppearance.Reset();
			e.Layout.Override.ActiveRowAppearance.Reset();

			cols[StrIdColTime].SortIndicator = SortIndicator.None;
			cols[StrIdColIdent1].SortIndicator = SortIndicator.Default;

			base.OnGridControlBaseInitializeLayout(sender, e);
		}

		/// <summary>Maps an ident index to a column key.</summary>
		/// <param name="identIndex">The ident index to map.</param>
		/// <returns>The required column key or <see langword="null"/> if the index could not be mapped.</returns>
		private static string MapIdentIndexToColumnKey(int identIndex)
		{
			switch (identIndex)
			{
				case 0:
					return StrIdColIdent1;
				case 1:
					return StrIdColIdent2;
				case 2:
					return StrIdColIdent3;
				case 3:
					return StrIdColIdent4;
			}

			// Invalid identity value, no chance to map!
			return null;
		}

		/// <summary>Gets or sets the internal <see cref="UltraDataSource"/> of the grid.</summary>
		private UltraDataSource DataSourceGrid { get; set; }

		/// <summary>Initializes the UI of the instance.</summary>
		/// <exception cref="InvalidOperationException">The instance belongs to another thread.</exception>
		private void InitControl()
		{
			// Grid 1 setting
			DataSourceGrid = new UltraDataSource(components);
			InitializeLayout += OnGridControlBaseInitializeLayout;
			InitializeRow += OnGridProcessResultInitializeRow;
			MouseDown += OnGridProcessResultMouseDown;

			DataSourceGrid.Band.Columns.Add(StrIdColController, typeof (string));
			DataSourceGrid.Band.Columns.Add(StrIdColIdent1, typeof (string));
			DataSourceGrid.Band.Columns.Add(StrIdColIdent2, typeof (string));
			DataSourceGrid.Band.Columns.Add(StrIdColIdent3, typeof (string));
			DataSourceGrid.Band.Columns.Add(StrIdColIdent4, typeof (string));
			DataSourceGrid.Band.Columns.Add(StrIdColImage, typeof (string));

			DataSourceGrid.Band.Columns.Add(StrIdColTotalQuality, typeof (string));

			DataSourceGrid.Band.Columns.Add(StrIdColQualityResult, typeof (string));

			DataSourceGrid.Band.Columns.Add(StrIdColSumQualityObserver, typeof (string));
			DataSourceGrid.Band.Columns.Add(StrIdColAxis, typeof (int));
			DataSourceGrid.Band.Columns.Add(StrIdColTime, typeof (DateTime));
			DataSourceGrid.Band.Columns.Add(StrIdColCurveId, typeof (string));
			DataSourceGrid.Band.Columns.Add(StrIdColFSmax, typeof (double));
			DataSourceGrid.Band.Columns.Add(StrIdColFmax, typeof (double));
			DataSourceGrid.Band.Columns.Add(StrIdColSFmax, typeof (double));
			DataSourceGrid.Band.Columns.Add(StrIdColSmax, typeof (double));
			DataSourceGrid.Band.Columns.Add(StrIdColWorkIntegral, typeof (double));
			DataSourceGrid.Band.Columns.Add(StrIdColToleranceOffset, typeof (double));
			DataSourceGrid.Band.Columns.Add(StrIdColUserName, typeof (string));
			DataSourceGrid.Band.Columns.Add(StrIdColUserRole, typeof (string));
			DataSourceGrid.Band.Columns.Add(StrIdColDatasetName, typeof (string));
			DataSourceGrid.Band.Columns.Add(StrIdColProjectName, typeof (string));
			DataSourceGrid.Rows.SetCount(1000000);

			DisplayLayout.LoadStyle = LoadStyle.LoadOnDemand;
			DataSource = DataSourceGrid;
		}

		/// <summary>Reports that an <see cref="UltraGridRow"/> instance will be / was initialized.</summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">The <see cref="InitializeRowEventArgs"/> associated with this event.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="e"/> is <see langword="null"/>.</exception>
		private void OnGridProcessResultInitializeRow(object sender, InitializeRowEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			var row = e.Row.ListObject as UltraDataRow;
			if (row == null)
			{
				return;
			}

			UltraGridCell imageCell = e.Row.Cells[StrIdColImage];
			string image = string.Empty;

			// PressResultPackage
			var result = row.Tag as PressResultPackage;
			if (result != null)
			{
				switch (result.TotalQuality)
				{
					case ProcessResultQuality.IsOk:
						image = IdIconOk;
						break;
					case ProcessResultQuality.IsNotOk:
						image = IdIconNotOk;
						break;
					case ProcessResultQuality.IsNotAvailable:
						image = IdTotalResultNotAvailable;
						break;
				}
			}

			var axisIndependentResult = row.Tag as AxisIndependentResultPackage;
			if (axisIndependentResult != null)
			{
				switch (axisIndependentResult.TotalQuality)
				{
					case ProcessResultQuality.IsOk:
						image = IdIconAxisIndependentResult;
						break;
					case ProcessResultQuality.IsNotOk:
						image = IdIconNotOk;
						break;
					case ProcessResultQuality.IsNotAvailable:
						image = IdTotalResultNotAvailable;
						break;
				}
			}

			imageCell.Value = image;
		}

		/// <summary>Reports that a mouse button was pressed over the grid.</summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> associated with this event.</param>
		private void OnGridProcessResultMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Select row, if cell was clicked. To activate custom grid menu.
				UIElement elem = DisplayLayout.UIElement.ElementFromPoint(e.Location);

				if (elem == null || elem.Parent == null)
				{
					return;
				}

				ISelectableItem item = elem.SelectableItem;

				var row = item as UltraGridRow;
				if (row != null)
				{
					row.Selected = true;
				}
			}
		}

		#endregion

		/// <summary>Disposes the control and the components.</summary>
		/// <param name="disposing">Whether to dispose the control.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>Initializes the components of the instance.</summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
