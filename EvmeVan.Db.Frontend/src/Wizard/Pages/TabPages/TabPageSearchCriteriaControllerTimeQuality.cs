/*
 * Binds the controller, time range, result-count and total-quality criteria of a process-result
 * query definition to the page's editors. The constructor runs InitializeComponent and then
 * InitControls, which sets localized texts, wires the handlers, checks the two "all" options and
 * takes a first snapshot. LoadDataToControls copies QueryDefinition into the editors, and each
 * editor handler writes its value back into QueryDefinition and calls OnControlContentChanged.
 * HasDataChanged compares QueryDefinition with the template clone held by QueryDefinitionData. The
 * two dependency-dialog methods compare it with a private snapshot of the controller and date-time
 * criteria to decide whether to raise ForceSubordinateSearch.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using EvmeVan.Db.Frontend.Utility;
using EvmeVan.Utilities;
using log4net;
using EvmeVan.Db.Frontend;

#endregion

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    /// <summary> Wizard Page Tab: Controller, Time Range and Quality (Page 1) </summary>
    [global::System.ComponentModel.ToolboxItem(false)]
    public partial class TabPageSearchCriteriaControllerTimeQuality : WizardTabPageProcessQueryBase
    {
        #region Constants and Fields

        /// <summary>
        /// Snapshot of the date-time criterion written by CloneForceSubordinateSearchValues;
        /// CheckForceSubordinateSearchValues compares the live criterion against it to detect
        /// changes since the last load or forced subordinate search.
        /// </summary>
        private SearchCriteriaDateTime _searchCriteriaDateTimeForceSubordinateSearch;
        /// <summary>
        /// Controller snapshot, also enumerated item by item in CheckForceSubordinateSearchValues;
        /// InitControls fills it during construction, so a check never runs before a snapshot
        /// exists.
        /// </summary>
        private SearchCriteriaSelectList _searchCriteriaPressControlForceSubordinateSearch;
        /// <summary>
        /// Decides whether a dialog follows a forced subordinate search. LoadDataToControls clears
        /// it while filling editors, and IsNeedForceSubordinateSearch overwrites it on every check.
        /// </summary>
        private bool _isForceSubordinateSearchMessage = true;
        /// <summary>
        /// DoForceSubordinateSearch raises this event with the live controller and date-time
        /// criteria of QueryDefinition, not with the snapshots.
        /// </summary>
        internal event ForceSubordinateSearchEventHandler ForceSubordinateSearch;
        internal delegate void ForceSubordinateSearchEventHandler(object sender, ForceSubordinateSearchEventArgs e);
        /// <summary>
        /// Set once by the static constructor and shared by all instances.
        /// </summary>
        private static ILog Logger { get; set; }
    
        #endregion


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        static TabPageSearchCriteriaControllerTimeQuality()
        {
            // Create instance of logger
            Logger = LogManager.GetLogger(typeof(TabPageSearchCriteriaControllerTimeQuality));
        }

        /// <summary>Constructor</summary>
        public TabPageSearchCriteriaControllerTimeQuality()
        {
            // Must run first: InitControls dereferences the designer-created controls and the
            // single item of each option set.
            InitializeComponent();
            // Besides texts and handlers, this takes the first snapshot that later dependency
            // checks compare against.
            InitControls();
        }

        #endregion

        #region Methods

        #region Public

        #region TabPageQueryBase Implementation

        /// <summary>
        /// Check the UI for Changes in Data
        /// </summary>
        /// <returns><c>true</c>, if data changed; otherwise, <c>false</c>.</returns>
        public override bool HasDataChanged()
        {
            // The baseline is the definition inside the template clone. Each check below returns
            // true at the first difference, so their order decides which difference gets logged;
            // false is returned only when every check passes.
            ProcessResultQueryDefinition queryDefinitionToCompare = QueryDefinitionData.ProcessResultQueryTemplateClone.ProcessResultQueryDefinition;

            // Check Query Result Count
            if (!Equals(QueryDefinition.MaximumResultRows, queryDefinitionToCompare.MaximumResultRows))
            {
                if (Logger.IsDebugEnabled) { Logger.Debug("MaximumResultRows: Current=" + QueryDefinition.MaximumResultRows + "  -  Clone:" + queryDefinitionToCompare.MaximumResultRows); }
                // A changed result-row limit alone counts as a change of the page data.
                return true;
            }

            // Check Quality choises
            if (!Equals(QueryDefinition.SearchCriteriaTotalQualityOk, queryDefinitionToCompare.SearchCriteriaTotalQualityOk) ||
                !Equals(QueryDefinition.SearchCriteriaTotalQualityNotOk, queryDefinitionToCompare.SearchCriteriaTotalQualityNotOk) ||
                !Equals(QueryDefinition.SearchCriteriaTotalQualityNotAvailable, queryDefinitionToCompare.SearchCriteriaTotalQualityNotAvailable))
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("SearchCriteriaTotalQualityOk: Current=" + QueryDefinition.SearchCriteriaTotalQualityOk + "  -  Clone:" + queryDefinitionToCompare.SearchCriteriaTotalQualityOk);
                    Logger.Debug("SearchCriteriaTotalQualityNotOk: Current=" + QueryDefinition.SearchCriteriaTotalQualityNotOk + "  -  Clone:" + queryDefinitionToCompare.SearchCriteriaTotalQualityNotOk);
                    Logger.Debug("SearchCriteriaTotalQualityNotAvailable: Current=" + QueryDefinition.SearchCriteriaTotalQualityNotAvailable + "  -  Clone:" + queryDefinitionToCompare.SearchCriteriaTotalQualityNotAvailable); }
                // A difference in any one of the three quality criteria is enough.
                return true;
            }

            // Check time range and control choise "Use"
            if (!Equals(QueryDefinition.SearchCriteriaDateTime.Use, queryDefinitionToCompare.SearchCriteriaDateTime.Use) ||
                !Equals(QueryDefinition.SearchCriteriaPressControl, queryDefinitionToCompare.SearchCriteriaPressControl))
            {
                if (Logger.IsDebugEnabled) { 
                    Logger.Debug("SearchCriteriaDateTime.Use: Current=" + QueryDefinition.SearchCriteriaDateTime.Use + "  -  Clone:" + queryDefinitionToCompare.SearchCriteriaDateTime.Use);
                    Logger.Debug("SearchCriteriaPressControl.Use: Current=" + QueryDefinition.SearchCriteriaPressControl.Use + "  -  Clone:" + queryDefinitionToCompare.SearchCriteriaPressControl.Use);
                }
                // Compares the whole controller criterion here, not only its Use flag, so any
                // difference its Equals detects ends the method at this point.
                return true;
            }

            // Get changes of UI (time range)
            if (!_timeRangeControl.IsDefaultFrom || !_timeRangeControl.IsDefaultTo)
            {
                // The stored date-time criteria are compared only when the time range control
                // reports a non-default From or To. While both are at their default, a difference
                // in the stored date-time criterion is not reported by this check.
                if (!Equals(QueryDefinition.SearchCriteriaDateTime, queryDefinitionToCompare.SearchCriteriaDateTime))
                {
                    if (Logger.IsDebugEnabled) 
                    { 
                        Logger.Debug("SearchCriteriaDateTime.ToTimespan().From: Current=" + QueryDefinition.SearchCriteriaDateTime.ToTimespan().From + "  -  Clone:" + queryDefinitionToCompare.SearchCriteriaDateTime.ToTimespan().From);
                        Logger.Debug("SearchCriteriaDateTime.ToTimespan().To: Current=" + QueryDefinition.SearchCriteriaDateTime.ToTimespan().To + "  -  Clone:" + queryDefinitionToCompare.SearchCriteriaDateTime.ToTimespan().To);
                    }
                    return true;
                }
            }

            // Check Controller
            if (!Equals(QueryDefinition.SearchCriteriaPressControl.GetSearchItems().Length, queryDefinitionToCompare.SearchCriteriaPressControl.GetSearchItems().Length))
            {
                if (Logger.IsDebugEnabled) { Logger.Debug("SearchCriteriaPressControl.Length(): Current=" + QueryDefinition.SearchCriteriaPressControl.GetSearchItems().Length + "  -  Clone:" + queryDefinitionToCompare.SearchCriteriaPressControl.GetSearchItems().Length); }
                // Because lengths must match to get past here, the per-name loop below can detect
                // edits and renames without also counting items.
                return true;
            }

            // Each clone item is looked up by Name among the current items and compared with
            // Equals. For example, clone [A, B] against current [A, C] finds no current B and
            // returns true. If several current items share a name, every one of them is compared,
            // so one unequal duplicate is enough.
            IList<SearchItem> currentSearchItems = QueryDefinition.SearchCriteriaPressControl.GetSearchItems().ToList();

            foreach (SearchItem searchItemToCompare in queryDefinitionToCompare.SearchCriteriaPressControl.GetSearchItems())
            {
                bool foundCurrentSearchItemToCompare = false;
                foreach (SearchItem currentSearchItem in currentSearchItems)
                {
                    if (searchItemToCompare.Name.Equals(currentSearchItem.Name))
                    {
                        foundCurrentSearchItemToCompare = true;
                        if (!(currentSearchItem.Equals(searchItemToCompare)))
                        {
                            if (Logger.IsDebugEnabled) { Logger.Debug("SearchCriteriaPressControl: Current=" + currentSearchItem + "  -  Clone:" + searchItemToCompare); }
                            return true;
                        }
                    }
                }

                if (!foundCurrentSearchItemToCompare)
                {
                    // A clone item with no same-named current item counts as a change.
                    return true;
                }
            }
            if (Logger.IsDebugEnabled) { Logger.Debug("No changes between original and Frontend data found."); }
            // Reached only when none of the checks above found a difference.
            return false;
        }

        #endregion

        #endregion

        #region Internal

        /// <summary>
        /// Handler to check, if search criteria dependencies has changed 
        /// </summary>
        public void ShowSearchCriteriaDependenciesDialog()
        {
            // Must be called before the flag is read: IsNeedForceSubordinateSearch sets
            // _isForceSubordinateSearchMessage as a side effect.
            if (IsNeedForceSubordinateSearch())
            {
                // Raises the event and retakes the snapshot. A second call right after this one
                // then finds no criteria change and continues only if the hosting page still needs
                // a subordinate query.
                DoForceSubordinateSearch();
                if (_isForceSubordinateSearchMessage)
                {
                    // Shown only when the criteria changed and the hosting page also needs a
                    // subordinate query.
                    DialogHelper.ShowSearchCriteriaDependenciesDialog(this);
                }
            }
        }

        /// <summary>
        /// Handler to check, if search criteria dependencies has changed 
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowSearchCriteriaDependenciesDialogYesNo()
        {
            // Ignore is returned when no forced search was needed or no question was asked, so
            // callers can tell that case apart from a Yes or No answer.
            DialogResult dialogResult = DialogResult.Ignore;
            if (IsNeedForceSubordinateSearch())
            {
                DoForceSubordinateSearch();
                if (_isForceSubordinateSearchMessage)
                {
                    // Asked only when both the criteria change and the hosting page's need hold,
                    // the same condition as the plain dialog above.
                    dialogResult = ModalMessageBox.AskYesNoQuestion(this, Resources.M_SearchCriteriaDependency_MessageYesNo, Resources.M_SearchCriteriaDependency_Title,true,false);
                }

            }
            return dialogResult;
        }

        #endregion

        #region "Private"

        /// <summary>
        /// Loads the data to controls.
        /// </summary>
        protected override void LoadDataToControls()
        {
            // Setting CheckedIndex and Checked below raises the page's own handlers, which write
            // back into QueryDefinition and call OnControlContentChanged; the flag stays false
            // until all editors are filled.
            _isForceSubordinateSearchMessage = false;

            #region Load Controller and Time Range Choice

            // Exactly one option set of each pair gets index 0 and the other -1. The handler of
            // the option set that becomes checked sets the grid's Enabled and copies it into Use,
            // so Use ends with the value it had when loaded.
            if (QueryDefinition.SearchCriteriaPressControl.Use)
            {
                _radioControllerAll.CheckedIndex = -1;
                _radioControllerChoice.CheckedIndex = 0;
            }
            else
            {
                _radioControllerAll.CheckedIndex = 0;
                _radioControllerChoice.CheckedIndex = -1;
            }

            // Checking the total-range option also runs the time range control's OnInitValues
            // through OnRadioTimeRangeValueChanged, and leaves that control disabled.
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

            #endregion

            #region Load Quality

            // Each assignment can raise OnCheckEditorCheckedValueChanged, which writes the same
            // value back into the matching Use flag.
            _checkEditorQualityOk.Checked = QueryDefinition.SearchCriteriaTotalQualityOk.Use;
            _checkEditorQualityNotOk.Checked = QueryDefinition.SearchCriteriaTotalQualityNotOk.Use;
            _checkEditorQualityNotAvailable.Checked = QueryDefinition.SearchCriteriaTotalQualityNotAvailable.Use;

            #endregion

            #region Label Text

            // StrReduceResult1 is formatted with the "recent" word by default and rebuilt with the
            // "oldest" word when NewestFirst is false.
            string restrictSearchResultText = String.Format(CultureInfo.InvariantCulture, Resources.StrReduceResult1, Resources.StrReduceResultRecent);
            if (!QueryDefinition.NewestFirst)
            {
                restrictSearchResultText = String.Format(CultureInfo.InvariantCulture, Resources.StrReduceResult1, Resources.StrReduceResultOldest);
            }

            // Runs on every load and replaces the designer text and any earlier label text.
            _labelReduceResult1.Text = restrictSearchResultText;
            _labelReduceResult2.Text = Resources.StrReduceResult2;

            #endregion

            // If the range checks, the casts or setting Value throw, the error is logged and the
            // editor falls back to its minimum value.
            try
            {
                // InitControls sets the range to 1 through 10000 before any load. For example, a
                // stored 0 or 20000 is logged and the editor shows 1. Setting Value raises
                // OnNumericEditorValueChanged, which copies the editor value into
                // MaximumResultRows when the sender casts to UltraNumericEditor.
                if (QueryDefinition.MaximumResultRows < (int) _numericEditorResultAmount.MinValue || QueryDefinition.MaximumResultRows > (int) _numericEditorResultAmount.MaxValue)
                {
                    Logger.Warn(String.Format(CultureInfo.CurrentCulture, "The configure Value {0} for 'MaximumResultRows' is out of Range. Change Value to {1}", QueryDefinition.MaximumResultRows, _numericEditorResultAmount.MinValue));
                    _numericEditorResultAmount.Value = _numericEditorResultAmount.MinValue;
                }
                else
                {
                    _numericEditorResultAmount.Value = QueryDefinition.MaximumResultRows;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                _numericEditorResultAmount.Value = _numericEditorResultAmount.MinValue;
            }
            

            #region pass search criteria to dependet controls

            // The sub-controls receive the live criteria objects after the option sets above have
            // set their Use flags.
            _timeRangeControl.FillData(QueryDefinition.SearchCriteriaDateTime);
            _gridController.FillData(QueryDefinition.SearchCriteriaPressControl);

            #endregion

            // Restored to its default only after every editor is filled, before the snapshot below
            // makes the loaded values the baseline for the next dependency check.
            _isForceSubordinateSearchMessage = true;

            // Clone Values for the force Subordinate search
            CloneForceSubordinateSearchValues();
        }

        /// <summary>
        /// Check, if force subordinatesearch is needed
        /// </summary>
        /// <returns><c>true</c> if [is need force subordinate search] [the specified queryDefinition data]; otherwise, <c>false</c>.</returns>
        private bool IsNeedForceSubordinateSearch()
        {
            // we check, if Search Criteria Search has changed.
            bool forceSubordinateSearch = CheckForceSubordinateSearchValues();
            // Stays false when there is no hosting page, so only a criteria change can then force
            // the search.
            bool isSubordinateQueryNeeded = false;
            if (HostingPage != null)
            {
                isSubordinateQueryNeeded = HostingPage.IsNeedSubordinateQuery();
            }

            // The message needs both conditions, while the return value needs only one. For
            // example, changed criteria with a host that needs no subordinate query return true
            // but suppress the dialog.
            _isForceSubordinateSearchMessage = (forceSubordinateSearch && isSubordinateQueryNeeded);

            if (forceSubordinateSearch)
            {
                // A criteria change forces the search regardless of the hosting page's answer.
                return true;
            }

            return isSubordinateQueryNeeded;
        }

        /// <summary>
        /// Performs the force subordinate search.
        /// </summary>
        private void DoForceSubordinateSearch()
        {
            // Always logged as debug, without the IsDebugEnabled guard used elsewhere.
            Logger.Debug("Force Subordinate Search");
            // Handlers receive the same criteria objects that QueryDefinition holds.
            ForceSubordinateSearch(this, new ForceSubordinateSearchEventArgs(QueryDefinition.SearchCriteriaPressControl, QueryDefinition.SearchCriteriaDateTime));
            // The snapshot is retaken after the handlers return, so anything they change in those
            // criteria becomes part of the new baseline.
            CloneForceSubordinateSearchValues();
        }

        /// <summary>
        /// Check if the Force subordinate search values has changed.
        /// </summary>
        /// <returns><c>true</c> if [check force subordinate search values]; otherwise, <c>false</c>.</returns>
        private bool CheckForceSubordinateSearchValues()
        {
            // Controller and DateTime
            SearchCriteriaSelectList searchCriteriaControllerCurrent = QueryDefinition.SearchCriteriaPressControl;
            // Both criteria are compared as whole objects first. Any difference their own Equals
            // detects returns true before any item is inspected.
            SearchCriteriaDateTime   searchCriteriaDateTimeCurrent = QueryDefinition.SearchCriteriaDateTime;

            // Check Search Criteria Value
            if (!searchCriteriaControllerCurrent.Equals(_searchCriteriaPressControlForceSubordinateSearch) ||
                !searchCriteriaDateTimeCurrent.Equals(_searchCriteriaDateTimeForceSubordinateSearch))
            {

                if (Logger.IsDebugEnabled) { Logger.Debug("Need to start the subordinate queries. Because 'Use' has changed."); }
                return true;
            }

            // Each snapshot item is looked up by Name in this list, and a missing name or an
            // unequal match returns true. Items present only in the current list are not searched
            // for by this loop.
            IList<SearchItem> searchItems = searchCriteriaControllerCurrent.GetAllSearchItems().ToList();

            foreach (SearchItem searchItemToCompare in _searchCriteriaPressControlForceSubordinateSearch.GetAllSearchItems())
            {
                bool foundCurrentSearchItemToCompare = false;
                foreach (SearchItem searchItem in searchItems)
                {
                    if (searchItemToCompare.Name.Equals(searchItem.Name))
                    {
                        foundCurrentSearchItemToCompare = true;
                        if (!(searchItem.Equals(searchItemToCompare)))
                        {
                            if (Logger.IsDebugEnabled) { Logger.Debug("Need to start the subordinate queries. Because a Project item differs. Control=" + searchItemToCompare.Name); }
                            return true;
                        }
                    }
                }

                if (!foundCurrentSearchItemToCompare)
                {
                    if (Logger.IsDebugEnabled) { Logger.Debug("Need to start the subordinate queries. " + searchItemToCompare.Name); }
                    return true;
                }
            }
            // False means the whole objects matched and every snapshot item had an equal
            // same-named current item.
            return false;
        }

        /// <summary>
        /// Clones the force subordinate search value search criterias.
        /// </summary>
        private void CloneForceSubordinateSearchValues()
        {
            // Called from InitControls, LoadDataToControls and DoForceSubordinateSearch, so the
            // baseline is the state after construction, after each load and after each forced
            // search.
            Logger.Debug("Clone ForceSubordinateSearch Data.");
            // Both snapshots are produced by XmlToolkit.Clone from the current QueryDefinition
            // criteria.
            _searchCriteriaDateTimeForceSubordinateSearch = XmlToolkit.Clone(QueryDefinition.SearchCriteriaDateTime);
            _searchCriteriaPressControlForceSubordinateSearch = XmlToolkit.Clone(QueryDefinition.SearchCriteriaPressControl);
        }

        #endregion

        #region "Inits"

        /// <summary>
        /// Init controls
        /// </summary>
        private void InitControls()
        {
            // Set a Help Keyword
            HelpKey = OnlineHelpKey.TabPageProcessResultQueryDefinitionControllerTimeQuality;

            // Title
            Text = Resources.StrTabTitleControllerTimeQuality;

            // Properties
            Dock = DockStyle.Fill;
            // The designer sizes the page at 659 by 630, so a smaller host shows scroll bars
            // instead of clipping the group boxes.
            AutoScroll = true;

            // Controller
            _groupBoxController.Text = Resources.StrController;
            // Each option set holds a single designer-created item at index 0; the two option sets
            // act as one radio group only through OnRadioControllerValueChanged.
            _radioControllerAll.Items[0].DisplayText = Resources.StrControllerAll; 
            _radioControllerChoice.Items[0].DisplayText = Resources.StrControllerChoice;

            // Time Range
            _groupBoxTimeRange.Text = Resources.StrTimeRange;
            // Same pairing for the time range, kept exclusive by OnRadioTimeRangeValueChanged.
            _radioTimeRangeAll.Items[0].DisplayText = Resources.StrTimeRangeAll;
            _radioTimeRange.Items[0].DisplayText = Resources.StrTimeRange;

            // Quality
            _groupBoxQuality.Text = Resources.StrProcessResultTotalQuality;
            _checkEditorQualityOk.Text = Resources.StrTotalQualityOk;
            _checkEditorQualityNotOk.Text = Resources.StrTotalQualityNotOk;
            _checkEditorQualityNotAvailable.Text = Resources.StrTotalQualityNotAvailable;

            // Events
            _radioControllerAll.ValueChanged += OnRadioControllerValueChanged;
            // Both option sets share one handler, which tells them apart by comparing the sender
            // reference.
            _radioControllerChoice.ValueChanged += OnRadioControllerValueChanged;

            _radioTimeRange.ValueChanged += OnRadioTimeRangeValueChanged;
            // Subscribed before the default check at the end of this method, so that check already
            // runs the handler.
            _radioTimeRangeAll.ValueChanged += OnRadioTimeRangeValueChanged;

            _checkEditorQualityNotAvailable.CheckedChanged += OnCheckEditorCheckedValueChanged;
            _checkEditorQualityOk.CheckedValueChanged += OnCheckEditorCheckedValueChanged;
            _checkEditorQualityNotOk.CheckedValueChanged += OnCheckEditorCheckedValueChanged;

            // Result count restriction
            _numericEditorResultAmount.Nullable = false;
            // Replaces the designer minimum with the same value of 1; LoadDataToControls uses it
            // as the fallback for out-of-range or failing values.
            _numericEditorResultAmount.MinValue = 1;
            // Upper bound of the range that LoadDataToControls checks stored values against.
            _numericEditorResultAmount.MaxValue = 10000;
            // Turns the range message on, overriding the designer setting of false.
            _numericEditorResultAmount.IsShowMessageMinMaxRange = true;
            // Subscribed after the range is set, so setting the range here does not run the
            // handler.
            _numericEditorResultAmount.ValueChanged += OnNumericEditorValueChanged;

            _timeRangeControl.ControlDataChanged += OnTimeRangeControlControlDataChanged;
            // Grid and time range changes reach OnControlContentChanged only through these two
            // handlers.
            _gridController.GridDataChanged += OnGridGridDataChanged;

            // Check Time Range and Controler default
            _radioControllerAll.CheckedIndex = 0;
            // Checking the "all" defaults runs both option-set handlers, which disable the grid
            // and the time range control, set both Use flags to false and reset the time range
            // values.
            _radioTimeRangeAll.CheckedIndex = 0;

            // First baseline for the dependency check. LoadDataToControls replaces it later.
            CloneForceSubordinateSearchValues();
        }

        /// <summary>
        /// Called when value of <c>CheckBox</c> changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnCheckEditorCheckedValueChanged(object sender, EventArgs e)
        {
            // All three quality editors share this handler, which finds the matching criterion by
            // comparing the sender reference.
            var checkEditor = sender as UltraCheckEditor;
            if (checkEditor != null)
            {
                if (checkEditor == _checkEditorQualityOk)
                {
                    // Only Checked and Unchecked change Use; any other CheckState leaves the flag
                    // as it was.
                    switch (checkEditor.CheckState)
                    {
                        case CheckState.Checked:
                            QueryDefinition.SearchCriteriaTotalQualityOk.Use = true;
                            break;
                        case CheckState.Unchecked:
                            QueryDefinition.SearchCriteriaTotalQualityOk.Use = false;
                            break;
                    }
                }
                else if (checkEditor == _checkEditorQualityNotOk)
                {
                    switch (checkEditor.CheckState)
                    {
                        case CheckState.Checked:
                            QueryDefinition.SearchCriteriaTotalQualityNotOk.Use = true;
                            break;
                        case CheckState.Unchecked:
                            QueryDefinition.SearchCriteriaTotalQualityNotOk.Use = false;
                            break;
                    }
                }
                else if (checkEditor == _checkEditorQualityNotAvailable)
                {
                    switch (checkEditor.CheckState)
                    {
                        case CheckState.Checked:
                            QueryDefinition.SearchCriteriaTotalQualityNotAvailable.Use = true;
                            break;
                        case CheckState.Unchecked:
                            QueryDefinition.SearchCriteriaTotalQualityNotAvailable.Use = false;
                            break;
                    }
                }
            }
            // Raised even when the sender is not one of the three editors.
            OnControlContentChanged(sender, e);
        }

        /// <summary>
        /// Called when Data in <c>Grid</c> changes.
        /// </summary>
        /// <param name="sender"> Contains the reference to the object, which sent event</param>
        /// <param name="e">Contains event data</param>
        private void OnGridGridDataChanged(object sender, GridControlDataChangedEventArgs e)
        {
            // The grid's event arguments are replaced by an empty EventArgs before the shared
            // change notification.
            OnControlContentChanged(sender, new EventArgs());
        }

        /// <summary>
        /// Called when value of <c>Numeric Editor</c> value changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnNumericEditorValueChanged(object sender, EventArgs e)
        {
            // Any other sender type skips the write-back but still raises the content-changed
            // notification.
            var numericEditor = sender as UltraNumericEditor;
            if (numericEditor != null)
            {
                if (numericEditor == _numericEditorResultAmount)
                {
                    // InitControls sets the editor to non-nullable, so Value is expected to hold a
                    // number for this cast.
                    QueryDefinition.MaximumResultRows = (int)_numericEditorResultAmount.Value;
                }
            }
            OnControlContentChanged(sender, e);
        }

        /// <summary>
        /// Called when value of <c>Radio Button</c> value changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnRadioControllerValueChanged(object sender, EventArgs e)
        {
            var optionEditor = sender as UltraOptionSet;
            if (optionEditor != null)
            {
                if (optionEditor == _radioControllerAll)
                {
                    // Only the option set that became checked acts. For example, clicking the
                    // choice option enables the grid, sets Use to true and sets the "all" option
                    // to -1. That re-enters this handler with index -1, which only raises the
                    // change notification, so one click notifies twice.
                    if (_radioControllerAll.CheckedIndex >= 0)
                    {
                        _gridController.Enabled = false;
                        // Use is taken from the grid's Enabled state, so the grid and the
                        // criterion stay in step.
                        QueryDefinition.SearchCriteriaPressControl.Use = _gridController.Enabled;

                        if (_radioControllerChoice != null)
                        {
                            _radioControllerChoice.CheckedIndex = -1;
                        }
                    }
                }
                else if (optionEditor == _radioControllerChoice)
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
            OnControlContentChanged(sender, e);
        }

        /// <summary>
        /// Called when value of <c>Radio Button</c> value changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnRadioTimeRangeValueChanged(object sender, EventArgs e)
        {
            var optionEditor = sender as UltraOptionSet;
            if (optionEditor != null)
            {
                if (optionEditor == _radioTimeRangeAll)
                {
                    // Same pattern as the controller pair: a reset to -1 from the partner option
                    // set falls through to the notification only.
                    if (_radioTimeRangeAll.CheckedIndex >= 0)
                    {
                        _timeRangeControl.Enabled = false;
                        QueryDefinition.SearchCriteriaDateTime.Use = _timeRangeControl.Enabled;
                        // Choosing the total time range also resets the time range control's
                        // values while it is disabled.
                        _timeRangeControl.OnInitValues();

                        if (_radioTimeRange != null)
                        {
                            _radioTimeRange.CheckedIndex = -1;
                        }
                    }
                }
                else if (optionEditor == _radioTimeRange)
                {
                    if (_radioTimeRange.CheckedIndex >= 0)
                    {
                        _timeRangeControl.Enabled = true;
                        // Enabling the control does not reset its values; whatever it last held is
                        // used again.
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
        /// Called when Time Range Control changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnTimeRangeControlControlDataChanged(object sender, ControlDataChangedEventArgs e)
        {
            // Forwards the time range control's own event arguments unchanged.
            OnControlContentChanged(sender, e);
        }

        #endregion

        #endregion
    }
}
