/*
 * Edits the axis search criterion of the query definition through a range input control and two
 * single-item option sets that act as a radio pair. Choosing "all" disables the range control and
 * clears the criterion's Use flag. Choosing "search" enables it, sets Use and has the control
 * store its values. LoadDataToControls sets the option sets from the stored Use flag,
 * HasDataChanged compares Use and SearchValue with the template clone's definition, and every
 * option or range change is passed to the base OnControlContentChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using log4net;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{

    [ToolboxItem(false)]
    public partial class TabPageProcessFurtherSearchCriteriaAxis : WizardTabPageProcessQueryBase
    {
        /// <summary>
        /// One logger per class, created once by the static constructor.
        /// </summary>
        private static ILog Logger { get; set; }
        static TabPageProcessFurtherSearchCriteriaAxis()
        {
            Logger = LogManager.GetLogger(typeof(TabPageProcessFurtherSearchCriteriaAxis));
        }
        public TabPageProcessFurtherSearchCriteriaAxis()
        {
            InitializeComponent();
            InitControl();
        }

        #region Overrides
        /// <summary>
        /// Returns true when either the Use flag or the SearchValue of the current axis criterion
        /// differs from the one in ProcessResultQueryTemplateClone. No other field of the criterion
        /// is compared.
        /// </summary>
        public override bool HasDataChanged()
        {
            var oldValue = QueryDefinitionData.ProcessResultQueryTemplateClone.ProcessResultQueryDefinition;

            if (!((SearchCriteria)QueryDefinition.SearchCriteriaAxis).Use.Equals(((SearchCriteria)oldValue.SearchCriteriaAxis).Use)
                || !QueryDefinition.SearchCriteriaAxis.SearchValue.Equals(oldValue.SearchCriteriaAxis.SearchValue))
                return true;

            if (Logger.IsDebugEnabled)
                Logger.Debug("No changes between original and Frontend data found.");

            return false;
        }

        protected override void LoadDataToControls()
        {
            // The range control is given the whole wizard data, not only the axis criterion.
            _searchTextInputRangeControl.FillData(QueryDefinitionData);

            // Each option set has one item, so index 0 means selected and -1 means cleared.
            // Exactly one of the two is selected, chosen by Use.
            if (((SearchCriteria)QueryDefinition.SearchCriteriaAxis).Use)
            {
                _radioButtonAll.CheckedIndex = -1;
                _radioButtonSearch.CheckedIndex = 0;
            }
            else
            {
                _radioButtonAll.CheckedIndex = 0;
                _radioButtonSearch.CheckedIndex = -1;
            }
        }
        #endregion Overrides
        #region Events
        /// <summary>
        /// Init Control
        /// </summary>
        private void InitControl()
        {
            HelpKey = OnlineHelpKey.TabPageProcessResultQueryDefinitionFurtherSearchCriteriaAxis;
            Text = Resources.StrTabTitleAxis;
            Dock = DockStyle.Fill;
            AutoScroll = true;

            _searchTextInputRangeControl.Text = string.Empty;
            _radioButtonAll.Items[0].DisplayText = Resources.StrAxisAll;
            _radioButtonSearch.Items[0].DisplayText = Resources.StrAxisChoice;
            // Both option sets share one handler, which tells them apart by sender.
            _radioButtonAll.ValueChanged += OnRadioItemValueChanged;
            _radioButtonSearch.ValueChanged += OnRadioItemValueChanged;
            // Starts with "all" selected; LoadDataToControls later aligns the pair with the stored
            // Use flag.
            _radioButtonAll.CheckedIndex = 0;

            _searchTextInputRangeControl.ControlDataChanged += OnSearchTextInputRangeControlControlDataChanged;
        }

        /// <summary>
        /// Value changed
        /// In this method the use of the axis search criteria within QueryDefinition is set.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void OnRadioItemValueChanged(object sender, EventArgs e)
        {
            // Mutual exclusion is kept by hand: selecting one set clears the other by setting
            // CheckedIndex to -1. If that clearing raises ValueChanged for the other set, the
            // handler sees a negative index, skips its branch and only notifies. Example: picking
            // search enables the range control, sets Use to true, stores values and clears "all".
            if (sender == _radioButtonAll)
            {
                if (_radioButtonAll.CheckedIndex >= 0)
                {
                    // Use is copied from the control's Enabled value, so the flag matches whether
                    // the range input is editable.
                    _searchTextInputRangeControl.Enabled = false;
                    ((SearchCriteria)QueryDefinition.SearchCriteriaAxis).Use = _searchTextInputRangeControl.Enabled;
                    if (_radioButtonSearch != null)
                    {
                        _radioButtonSearch.CheckedIndex = -1;
                    }
                }
            }
            else if (sender == _radioButtonSearch)
            {
                if (_radioButtonSearch.CheckedIndex >= 0)
                {
                    _searchTextInputRangeControl.Enabled = true;
                    ((SearchCriteria)QueryDefinition.SearchCriteriaAxis).Use = _searchTextInputRangeControl.Enabled;
                    // Only the switch to search asks the range control to store its current
                    // values.
                    _searchTextInputRangeControl.OnStoreValues();
                    if (_radioButtonAll != null)
                    {
                        _radioButtonAll.CheckedIndex = -1;
                    }
                }
            }

            // Runs for every ValueChanged this handler receives, including one caused by clearing
            // the partner set.
            OnControlContentChanged(sender, e);
        }

        /// <summary>
        /// Passes range-control edits on to the base notification with their original arguments.
        /// </summary>
        private void OnSearchTextInputRangeControlControlDataChanged(object sender, ControlDataChangedEventArgs e)
        {
            OnControlContentChanged(sender, e);
        }
        #endregion Events
    }
}
