/*
 * Binds a SearchCriteriaPattern to three input controls: a combo box that chooses all or any
 * matching, a text box for the term, and a case-sensitivity check box. FillData stores the
 * caller's pattern and pushes its values into the controls. After that, each control's change
 * handler writes back into that same object and raises ControlDataChanged. SetPlaceholderText
 * builds the combo box's two items, so it must run before the combo box can offer a choice.
 * SearchTermWords is only refreshed when the text box loses focus, so it can lag behind the typed
 * text until then.
 */
namespace EvmeVan.Db.Frontend.UI.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Windows.Forms;

    using Infragistics.Win.UltraWinEditors;

    using log4net;

    using EvmeVan.Db.DataQueryModel;
    using EvmeVan.Db.Frontend.Utility;

    public partial class SearchPatternInputControl : UserControl
    {
        private static ILog Logger { get; set; }

        private const string ColumnDataSetKey = "Key";
        private const string ColumnDataSetText = "Text";

        /// <summary>
        /// Only a single space separates words, so tabs or other whitespace stay inside a word.
        /// </summary>
        private readonly string[] _delimiters = new string[] { " " };

        /// <summary>
        /// Inserted into both combo box captions; while it is null or empty, the column name
        /// constant is used in its place.
        /// </summary>
        private string _placeHolderStartAny;

        /// <summary>
        /// Always the List&lt;string&gt; created in InitControl; SplitSearchTermIntoWords relies on
        /// that to refill it in place.
        /// </summary>
        public IList<string> SearchTermWords { get; private set; }

        /// <summary>
        /// Shared state: replaced by FillData and otherwise changed in place by the event handlers.
        /// </summary>
        public SearchCriteriaPattern SearchCriteriaPattern { get; private set; }

        static SearchPatternInputControl()
        {
            Logger = LogManager.GetLogger(typeof(SearchPatternInputControl));
        }
        
        public SearchPatternInputControl()
        {
            InitializeComponent();
            InitControl();
        }

        /// <summary>
        /// Keeps the passed object itself, so later edits made in the control show up in the
        /// caller's pattern.
        /// </summary>
        public void FillData(SearchCriteriaPattern searchCriteriaPattern)
        {
            if (searchCriteriaPattern == null)
            {
                throw new ArgumentNullException("searchCriteriaPattern");
            }

            SearchCriteriaPattern = searchCriteriaPattern;
            // Setting the control values raises their change handlers, which write the same values
            // back and may raise ControlDataChanged.
            LoadDataToControls();
        }

        /// <summary>
        /// A null argument counts as changed; otherwise the result rests on
        /// SearchCriteriaPattern.Equals.
        /// </summary>
        public bool HasDataChanged(SearchCriteriaPattern searchCriteriaPatternCompare)
        {
            if (searchCriteriaPatternCompare == null)
            {
                return true;
            }

            if (!SearchCriteriaPattern.Equals(searchCriteriaPatternCompare))
            {
                return true;
            }

            return false;
        }

        public void SetPlaceholderText(string wordForComboBoxEntry)
        {
            _placeHolderStartAny = wordForComboBoxEntry;
            FillComboboxChoice();
        }

        protected void LoadDataToControls()
        {
            _checkboxConsiderUpperLower.Checked = SearchCriteriaPattern.CaseSensitive;
            _textBoxSearchTerm.Text = SearchCriteriaPattern.SearchValue;

            if (SearchCriteriaPattern.UseAndRelation)
            {
                _comboboxSearchCriteria.Value = (int)SearchCriteriaTextSearch.All;
            }
            else
            {
                _comboboxSearchCriteria.Value = (int)SearchCriteriaTextSearch.Any;
            }

            SetComboboxData();
        }
        
        /// <summary>
        /// Always reports true, and does nothing when no handler is attached.
        /// </summary>
        protected void OnDataChanged()
        {
            var eventArgs = new ControlDataChangedEventArgs(true);

            if (ControlDataChanged != null)
            {
                ControlDataChanged(this, eventArgs);
            }
        }        

        protected void OnTextBoxSearchTermLostFocus(object sender, EventArgs e)
        {
            SplitSearchTermIntoWords();
        }

        internal event ControlDataChangedDataEventHandler ControlDataChanged;

        internal delegate void ControlDataChangedDataEventHandler(object sender, ControlDataChangedEventArgs e);

        /// <summary>
        /// Rebuilds a two-row list, All first and then Any, keyed by the enum value in an int
        /// column; the combo box shows the Text column and reports Key as its value.
        /// </summary>
        private void FillComboboxChoice()
        {
            const string dataSetName = "Items";

            DataTable dataTable = null;
            DataSet dataSet = null;

            try
            {
                dataTable = new DataTable(dataSetName)
                                {
                                    Locale = CultureInfo.InvariantCulture
                                };
                dataTable.Columns.Add(ColumnDataSetKey, typeof(int));
                dataTable.Columns.Add(ColumnDataSetText, typeof(string));
                
                string wordAny;
                string wordAll;

                // With no placeholder, the constant "Text" is passed as the format argument.
                if (string.IsNullOrEmpty(_placeHolderStartAny))
                {
                    wordAny = string.Format(CultureInfo.CurrentCulture, Resources.StrSearchCriteriaTextContainsAny, ColumnDataSetText);
                    wordAll = string.Format(CultureInfo.CurrentCulture, Resources.StrSearchCriteriaTextContainsAll, ColumnDataSetText);
                }
                else
                {
                    wordAny = string.Format(CultureInfo.CurrentCulture, Resources.StrSearchCriteriaTextContainsAny, _placeHolderStartAny);
                    wordAll = string.Format(CultureInfo.CurrentCulture, Resources.StrSearchCriteriaTextContainsAll, _placeHolderStartAny);
                }

                dataTable.Rows.Add(SearchCriteriaTextSearch.All, wordAll);
                dataTable.Rows.Add(SearchCriteriaTextSearch.Any, wordAny);

                dataSet = new DataSet(dataSetName)
                              {
                                  Locale = CultureInfo.InvariantCulture
                              };
                dataSet.Tables.Add(dataTable);

                _comboboxSearchCriteria.SetDataBinding(dataSet, dataSetName);
                _comboboxSearchCriteria.ValueMember = ColumnDataSetKey;
                _comboboxSearchCriteria.DisplayMember = ColumnDataSetText;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown; the table and set are disposed only here,
                // because on success the combo box binding keeps using them.
                Logger.Error(ex);

                if (dataTable != null)
                {
                    dataTable.Dispose();
                }

                if (dataSet != null)
                {
                    dataSet.Dispose();
                }
            }
        }

        private void InitControl()
        {
            // Gives the handlers a target to write into before FillData is ever called.
            SearchCriteriaPattern = new SearchCriteriaPattern();

            AllowDrop = false;
            AutoSize = true;

            // Enabled only drives UsePattern and does not raise ControlDataChanged.
            EnabledChanged += OnSearchPatternInputControlEnabledChanged;

            SearchTermWords = new List<string>();
            _textBoxSearchTerm.LostFocus += OnTextBoxSearchTermLostFocus;
            // Runs on every keystroke, unlike the word split, which waits for LostFocus.
            _textBoxSearchTerm.TextChanged += OnTextBoxSearchTermTextChanged;

            _checkboxConsiderUpperLower.Text = Resources.StrSearchCriteriaUpperLowerCaseConsider;
            _checkboxConsiderUpperLower.CheckedValueChanged += OnCheckboxConsiderUpperLowerCheckedValueChanged;
            _checkboxConsiderUpperLower.Checked = false;
            
            _comboboxSearchCriteria.ValueChanged += OnComboboxSearchCriteriaValueChanged;
            _comboboxSearchCriteria.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        }

        private void OnCheckboxConsiderUpperLowerCheckedValueChanged(object sender, EventArgs e)
        {
            SearchCriteriaPattern.CaseSensitive = _checkboxConsiderUpperLower.Checked;
            OnDataChanged();
        }

        private void OnComboboxSearchCriteriaValueChanged(object sender, EventArgs e)
        {
            // DataValue holds the Key column value, cast back to SearchCriteriaTextSearch; any
            // value other than All sets an OR relation.
            var selectedItem = _comboboxSearchCriteria.SelectedItem;
            var selectedItemDataValue = selectedItem != null ? selectedItem.DataValue : null;

            if (selectedItemDataValue != null)
            {
                var selectedTextSearch = (SearchCriteriaTextSearch)selectedItemDataValue;

                if (selectedTextSearch.Equals(SearchCriteriaTextSearch.All))
                {
                    SearchCriteriaPattern.UseAndRelation = true;
                }
                else
                {
                    SearchCriteriaPattern.UseAndRelation = false;
                }
            }

            // Raised even when the selected item carries no value and the pattern is left
            // unchanged.
            OnDataChanged();
        }

        private void OnSearchPatternInputControlEnabledChanged(object sender, EventArgs e)
        {
            SearchCriteriaPattern.UsePattern = Enabled;
        }

        private void OnTextBoxSearchTermTextChanged(object sender, EventArgs e)
        {
            SearchCriteriaPattern.SearchValue = _textBoxSearchTerm.Text;
            OnDataChanged();
        }

        private void SetComboboxData()
        {
            if (SearchCriteriaPattern.UseAndRelation)
            {
                _comboboxSearchCriteria.Value = (int)SearchCriteriaTextSearch.All;
            }
            else if (!SearchCriteriaPattern.UseAndRelation)
            {
                _comboboxSearchCriteria.Value = (int)SearchCriteriaTextSearch.Any;
            }
            else
            {
                _comboboxSearchCriteria.Value = (int)SearchCriteriaTextSearch.All;
            }
        }

        /// <summary>
        /// Quoted phrases are collected into the list first by StringExtractor. Its returned string
        /// is then split on spaces with empty entries dropped, so the unquoted text "red  car" adds
        /// "red" and "car" and no empty string.
        /// </summary>
        private void SplitSearchTermIntoWords()
        {
            var readWriteWordList = SearchTermWords as List<string>;

            // Reached only if SearchTermWords were not a List<string>; the words then stay as they
            // were.
            if (readWriteWordList == null)
            {
                return;
            }

            // Clearing first makes each call replace the previous words instead of appending to
            // them.
            readWriteWordList.Clear();

            var searchValue = _textBoxSearchTerm.Text;
            searchValue = StringExtractor.ExtractDoubleQuotedString(searchValue, readWriteWordList);

            readWriteWordList.AddRange(searchValue.Split(_delimiters, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
