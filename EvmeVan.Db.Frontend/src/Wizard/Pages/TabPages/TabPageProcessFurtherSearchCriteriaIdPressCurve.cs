/*
 * Edits the press curve ID criterion of the query definition with a search pattern input control
 * and two single-item option sets used as a radio pair. Selecting "all" disables the pattern
 * control and sets the criterion's Use flag to false; selecting "search" enables it and sets Use
 * to true. LoadDataToControls passes the criterion to the pattern control and sets the options
 * from Use. HasDataChanged compares the whole criterion with the template clone's copy, and
 * pattern edits are reported using that comparison result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using log4net;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{

    [ToolboxItem(false)]
    public partial class TabPageProcessFurtherSearchCriteriaIdPressCurve : WizardTabPageProcessQueryBase
    {
        /// <summary>
        /// One logger per class, created once by the static constructor.
        /// </summary>
        private static ILog Logger { get; set; }
        static TabPageProcessFurtherSearchCriteriaIdPressCurve()
        {
            Logger = LogManager.GetLogger(typeof(TabPageProcessFurtherSearchCriteriaIdPressCurve));
        }
        public TabPageProcessFurtherSearchCriteriaIdPressCurve()
        {
            InitializeComponent();
            InitControl();
        }

        #region Overrides
        /// <summary>
        /// A single Equals call on the whole curve criterion against the copy in
        /// ProcessResultQueryTemplateClone decides the result.
        /// </summary>
        public override bool HasDataChanged()
        {
            var oldValue = QueryDefinitionData.ProcessResultQueryTemplateClone.ProcessResultQueryDefinition;
            if (!QueryDefinition.SearchCriteriaCurve.Equals(oldValue.SearchCriteriaCurve))
                return true;

            if (Logger.IsDebugEnabled)
                Logger.Debug("No changes between original and Frontend data found.");

            return false;
        }

        protected override void LoadDataToControls()
        {
            // The pattern control is given the curve criterion object itself rather than the whole
            // wizard data.
            _searchPatternInputControl.FillData(QueryDefinition.SearchCriteriaCurve);
            // Index 0 selects the single item of an option set and -1 clears it, so exactly one
            // option shows as chosen, according to Use.
            if (((SearchCriteria)QueryDefinition.SearchCriteriaCurve).Use)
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
        private void InitControl()
        {
            HelpKey = OnlineHelpKey.TabPageProcessResultQueryDefinitionFurtherSearchCriteriaIdPressCurve;
            Text = Resources.StrTabTitleIdCurve;
            Dock = DockStyle.Fill;
            AutoScroll = true;

            _radioButtonAll.Items[0].DisplayText = Resources.StrIDsAll;
            _radioButtonSearch.Items[0].DisplayText = Resources.StrIDsSearch;
            _radioButtonAll.ValueChanged  += OnRadioItentValueChanged;
            _radioButtonSearch.ValueChanged += OnRadioItentValueChanged;
            // Starts with "all" selected until LoadDataToControls applies the stored Use flag.
            _radioButtonAll.CheckedIndex = 0;

            _searchPatternInputControl.SetPlaceholderText(Resources.StrCurveId);
            _searchPatternInputControl.ControlDataChanged += OnSearchPatternInputControlControlDataChanged;
        }


        /// <summary>
        /// Value changed
        /// In this method the values within QueryDefinition are set.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void OnRadioItentValueChanged(object sender, EventArgs e)
        {
            // Only a set whose CheckedIndex is non-negative changes state. If clearing the partner
            // with -1 raises its ValueChanged, that call skips both branches and only notifies.
            // Use is set to a literal value here, and switching to search stores no values.
            if (sender == _radioButtonAll)
            {
                if (_radioButtonAll.CheckedIndex >= 0)
                {
                    _searchPatternInputControl.Enabled = false;
                    ((SearchCriteria)QueryDefinition.SearchCriteriaCurve).Use = false;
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
                    _searchPatternInputControl.Enabled = true;
                    ((SearchCriteria)QueryDefinition.SearchCriteriaCurve).Use = true;
                    if (_radioButtonAll != null)
                    {
                        _radioButtonAll.CheckedIndex = -1;
                    }
                }
            }

            //Call method in base class and notify about data change
            OnControlContentChanged(sender, e);
        }

        private void OnSearchPatternInputControlControlDataChanged(object sender, ControlDataChangedEventArgs e)
        {
            // Instead of forwarding the control's arguments, new ones are built from
            // HasDataChanged, so the reported flag says whether the curve criterion now differs
            // from the template clone. For example, typing a pattern and deleting it again reports
            // false if the criterion then equals the clone.
            OnControlContentChanged(sender, new ControlDataChangedEventArgs(HasDataChanged()));
        }
        #endregion Events
    }
}
