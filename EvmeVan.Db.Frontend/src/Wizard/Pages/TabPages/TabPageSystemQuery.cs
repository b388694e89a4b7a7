/*
 * Backs a wizard tab where the user chooses between all controllers or a selection from a grid,
 * and between the total time range or an explicit one. Each choice is a pair of single-item option
 * sets that act as one radio group: checking one side clears the other to -1, enables or disables
 * the grid or time control, and copies that enabled state into the matching criterion's Use flag
 * on QueryDefinition. LoadDataToControls pushes the definition's flags and values into the
 * controls. HasDataChanged compares the definition against the template clone. Every control
 * change is passed on through OnControlContentChanged.
 */
using System;
using System.Linq;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using EvmeVan.Db.Frontend.Help;
using log4net;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
	[System.ComponentModel.ToolboxItem(false)]
	public partial class TabPageSystemQuery : WizardTabPageSystemQueryBase
	{
		#region Variables



		#endregion

		#region Contructor

		/// <summary>
		/// Initializes the <see cref="TabPageSystemQuery"/> class.
		/// </summary>
		static TabPageSystemQuery()
		{
			// One logger is shared by all instances and is set once when the type is first used.
			Logger = LogManager.GetLogger(typeof(TabPageSystemQuery));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TabPageSystemQuery"/> class.
		/// </summary>
		public TabPageSystemQuery()
		{
			InitializeComponent();
			// Must run after InitializeComponent, because it changes texts on, and attaches
			// handlers to, the controls created there.
			InitControls();
		}

		#endregion

		#region Methods



		#endregion

		#region Public

		/// <summary>
		/// Gets a value indicating whether this instance has data changed.
		/// </summary>
		public override bool HasDataChanged()
		{
			// The template clone is the reference point; every check below compares the live
			// QueryDefinition against it.
			SystemEventQueryDefinition originalDefinition = SystemEventQueryDefinitionData.SystemEventQueryTemplateClone.SystemEventQueryDefinition;

			// A change to the controller criterion or to the time range's Use flag is reported at
			// once, before any item-level comparison.
			if ((!QueryDefinition.SearchCriteriaPressControl.Equals(originalDefinition.SearchCriteriaPressControl)) || QueryDefinition.SearchCriteriaDateTime.Use != originalDefinition.SearchCriteriaDateTime.Use)
			{
				return true;
			}

			// Date and time values are compared only when at least one end of the time control
			// differs from its default, so an untouched time control never counts as a change
			// here.
			if (!_timeRangeControl.IsDefaultFrom || !_timeRangeControl.IsDefaultTo)
			{
				if (!QueryDefinition.SearchCriteriaDateTime.Equals(originalDefinition.SearchCriteriaDateTime))
				{
					return true;
				}
			}

			// Example: two current items against three original items returns true here, without
			// any item lookup.
			if (QueryDefinition.SearchCriteriaPressControl.GetSearchItems().Length != originalDefinition.SearchCriteriaPressControl.GetSearchItems().Length)
			{
				// different number of search critria.
				return true;
			}

			// This list holds the current definition's items, and each original item is looked up
			// in it.
			var filterItemListOrigninal = QueryDefinition.SearchCriteriaPressControl.GetSearchItems().ToList();

			foreach (SearchItem oriItem in originalDefinition.SearchCriteriaPressControl.GetSearchItems())
			{
				if (!filterItemListOrigninal.Contains(oriItem))
				{
					// new search criteria item was added!
					return true;
				}
				else
				{
					// IndexOf returns the first current item that the list's equality treats as
					// equal to the original item.
					int filterIndex = filterItemListOrigninal.IndexOf(oriItem);
					var newItem = filterItemListOrigninal[filterIndex];

					if (!newItem.Equals(oriItem))
					{
						// search term value changed.
						return true;
					}
				}
			}

			if (Logger.IsDebugEnabled)
			{
				Logger.Debug("No changes between original and Frontend data found.");
			}

			// Reached only when counts match and every original item was found and compared equal.
			return false;
		}

		#endregion

		#region Private

        /// <summary>
        /// Loads the data to views.
        /// </summary>
        protected override void LoadDataToControls()
        {
            // controller
            if (QueryDefinition.SearchCriteriaPressControl.Use)
            {
                // The side that is being cleared is set first, so the handler for the checked side
                // runs last and leaves the Use flag and enabled state in line with the definition.
                _radioControllerAll.CheckedIndex = -1;
                _radioControllerChoice.CheckedIndex = 0;
            }
            else
            {
                _radioControllerAll.CheckedIndex = 0;
                _radioControllerChoice.CheckedIndex = -1;
            }

            // time range
            if (QueryDefinition.SearchCriteriaDateTime.Use)
            {
                _radioTimeRangeAll.CheckedIndex = -1;
                _radioTimeRange.CheckedIndex = 0;
            }
            else
            {
                _radioTimeRangeAll.CheckedIndex = 0;
                _radioTimeRange.CheckedIndex = -1;
            }

            // The values are filled in regardless of Use, so a disabled control still shows the
            // stored criterion.
            _timeRangeControl.FillData(QueryDefinition.SearchCriteriaDateTime);
            _gridController.FillData(QueryDefinition.SearchCriteriaPressControl);
        }

		/// <summary>
		/// Gets or sets the logger.
		/// </summary>
		/// <value>
		/// The logger.
		/// </value>
		private static ILog Logger { get; set; }

		/// <summary>
		/// Inits the user controls.
		/// </summary>
		private void InitControls()
		{
            HelpKey = OnlineHelpKey.SystemEventDefinition;

			// tab page
			Text = Resources.StrTabTitleControllerTime;
			// Fill docking and AutoScroll let the page follow the host tab's size and scroll when
			// the group boxes do not fit.
			Dock = System.Windows.Forms.DockStyle.Fill;
			AutoScroll = true;

			// groupbox controllers
			_groupBoxController.Text = Resources.StrController;
			// controllers
			_radioControllerAll.Items[0].DisplayText = Resources.StrControllerAll;
			_radioControllerChoice.Items[0].DisplayText = Resources.StrControllerChoice;

			// groupbox time range
			_groupBoxTimeRange.Text = Resources.StrTimeRange;
			// time range
			_radioTimeRangeAll.Items[0].DisplayText = Resources.StrTimeRangeAll;
			_radioTimeRange.Items[0].DisplayText = Resources.StrTimeRange;			

			#region Eventhandlers

			// Both option sets of a pair share one handler, which tells them apart by the sender.
			_radioControllerAll.ValueChanged += OnRadioControllerValueChanged;
			_radioControllerChoice.ValueChanged += OnRadioControllerValueChanged;

            _radioTimeRange.ValueChanged += OnRadioTimeRangeValueChanged;
            _radioTimeRangeAll.ValueChanged += OnRadioTimeRangeValueChanged;

			_timeRangeControl.ControlDataChanged += OnTimeRangeControlControlDataChanged;
			_gridController.GridDataChanged += OnGridGridDataChanged;

			#endregion
	
            // The handlers are already attached at this point, so this default selection goes
            // through the same path as a user click.
            _radioControllerAll.CheckedIndex = 0;
            _radioTimeRangeAll.CheckedIndex = 0;
		}

		/// <summary>
		/// Called when [grid grid data changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EvmeVan.Db.Frontend.UI.Controls.GridControlDataChangedEventArgs"/> instance containing the event data.</param>
		private void OnGridGridDataChanged(object sender, GridControlDataChangedEventArgs e)
		{
			// Grid changes are reported with empty EventArgs, because the grid's own event
			// arguments are not forwarded.
			OnControlContentChanged(sender, new EventArgs());
		}

		/// <summary>
		/// Called when [radio controller value changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
		private void OnRadioControllerValueChanged(object sender, EventArgs e)
		{
			var radioButton = sender as Infragistics.Win.UltraWinEditors.UltraOptionSet;

			if (radioButton != null)
			{
                // Example: checking All disables the grid, sets Use to false and clears Choice to
                // -1. If that raises ValueChanged, this handler runs again for Choice, sees -1,
                // skips the branch and only reports the content change.
                if (radioButton == _radioControllerAll)
				{
                    if (_radioControllerAll.CheckedIndex >= 0)
                    {
                        _gridController.Enabled = false;
                        // Use is taken from the grid's Enabled state, which was set just before,
                        // so the two always agree after this branch.
                        QueryDefinition.SearchCriteriaPressControl.Use = _gridController.Enabled;

                        if (_radioControllerChoice != null)
                        {
                            _radioControllerChoice.CheckedIndex = -1;
                        }
                    }
				}
                else if (radioButton == _radioControllerChoice)
				{
                    if (_radioControllerChoice.CheckedIndex >= 0)
                    {
                        _gridController.Enabled = true;
                        QueryDefinition.SearchCriteriaPressControl.Use = _gridController.Enabled;

                        if (_radioControllerAll != null)
                        {
                            _radioControllerAll.CheckedIndex = -1;
                        }
                    }
				}
			}

			// Runs even when the sender is not an option set, or when the option set was just
			// cleared, so every change is reported.
			OnControlContentChanged(sender, e);
		}

        /// <summary>
        /// Called when [radio time range value changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnRadioTimeRangeValueChanged(object sender, EventArgs e)
        {
            var radioButton = sender as Infragistics.Win.UltraWinEditors.UltraOptionSet;

            if (radioButton != null)
            {
                // Mirrors the controller handler: the option set that becomes checked decides the
                // time control's Enabled state and SearchCriteriaDateTime.Use, and clears the
                // other option set.
                if (radioButton == _radioTimeRangeAll)
                {
                    if (_radioTimeRangeAll.CheckedIndex >= 0)
                    {
                        _timeRangeControl.Enabled = false;
                        QueryDefinition.SearchCriteriaDateTime.Use = _timeRangeControl.Enabled;

                        if (_radioTimeRange != null)
                        {
                            _radioTimeRange.CheckedIndex = -1;
                        }
                    }
                }
                else if (radioButton == _radioTimeRange)
                {
                    if (_radioTimeRange.CheckedIndex >= 0)
                    {
                        _timeRangeControl.Enabled = true;
                        QueryDefinition.SearchCriteriaDateTime.Use = _timeRangeControl.Enabled;

                        if (_radioTimeRangeAll != null)
                        {
                            _radioTimeRangeAll.CheckedIndex = -1;
                        }
                    }
                }
            }

            OnControlContentChanged(sender, e);
        }
		
		/// <summary>
		/// Called when [time range control control data changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EvmeVan.Db.Frontend.UI.Controls.ControlDataChangedEventArgs"/> instance containing the event data.</param>
		private void OnTimeRangeControlControlDataChanged(object sender, ControlDataChangedEventArgs e)
		{
			// The event arguments from the time control are passed through unchanged.
			OnControlContentChanged(sender, e);
		}

		#endregion
	}
}
