using System;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using log4net;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Utilities;

namespace EvmeVan.Db.Frontend.UI.Controls
{
	/// <summary>
	/// Grid control to list parameters and allow user can select for send to criteria form.
	/// </summary>
	[ToolboxItem(true)]
	internal class ParameterFromToGrid : GridControlBase
	{		
		/// <summary>
		/// From column
		/// </summary>
		protected const string StrIdColumnFrom = "colFrom";

		/// <summary>
		/// Item name column
		/// </summary>
		protected const string StrIdColumnItemName = "itemName";

		/// <summary>
		/// To column
		/// </summary>
		protected const string StrIdColumnTo = "colTo";

		/// <summary>
		/// Logger for this class
		/// </summary>
		private static ILog Logger { get; set; }

		#region Constructor

		/// <summary>
		/// Initialize logger.
		/// </summary>
		static ParameterFromToGrid()
		{
			Logger = LogManager.GetLogger(typeof(ParameterFromToGrid));
		}

		/// <summary>
		/// Create new ParameterFromToGrid control
		/// </summary>
		public ParameterFromToGrid()
		{
			//Initial component ui
			InitializeComponent();
			InitControl();
		}
		#endregion
		#region Methods
		/// <summary>
		/// Fill data from DataSourceParameter for grid.
		/// </summary>
		public void FillData(SearchCriteriaSelectList searchCriteria)
		{
			DataSourceGrid.Rows.Clear();
			if (searchCriteria == null)
			{
				Logger.Error("Parameter is Nullable.");
				return;
			}
			SearchCriteriaSelectList = searchCriteria;
			FillData(SearchCriteriaSelectList.GetAllSearchItems());
		}
		#endregion
		#region Overrides
		/// <summary>
		/// Occurs after a cell's value has been updated, either through user action or code.
		/// </summary>
		/// <param name="sender">Sender control</param>
		/// <param name="e">Event Argument</param>
		protected override void OnDataSourceGridCellDataUpdated(object sender, CellDataUpdatedEventArgs e)
		{
			var searchItem = e.Row.Tag as SearchItemValueRange;

			if (e.Column.Key.Equals(StrIdColumnCheckbox))
			{
				var dataCheck = (bool)e.NewValue;

				if (searchItem != null)
				{
					searchItem.Set = dataCheck;
				}
				else
				{
					Logger.Warn("ColumnID=" + searchItem + " SearchItemValueRange shouldn't be null.");
				}
			}
			else if (e.Column.Key.Equals(StrIdColumnFrom))
			{
				if (searchItem != null)
				{
					searchItem.MinValue = (double)e.NewValue;
				}
				else
				{
					Logger.Warn("ColumnID=colFrom SearchItemValueRange shouldn't be null.");
				}
			}
			else if (e.Column.Key.Equals(StrIdColumnTo))
			{
				if (searchItem != null)
				{
					searchItem.MaxValue = (double)e.NewValue;
				}
				else
				{
					Logger.Warn("ColumnID=colTo SearchItemValueRange shouldn't be null.");
				}
			}
			base.OnDataSourceGridCellDataUpdated(sender, e);
		}

		/// <summary>
		/// Layout the columns.
		/// </summary>
		/// <param name="sender">Sender control</param>
		/// <param name="e">Event Argument</param>
		protected override void OnGridControlBaseInitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			var band = e.Layout.Bands[0];

			var columns = band.Columns;

			//Column Icon
			columns[StrIdColumnImage].CellAppearance.Image = Properties.Resources.ParameterNoAxis16;
			columns[StrIdColumnImage].CellAppearance.ImageHAlign = HAlign.Center;

			//Column Item Name
			columns[StrIdColumnItemName].Header.Caption = Resources.StraParameterName; //"Attribute";

			//  Column From To
			columns[StrIdColumnFrom].Header.Caption = Resources.StrFromUpper;
			columns[StrIdColumnTo].Header.Caption = Resources.StrToUpper;
			columns[StrIdColumnItemName].CellClickAction = CellClickAction.RowSelect; //Not allow to edit attribute name.			
			columns[StrIdColumnFrom].CellClickAction = CellClickAction.EditAndSelectText;
			columns[StrIdColumnTo].CellClickAction = CellClickAction.EditAndSelectText;
			columns[StrIdColumnFrom].Nullable = Infragistics.Win.UltraWinGrid.Nullable.Disallow;
			columns[StrIdColumnFrom].NullText = "0";
			columns[StrIdColumnTo].Nullable = Infragistics.Win.UltraWinGrid.Nullable.Disallow;
			columns[StrIdColumnTo].NullText = "0";
			columns[StrIdColumnFrom].Style = ColumnStyle.DoubleWithSpin;
			columns[StrIdColumnTo].Style = ColumnStyle.DoubleWithSpin;
			var ci = System.Globalization.CultureInfo.CurrentCulture;
			columns[StrIdColumnFrom].Format = "N";
			columns[StrIdColumnFrom].FormatInfo = ci;
			columns[StrIdColumnFrom].MaskInput = NumericEditorDoubleCustom.MaskDoubleNegativeSixTwo;
			columns[StrIdColumnTo].Format = "N";
			columns[StrIdColumnTo].FormatInfo = ci;
			columns[StrIdColumnTo].MaskInput = NumericEditorDoubleCustom.MaskDoubleNegativeSixTwo;
			base.OnGridControlBaseInitializeLayout(sender, e);
		}
		#endregion
		#region Private Methods

		/// <summary>
		/// Fill data from DataSourceParameter.
		/// </summary>
		private void FillData(SearchItem[] searchItemArray)
		{
			if (searchItemArray == null)
			{
				Logger.Error("Parameter is Null.");
				return;
			}
			IsDirty = false;


			foreach (var searchItem in searchItemArray)
			{
				if (!searchItem.Visible)
				{
					if (Logger.IsDebugEnabled)
					{
						Logger.Debug("SearchItem not visible: " + searchItem.Name);
					}
					continue;
				}
				var row = DataSourceGrid.Rows.Add();
				row.SetCellValue(StrIdColumnItemName, searchItem.Name);
				row.SetCellValue(StrIdColumnCheckbox, searchItem.Set);

				var searchItemValueRange = searchItem as SearchItemValueRange;
				if (searchItemValueRange != null)
				{
					row.SetCellValue(StrIdColumnFrom, searchItemValueRange.MinValue);
					row.SetCellValue(StrIdColumnTo, searchItemValueRange.MaxValue);
				}
				row.Tag = searchItem;
			}
		}

		/// <summary>
		/// Initialize visual component.
		/// </summary>
		private void InitControl()
		{
			PropertyName = "SearchCriteriaParameter";
			InitializeLayout += OnGridControlBaseInitializeLayout;
			BeforeExitEditMode += OnParameterFromToGridBeforeExitEditMode;

			var columns = DataSourceGrid.Band.Columns;

			//Add column.			
			columns.Add(StrIdColumnItemName, typeof(string));
			var columnFrom = columns.Add(StrIdColumnFrom, typeof(double));
			columnFrom.DefaultValue = .0f;
			columnFrom.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
			var columnTo = columns.Add(StrIdColumnTo, typeof(double));
			columnTo.DefaultValue = .0f;
			columnTo.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
		}
		#endregion
		#region Event handlers
		/// <summary>
		/// Initialize component.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)this).BeginInit();
			this.SuspendLayout();

			((System.ComponentModel.ISupportInitialize)this).EndInit();
			this.ResumeLayout(false);

		}

		#region Events of grid (BeforeExitEditMode)

		/// <summary>
		/// Before cell exit edit mode.
		/// </summary>
		/// <param name="sender">Sender control</param>
		/// <param name="e">Event Argument</param>
		private void OnParameterFromToGridBeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
		{
			//if cancelling quit
			if (e.CancellingEditOperation)
			{
				return;
			}
			//Only check for cell ColFrom and ColTo

			if (!ActiveCell.Column.Key.Equals(StrIdColumnFrom) && !ActiveCell.Column.Key.Equals(StrIdColumnTo)) return;
			if (StringHelper.HasDigit(ActiveCell.Text)) return;
			//Force exit.
			if (e.ForceExit)
			{
				ActiveCell.CancelUpdate();
			}
			else
			{
				//Cancel update
				ActiveCell.CancelUpdate();
			}
		}
		#endregion
		#endregion
	}
}
