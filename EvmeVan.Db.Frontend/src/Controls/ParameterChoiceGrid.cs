/*
 * Lists choice-type search items in a grid, one row per visible item, with a checkbox, the item
 * name and a drop-down of that item's choices. The public FillData stores the criteria list and
 * passes its items to the private FillData, which keeps a cloned snapshot of them, fills the rows
 * and tags each row with its SearchItemChoice. When the grid initializes a row, a drop-down list
 * is built from the tagged item's choices. Cell edits are written back to the tagged item, and the
 * snapshot is used when a row is unchecked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using log4net;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Utilities;

namespace EvmeVan.Db.Frontend.UI.Controls
{
	/// <summary>
	/// Grid to show list of choices.
	/// </summary>
	[ToolboxItem(true)]
	internal class ParameterChoiceGrid : GridControlBase
	{
		/// <summary>
		/// Logger for this class
		/// </summary>
		private static ILog Logger { get; set; }

		#region Constructor

		/// <summary>
		/// Initialize logger.
		/// </summary>
		static ParameterChoiceGrid()
		{
			Logger = LogManager.GetLogger(typeof(ParameterChoiceGrid));
		}

		/// <summary>
		/// Create new ParameterChoiceGrid control
		/// </summary>
		public ParameterChoiceGrid()
		{
			InitializeComponent();
			InitControl();
		}
		#endregion
		#region Methods

		/// <summary>
		/// Fill data for grid.
		/// </summary>
		public void FillData(SearchCriteriaSelectList searchCriteria)
		{
			// Rows are cleared before the null check, so passing null leaves the grid empty.
			DataSourceGrid.Rows.Clear();

			if (searchCriteria == null)
			{
				Logger.Error("Parameter is Nullable.");
				return;
			}

			SearchCriteriaSelectList = searchCriteria;
			//load search items.
			FillData(SearchCriteriaSelectList.GetAllSearchItems());
		}
		#endregion
		#region Properties
		/// <summary>
		/// Clone of search item array as of initialization. (used to see changes)
		/// </summary>
		public SearchItemChoice[] SearchItemChoiceClone
		{
			get { return _searchItemArrayClone; }
		}
		#endregion
		#region Members
		/// <summary>
		/// Single Choice column
		/// </summary>
		protected const string StrIdColumnChoice = "colChoice";
		
		/// <summary>
		/// Item name column
		/// </summary>
		protected const string StrIdColumnItemName = "itemName";
		/// <summary>
		/// Array of search items cloned from initialized component (original)
		/// </summary>

		private SearchItemChoice[] _searchItemArrayClone;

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
			var searchItem = e.Row.Tag as SearchItemChoice;

			// Only the checkbox and choice columns change the model; edits to other columns go
			// straight to the base handler.
			if (e.Column.Key.Equals(StrIdColumnCheckbox))
			{
				var available = (bool)e.NewValue;

				if (searchItem != null)
				{
					searchItem.Set = available;

					if (available)
					{
						// Checking a row with no selected choice picks the first one, e.g. choices
						// ["Low", "High"] give "Low" in both the item and the cell. With no
						// choices, nothing is selected.
						if (string.IsNullOrEmpty(searchItem.SelectedChoiceText) && searchItem.GetChoiceItems().Length > 0)
						{
							searchItem.SelectedChoiceText = searchItem.GetChoiceItems()[0];
							e.Row.SetCellValue(StrIdColumnChoice, searchItem.SelectedChoiceText);
						}
					}
					else
					{
						// On uncheck, the item is matched to its snapshot by name. If the item had
						// no choice when loaded, its choice is reset to null, because the
						// drop-down cannot select a blank. The cell text is left unchanged.
						foreach (var item in _searchItemArrayClone)
						{
							if (item.Name.Equals(searchItem.Name))
							{
								//Because combobox of choice not can select blank, so set empty manually.
								if (string.IsNullOrEmpty(item.SelectedChoiceText))
								{
									searchItem.SelectedChoiceText = null;
								}
							}
						}
					}
				}
				else
				{
					Logger.Warn("ColumnID=colChoice SearchItemChoice shouldn't be null.");
				}
			}
			else if (e.Column.Key.Equals(StrIdColumnChoice))
			{
				if (searchItem != null)
				{
					searchItem.SelectedChoiceText = (string)e.NewValue;
				}
				else
				{
					Logger.Warn("ColumnID=colChoice SearchItemChoice shouldn't be null.");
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

			//  Column Choice            
			columns[StrIdColumnChoice].Header.Caption = Resources.StrChoice;
			columns[StrIdColumnItemName].CellClickAction = CellClickAction.RowSelect; //Not allow to edit attribute name.
			columns[StrIdColumnChoice].CellClickAction = CellClickAction.RowSelect;
			// An empty choice cell is stored as an empty string, not as null.
			columns[StrIdColumnChoice].Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;

			columns[StrIdColumnChoice].Style = ColumnStyle.DropDownList;
			// This replaces the RowSelect set above, so the last assignment decides how a click on
			// a choice cell behaves.
			columns[StrIdColumnChoice].CellClickAction = CellClickAction.CellSelect;
			base.OnGridControlBaseInitializeLayout(sender, e);
		}
		#endregion
		#region Static methods
		/// <summary>
		/// Builds a one-column table, named after the item and keyed by
		/// Resources.StrComboBoxCriteria, with one row per choice. An item with no choices gives a
		/// table with the column but no rows.
		/// </summary>
		private static DataTable CreateCriteriaCombobox(SearchItemChoice searchItemChoice)
		{
			DataTable resultDataSource = null;
			try
			{
				resultDataSource = new DataTable(searchItemChoice.Name) { Locale = CultureInfo.InvariantCulture };
				resultDataSource.Columns.Add(Resources.StrComboBoxCriteria, typeof(string));
				if (searchItemChoice.GetChoiceItems().Count() > 0)
				{
					foreach (var item in searchItemChoice.GetChoiceItems())
					{
						resultDataSource.Rows.Add(item);
					}
					// Marks the added rows as unchanged so the table starts with no pending
					// changes.
					resultDataSource.AcceptChanges();
				}
			}
			catch (Exception exception)
			{
				Logger.Error(exception);
				if (resultDataSource != null)
				{
					resultDataSource.Dispose();
				}
			}
			return resultDataSource;
		}
		#endregion
		#region Private Methods		
		/// <summary>
		/// Fill data to row.
		/// </summary>
		private void FillData(IEnumerable<SearchItem> searchItemArray)
		{
			if (searchItemArray == null)
			{
				Logger.Error("Parameter is Null.");
				return;
			}
			// Cast requires every item to be a SearchItemChoice; any other type throws
			// InvalidCastException before any row is added.
			_searchItemArrayClone = XmlToolkit.Clone(searchItemArray.Cast<SearchItemChoice>().ToArray());
			IsDirty = false;

			// Invisible items are skipped, so grid rows may be fewer than the items and grid
			// indexes do not line up with array indexes.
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

				var searchItemChoice = searchItem as SearchItemChoice;
				if (searchItemChoice != null)
				{
					// Only a null choice gets the default. An empty string is shown as it is.
					if (searchItemChoice.SelectedChoiceText != null)
					{
						row.SetCellValue(StrIdColumnChoice, searchItemChoice.SelectedChoiceText);
					}
					else
					{
						if (Logger.IsDebugEnabled)
						{
							Logger.DebugFormat(CultureInfo.CurrentCulture, "No Choice selection for Parameter '{0}'. Set default value.", searchItemChoice.Name);
						}

						var cachedManageParameterCount = searchItemChoice.GetChoiceItems().Length;
						if (cachedManageParameterCount > 0)
						{
							var choiceText = searchItemChoice.GetChoiceItems()[0];
							// The first choice is written to the cell only. The item's
							// SelectedChoiceText stays null until the user checks the row or picks
							// a choice.
							row.SetCellValue(StrIdColumnChoice, choiceText);
						}
						else if (Logger.IsDebugEnabled)
						{
							Logger.DebugFormat(CultureInfo.CurrentCulture, "No selection choice for Parameter '{0}' exist to set to default.", searchItemChoice.Name);
						}
					}
					// The tag links the row to its item. The cell-update handler and the
					// row-initialization handler both read it; untagged rows only log a warning on
					// edit.
					row.Tag = searchItemChoice;
				}
			}
		}
		/// <summary>
		/// Initialize Component
		/// </summary>
		private void InitControl()
		{
			PropertyName = "SearchCriteriaChoiceParameter";

			InitializeLayout += OnGridControlBaseInitializeLayout;
			InitializeRow += OnParameterChoiceGridInitializeRow;
			var columns = DataSourceGrid.Band.Columns;

			//Add column.			
			columns.Add(StrIdColumnItemName, typeof(string));
			// These keys must match the ones the layout handler and the fill code use to look up
			// columns.
			columns.Add(StrIdColumnChoice, typeof(string));
		}

		/// <summary>
		/// Initialize component.
		/// </summary>
		private void InitializeComponent()
		{
			((ISupportInitialize)this).BeginInit();
			this.SuspendLayout();

			((ISupportInitialize)this).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Event handlers for initializing grid
		/// <summary>
		/// Event handler for grid event initializing row. 
		/// This is use for loading combobox datasource .
		/// </summary>
		/// <param name="sender">Sender control</param>
		/// <param name="e">Event Argument</param>
		private void OnParameterChoiceGridInitializeRow(object sender, InitializeRowEventArgs e)
		{
			var rowIndex = e.Row.Index;
			// The grid row is matched to its data row by item name. With duplicate names, the
			// first tagged data row with that name supplies the choices.
			var itemName = (string)e.Row.Cells[StrIdColumnItemName].Value;
			foreach (UltraDataRow row in DataSourceGrid.Rows)
			{
				if (!row.GetCellValue(StrIdColumnItemName).Equals(itemName))
					continue;
				var searchItemChoice = row.Tag as SearchItemChoice;

				if (searchItemChoice == null)
				{
					continue;
				}

				DataTable dt = CreateCriteriaCombobox(searchItemChoice);
				if (dt != null)
				{
					UltraDropDown ultraDropDownCriteria = null;
					try
					{
						ultraDropDownCriteria = new UltraDropDown();
						ultraDropDownCriteria.SetDataBinding(dt, null);
						// Value and display use the same column, so the value stored in the cell
						// is the visible choice text.
						ultraDropDownCriteria.ValueMember = Resources.StrComboBoxCriteria;
						ultraDropDownCriteria.DisplayMember = Resources.StrComboBoxCriteria;

						// Each row gets its own drop-down, so different items offer different
						// choice lists.
						Rows[rowIndex].Cells[StrIdColumnChoice].ValueList = ultraDropDownCriteria;
					}
					catch (Exception ex)
					{
						Logger.Error("Can not create from Choice DropDown.", ex);
						if (ultraDropDownCriteria != null)
						{
							ultraDropDownCriteria.Dispose();
							// The table is disposed here only when the drop-down object was
							// created.
							dt.Dispose();
						}
					}
					// The loop stops after the first matching row whose table was built, whether
					// or not attaching the drop-down succeeded.
					break;
				}
			}
		}
		#endregion
	}
}
