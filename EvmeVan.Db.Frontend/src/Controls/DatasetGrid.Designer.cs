using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using log4net;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Utilities;

namespace EvmeVan.Db.Frontend.UI.Controls
{
	/// <summary>
	/// Grid control to list datasets and allow user can select for send to criteria form.
	/// </summary>
	[ToolboxItem(true)]
	internal class DatasetGrid : GridControlBase
	{
		/// <summary>
		/// Item name column
		/// </summary>
		private const string StrIdColumnItemName = "itemName";

		#region Constructor

		/// <summary>
		/// Initialize logger.
		/// </summary>
		static DatasetGrid()
		{
			Logger = LogManager.GetLogger(typeof(DatasetGrid));
		}

		/// <summary>
		/// Create new DatasetGrid control
		/// </summary>
		public DatasetGrid()
		{
			InitializeComponent();
			InitControl();
		}
		#endregion
		#region Methods
		/// <summary>
		/// Fill data from DataSourceParameter for grid.
		/// </summary>
		public void FillData(SearchCriteriaSelectListPattern searchCriteriaSelectListPattern)
		{
			DataSourceGrid.Rows.Clear();

			if (searchCriteriaSelectListPattern == null)
			{
				if (Logger.IsDebugEnabled)
				{
					Logger.Debug("Parameter is Nullable.");
				}
				return;
			}

			SearchCriteriaSelectListPattern = searchCriteriaSelectListPattern;

			//load search items.
			this.FillData(SearchCriteriaSelectListPattern.GetAllSearchItems());
		}
		#endregion
		#region Overrides

		/// <summary>
		/// Occurs after a cell's value has been updated, either through user action or code.
		/// Row is dirty if there are some change.
		/// </summary>
		/// <param name="sender">Sender control</param>
		/// <param name="e">Event Argument</param>
		protected override void OnDataSourceGridCellDataUpdated(object sender, CellDataUpdatedEventArgs e)
		{
			//Check if checkbox change.
			bool available = (bool)e.NewValue;

			var itemName = e.Row.GetCellValue(StrIdColumnItemName);
			if (itemName != null)
			{
				foreach (var item in SearchCriteriaSelectListPattern.GetAllSearchItems())
				{
					if (itemName.Equals(item.Name))
					{
						item.Set = available;
					}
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
			columns[StrIdColumnImage].CellAppearance.Image = Properties.Resources.Dataset16;
			columns[StrIdColumnImage].CellAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;

			//Column Item Name
			columns[StrIdColumnItemName].Header.Caption = Resources.StrDatasetName; //"Attribute";
			columns[StrIdColumnItemName].CellClickAction = CellClickAction.RowSelect; //Not allow to edit attribute name.
			base.OnGridControlBaseInitializeLayout(sender, e);
		}
		#endregion
		#region Properties
		/// <summary>
		/// Logger for this class
		/// </summary>
		private static ILog Logger { get; set; }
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
			}

		}

		/// <summary>
		/// Initialize Component.
		/// </summary>
		private void InitControl()
		{
			PropertyName = "SearchCriteriaDataSet";

			InitializeLayout += OnGridControlBaseInitializeLayout;

			//Add column.			
			DataSourceGrid.Band.Columns.Add(StrIdColumnItemName, typeof(string));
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
		#endregion
	}

}
