/*
 * Backs a wizard tab page where the user picks either all observers or a chosen set with From/To
 * ranges in the grid. Two single-item option sets act as a radio pair and write their choice into
 * QueryDefinition.SearchCriteriaObserver.Use. Change detection compares that criterion with the
 * template clone's copy. A subordinate observer query, built from press-control and date-time
 * criteria, reports back through callbacks that move onto the UI thread with BeginInvoke before
 * the grid is refilled.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using log4net;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Wizard.Base;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
	[ToolboxItem(false)]
	public partial class TabPageProcessFurtherSearchCriteriaObserver : WizardTabPageProcessQueryBase
	{
		#region Static
		static TabPageProcessFurtherSearchCriteriaObserver()
		{
			Logger = LogManager.GetLogger(typeof(TabPageProcessFurtherSearchCriteriaObserver));
		}
		#endregion

		#region Ctor

		/// <summary>
		/// The connection is stored first, and InitControl runs only after InitializeComponent has
		/// created the controls it configures and subscribes to.
		/// </summary>
		public TabPageProcessFurtherSearchCriteriaObserver(DatabaseConnection localDatabaseConnection)
		{
			LocalDatabaseConnection = localDatabaseConnection;
			InitializeComponent();
			InitControl();
		}

		#endregion

		#region WizardCheckInterFace

		/// <summary>
		/// Checks run from cheapest to costliest: criterion Equals, then item count, then a match
		/// by name for each template item. For example, if the template holds A and B and the
		/// current definition holds A and C, B finds no name match and the method returns true.
		/// </summary>
		public override bool HasDataChanged()
		{
			ProcessResultQueryDefinition pqd = QueryDefinitionData.ProcessResultQueryTemplateClone.ProcessResultQueryDefinition;

			if (!QueryDefinition.SearchCriteriaObserver.Equals(pqd.SearchCriteriaObserver))
			{
				return true;
			}
			var itemsOriginal = QueryDefinition.SearchCriteriaObserver.GetSearchItems();
			var itemsFrontend = pqd.SearchCriteriaObserver.GetSearchItems();

			if (!itemsOriginal.Length.Equals(itemsFrontend.Length))
			{
				return true;
			}
			// Every item is cast to SearchItemValueRange, so both lists are expected to hold only
			// range items.
			var original = itemsOriginal.Cast<SearchItemValueRange>().ToList();
			foreach (SearchItemValueRange item in itemsFrontend)
			{
				var found = false;
				var hasChanged = false;
				foreach (SearchItemValueRange v in original)
				{
					if (item.Name.Equals(v.Name))
					{
						found = true;
						if (!v.Equals(item))
						{
							hasChanged = true;
							break;
						}
					}
				}
				if (!found || hasChanged)
				{
					return true;
				}
			}

			if (Logger.IsDebugEnabled)
			{
				Logger.Debug("No changes between original and Frontend data found.");
			}
			return false;
		}

		/// <summary>
		/// Index 0 is the only item in the set, and -1 means unchecked, so this is true only while
		/// the choice option is selected.
		/// </summary>
		public override bool IsNeedSubordinateQuery()
		{
			return _radioButtonChoice.CheckedIndex == 0;
		}

		/// <summary>
		/// A null argument is logged and the event is ignored, so no query starts.
		/// </summary>
		public override void OnForceSubordinateSearchEventHandler(object sender, ForceSubordinateSearchEventArgs e)
		{
			if (e == null)
			{
				Logger.Error("The ForceSubordinateSearchEventArgs is null.");
				return;
			}

			SubordinateObserverQuery(e.SearchCriteriaPressControl, e.SearchCriteriaDateTime);
		}

		#endregion

		#region WizardControlUsageInterface

		/// <summary>
		/// Setting CheckedIndex raises ValueChanged, so OnRadioItemValueChanged also runs here. It
		/// writes Use back and enables or disables the grid to match.
		/// </summary>
		protected override void LoadDataToControls()
		{
			_gridObserver.FillData(QueryDefinition.SearchCriteriaObserver);

			if (QueryDefinition.SearchCriteriaObserver.Use)
			{
				_radioButtonAll.CheckedIndex = -1;
				_radioButtonChoice.CheckedIndex = 0;
			}
			else
			{
				_radioButtonAll.CheckedIndex = 0;
				_radioButtonChoice.CheckedIndex = -1;
			}
		}

		#endregion

		#region Utils

		static private ILog Logger
		{
			get;
			set;
		}

		#endregion

		#region ControlEvents
		/// <summary>
		/// The handlers are attached before CheckedIndex is set to 0, so that first assignment
		/// already runs OnRadioItemValueChanged.
		/// </summary>
		private void InitControl()
		{
			HelpKey = OnlineHelpKey.TabPageProcessResultQueryDefinitionFurtherSearchCriteriaObserver;
			Text = Resources.StrTabTitleObserver;

			Dock = DockStyle.Fill;
			AutoScroll = true;

			_radioButtonAll.Items[0].DisplayText = Resources.StrObserverAll;
			_radioButtonChoice.Items[0].DisplayText = Resources.StrObserverChoice;

			_radioButtonAll.ValueChanged += OnRadioItemValueChanged;
			_radioButtonChoice.ValueChanged += OnRadioItemValueChanged;
			_radioButtonAll.CheckedIndex = 0;

			_gridObserver.GridDataChanged += OnGridGridDataChanged;
			_gridObserver.AutoSize = true;
		}

		private void OnGridGridDataChanged(object sender, GridControlDataChangedEventArgs e)
		{
			OnControlContentChanged(sender, new EventArgs());
		}

		/// <summary>
		/// The method only marshals itself onto the UI thread. When it is already on the UI thread
		/// it does nothing with the progress values.
		/// </summary>
		void OnQueryProgress(string title, string message, int percent, bool show)
		{
			try
			{
				if (InvokeRequired)
				{
					// Explicitly I don't use Invoke => Overhead
					BeginInvoke(new ProgressMessageNotification(OnQueryProgress),
						new object[] { title, message, percent, show });
					return;
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
			}
		}

		/// <summary>
		/// Each branch acts only when the sender now has a checked item. Setting the other set to
		/// -1 raises this handler again, but that call fails its &gt;= 0 test, which stops a loop.
		/// Content-changed is raised on every call.
		/// </summary>
		private void OnRadioItemValueChanged(object sender, EventArgs e)
		{
			UltraOptionSet ultraOptionSet = sender as UltraOptionSet;
			if (ultraOptionSet != null)
			{
				if (ultraOptionSet == _radioButtonAll)
				{
					if (_radioButtonAll.CheckedIndex >= 0)
					{
						_gridObserver.Enabled = false;
						QueryDefinition.SearchCriteriaObserver.Use = false;
						if (_radioButtonChoice != null)
						{
							_radioButtonChoice.CheckedIndex = -1;
						}
					}
				}
				else if (ultraOptionSet == _radioButtonChoice)
				{
					if (_radioButtonChoice.CheckedIndex >= 0)
					{
						_gridObserver.Enabled = true;
						QueryDefinition.SearchCriteriaObserver.Use = true;
						if (_radioButtonAll != null)
						{
							_radioButtonAll.CheckedIndex = -1;
						}
					}
				}
			}

			OnControlContentChanged(sender, e);
		}

		#endregion

		/// <summary>
		/// A data access error is shown first, and processing continues. A missing result passes a
		/// null list to Visible. The grid is refilled in every case that does not throw.
		/// </summary>
		private void OnSubordinateQueryFinished(SubordinateObserverQueryResult subordinateQueryResult, DataAccessException dataAccessException)
		{
			if (InvokeRequired)
			{
				// Explicitly I don't use Invoke => Overhead
				BeginInvoke(new SubordinateObserverQueryExecutionFinished(OnSubordinateQueryFinished),
					new object[] { subordinateQueryResult, dataAccessException });
				return;
			}

			try
			{
				if (dataAccessException != null)
				{
					ModalMessageBox.ShowErrorMessage(this, dataAccessException.Message, Resources.AppName);
				}

				if (subordinateQueryResult != null)
				{
					QueryDefinition.SearchCriteriaObserver.Visible(subordinateQueryResult.GetObserverList(), true);
				}
				else
				{
					Logger.Error("The Subordinate Observer Query finish has no Result.");
					QueryDefinition.SearchCriteriaObserver.Visible((string[])null, true);
				}

				_gridObserver.FillData(QueryDefinition.SearchCriteriaObserver);
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
			}
		}

		/// <summary>
		/// Only press-control items that are set are copied, along with both Use flags and the
		/// period bounds.
		/// </summary>
		private void SubordinateObserverQuery(SearchCriteriaSelectList searchCriteriaPressControl, SearchCriteriaDateTime searchCriteriaDateTime)
		{
			Logger.Debug("Start Subordinate query for Observer.");
			try
			{
				IDataQuery dataQuery = LocalDatabaseConnection.DatabaseConfigurationService.RequestQueryAccessToDatabase(LocalDatabaseConnection.ActiveDatabase);
				SubordinateObserverQueryDefinition soqd = dataQuery.CreateNewSubordinateObserverQuery();
				soqd.SearchCriteriaPressControl.Use = searchCriteriaPressControl.Use;
				soqd.SearchCriteriaDateTime.Use = searchCriteriaDateTime.Use;
				foreach (SearchItem pressCriteria in searchCriteriaPressControl.GetAllSearchItems())
				{
					if (pressCriteria.Set)
					{
						soqd.SearchCriteriaPressControl.Set(pressCriteria.Name, pressCriteria.Set);
					}
				}

				// From.Value and To.Value throw if either bound is null. The catch shows the error
				// and calls OnSubordinateQueryFinished(null, null), so the grid is still refilled.
				soqd.SearchCriteriaDateTime.PeriodStart = searchCriteriaDateTime.ToTimespan().From.Value;
				soqd.SearchCriteriaDateTime.PeriodEnd = searchCriteriaDateTime.ToTimespan().To.Value;

				dataQuery.StartQueryExecution(soqd, new ProgressMessageNotification(OnQueryProgress),
					new SubordinateObserverQueryExecutionFinished(OnSubordinateQueryFinished));
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
				ModalMessageBox.ShowErrorMessage(this, ex.Message, Resources.AppName);
				OnSubordinateQueryFinished(null, null);
			}
		}
	}
}
