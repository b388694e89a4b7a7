/*
 * Edits one of four ident search criteria of a process result query, chosen by the number passed
 * to the constructor. Every read or write goes through a switch on _identId that maps 1 to 4 onto
 * SearchCriteriaIdent1 to SearchCriteriaIdent4 of QueryDefinition. Any other value matches no
 * case, so the page then loads, changes and reports nothing. Two option sets with one item each
 * act as a single radio group: All clears the criterion's Use flag and disables the pattern input,
 * while Search sets Use and enables it. Changes go to OnControlContentChanged, and HasDataChanged
 * compares the slot with the same slot of the template clone.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using EvmeVan.Db.DataQueryModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;

#endregion

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    [ToolboxItem(false)]
    public class TabPageProcessPieceIdIdent : WizardTabPageProcessQueryBase
    {
        #region members
        /// <summary>
        /// The 1-based slot number, fixed at construction; it is also formatted into the tab title.
        /// </summary>
        private readonly int _identId;
        #endregion


        #region construction

        /// <summary>
        /// Logger type specific static initialization
        /// </summary>
        static TabPageProcessPieceIdIdent()
        {
            Logger = log4net.LogManager.GetLogger(typeof(TabPageProcessPieceIdIdent));
        }

        /// <summary>
        /// Initializes a new instance of the TabPageProcessPieceIdIdent class.
        /// </summary>
        public TabPageProcessPieceIdIdent(int identId)
        {
            // _identId is set before InitControl runs, because InitControl formats it into Text.
            _identId = identId;

            InitializeComponent();
            InitControl();
        }
        #endregion

        #region public methods

        #region overridden

        /// <summary>
        /// Determines whether this instance has data changed.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance has data changed; otherwise, <c>false</c>.
        /// </returns>
        public override bool HasDataChanged()
        {
            // The baseline is the template clone held by QueryDefinitionData. The current slot is
            // compared with its counterpart using the criterion type's Equals.
            ProcessResultQueryDefinition originalQueryDefinition = QueryDefinitionData.ProcessResultQueryTemplateClone.ProcessResultQueryDefinition;

            // Only this page's own slot is compared, so a change in another ident slot does not
            // make this page report a change.
            switch (_identId)
            {
                case 1:
                    if (!QueryDefinition.SearchCriteriaIdent1.Equals(originalQueryDefinition.SearchCriteriaIdent1))
                    {
                        return true;
                    }
                    break;
                case 2:
                    if (!QueryDefinition.SearchCriteriaIdent2.Equals(originalQueryDefinition.SearchCriteriaIdent2))
                    {
                        return true;
                    }
                    break;
                case 3:
                    if (!QueryDefinition.SearchCriteriaIdent3.Equals(originalQueryDefinition.SearchCriteriaIdent3))
                    {
                        return true;
                    }
                    break;
                case 4:
                    if (!QueryDefinition.SearchCriteriaIdent4.Equals(originalQueryDefinition.SearchCriteriaIdent4))
                    {
                        return true;
                    }
                    break;
            }

            // Reached when the slot equals the baseline or when _identId is outside 1 to 4.
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("No changes between original and Frontend data found.");
            }

            return false;
        }
        #endregion

        #endregion

        #region private properties
        /// <summary>
        /// Gets or sets the Logger instance.
        /// </summary>
        /// <value>The Logger instance.</value>
        private static log4net.ILog Logger { get; set; }
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the TabPageProcessPieceIdIdent class.
        /// </summary>
        private TabPageProcessPieceIdIdent()
        {
            // This constructor leaves _identId at 0, so every switch in the class matches no case,
            // and InitControl formats 0 into the title.
            InitializeComponent();
            InitControl();
        }
        #endregion

        #region private methods
        /// <summary>
        /// Loads the data to controls.
        /// </summary>
        protected override void LoadDataToControls()
        {
            SearchCriteriaPattern searchValue;
            // Pushes the slot's pattern into the input control and sets the radio pair from its
            // Use flag. SetRadioBoxes then sends a change notification.
            switch (_identId)
            {
                case 1:
                    searchValue = QueryDefinition.SearchCriteriaIdent1;
                    _searchPatternInputControl.FillData(searchValue);
                    SetRadioBoxes(searchValue);
                    break;
                case 2:
                    searchValue = QueryDefinition.SearchCriteriaIdent2;
                    _searchPatternInputControl.FillData(searchValue);
                    SetRadioBoxes(searchValue);
                    break;
                case 3:
                    searchValue = QueryDefinition.SearchCriteriaIdent3;
                    _searchPatternInputControl.FillData(searchValue);
                    SetRadioBoxes(searchValue);
                    break;
                case 4:
                    searchValue = QueryDefinition.SearchCriteriaIdent4;
                    _searchPatternInputControl.FillData(searchValue);
                    SetRadioBoxes(searchValue);
                    break;
            }
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        private void InitControl()
        {
            HelpKey = OnlineHelpKey.TabPageProcessResultQueryDefinitionPieceIdIdent;

            // For ident 3, this formats 3 into the StrIdentParameter resource using the invariant
            // culture.
            Text = string.Format(CultureInfo.InvariantCulture, Resources.StrIdentParameter, _identId);

            Dock = DockStyle.Fill;
            AutoScroll = true;

            // The resource texts replace the designer texts of the single item in each option set.
            _radioButtonAll.Items[0].DisplayText = Resources.StrIdentAll;
            _radioButtonSearch.Items[0].DisplayText = Resources.StrIdentSearch;

            // Both handlers are attached before the initial selection below, so setting
            // CheckedIndex on _radioButtonAll can run OnRadioItemValueChanged and disable the
            // pattern input.
            _radioButtonAll.ValueChanged += OnRadioItemValueChanged;
            _radioButtonSearch.ValueChanged += OnRadioItemValueChanged;

            _radioButtonAll.CheckedIndex = 0;

            _searchPatternInputControl.SetPlaceholderText(Resources.StrIdent);
            _searchPatternInputControl.ControlDataChanged += OnSearchPatternInputControlControlDataChanged;
        }

        /// <summary>
        /// Called when radio item value is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnRadioItemValueChanged(object sender, EventArgs e)
        {
            // Each option set has one item, so CheckedIndex is 0 when it is selected and -1 when
            // it is cleared. The handler treats the two sets as one group by clearing the other
            // set.
            UltraOptionSet ultraOptionSet = sender as UltraOptionSet;
            if (ultraOptionSet != null)
            {
                // All
                if (ultraOptionSet == _radioButtonAll)
                {
                    // When All has been cleared (CheckedIndex -1), nothing happens here. This lets
                    // the reset made from the Search branch pass through without flipping Use
                    // back.
                    if (_radioButtonAll.CheckedIndex >= 0)
                    {
                        _searchPatternInputControl.Enabled = false;

                        switch (_identId)
                        {
                            case 1:
                                (QueryDefinition.SearchCriteriaIdent1).Use = false;
                                break;
                            case 2:
                                (QueryDefinition.SearchCriteriaIdent2).Use = false;
                                break;
                            case 3:
                                (QueryDefinition.SearchCriteriaIdent3).Use = false;
                                break;
                            case 4:
                                (QueryDefinition.SearchCriteriaIdent4).Use = false;
                                break;
                        }

                        if (_radioButtonSearch != null)
                        {
                            // Clearing the Search set keeps only one option selected. If that
                            // raises its ValueChanged, the nested call finds CheckedIndex -1 and
                            // only forwards the notification.
                            _radioButtonSearch.CheckedIndex = -1;
                        }
                    }
                }
                    // Search
                else if (ultraOptionSet == _radioButtonSearch)
                {
                    if (_radioButtonSearch.CheckedIndex >= 0)
                    {
                        _searchPatternInputControl.Enabled = true;

                        switch (_identId)
                        {
                            case 1:
                                (QueryDefinition.SearchCriteriaIdent1).Use = true;
                                break;
                            case 2:
                                (QueryDefinition.SearchCriteriaIdent2).Use = true;
                                break;
                            case 3:
                                (QueryDefinition.SearchCriteriaIdent3).Use = true;
                                break;
                            case 4:
                                (QueryDefinition.SearchCriteriaIdent4).Use = true;
                                break;
                        }

                        if (_radioButtonAll != null)
                        {
                            _radioButtonAll.CheckedIndex = -1;
                        }
                    }
                }
            }

            // The change notification is sent in every case, even when sender is not an option set
            // or its item was cleared.
            OnControlContentChanged(sender, e);
        }

        private void OnSearchPatternInputControlControlDataChanged(object sender, ControlDataChangedEventArgs e)
        {
            // The incoming arguments are replaced by new ones carrying this page's HasDataChanged
            // result, that is, whether the slot differs from the template clone.
            OnControlContentChanged(sender, new ControlDataChangedEventArgs(HasDataChanged()));
        }

        /// <summary>
        /// Sets the radio boxes.
        /// </summary>
        /// <param name="searchValue">The search value.</param>
        private void SetRadioBoxes(SearchCriteriaPattern searchValue)
        {
            // Example: when Use is true, Search is checked and All is cleared; when Use is false,
            // it is the reverse.
            if (searchValue.Use)
            {
                _radioButtonAll.CheckedIndex = -1;
                _radioButtonSearch.CheckedIndex = 0;
            }
            else
            {
                _radioButtonAll.CheckedIndex = 0;
                _radioButtonSearch.CheckedIndex = -1;
            }

            // The handler is called directly with _radioButtonAll as sender. When Use is false,
            // All is checked, so the input is disabled and Use is written as false again. When Use
            // is true, All is at -1, so the call only sends the change notification.
            OnRadioItemValueChanged(_radioButtonAll, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Infragistics.Win.ValueListItem valueListItem1 = new ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new ValueListItem();
            this._radioButtonAll = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._radioButtonSearch = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._searchPatternInputControl = new EvmeVan.Db.Frontend.UI.Controls.SearchPatternInputControl();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // _radioButtonAll
            // 
            this._radioButtonAll.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem1.DataValue = false;
            valueListItem1.DisplayText = "All Idents";
            this._radioButtonAll.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1});
            this._radioButtonAll.Location = new System.Drawing.Point(14, 10);
            this._radioButtonAll.Name = "_radioButtonAll";
            this._radioButtonAll.Size = new System.Drawing.Size(280, 25);
            this._radioButtonAll.TabIndex = 0;
            // 
            // _radioButtonSearch
            // 
            this._radioButtonSearch.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem2.DataValue = false;
            valueListItem2.DisplayText = "Ident search";
            this._radioButtonSearch.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2});
            this._radioButtonSearch.Location = new System.Drawing.Point(14, 40);
            this._radioButtonSearch.Name = "_radioButtonSearch";
            this._radioButtonSearch.Size = new System.Drawing.Size(280, 25);
            this._radioButtonSearch.TabIndex = 1;
            // 
            // _searchPatternInputControl
            // 
            this._searchPatternInputControl.AutoSize = true;
            this._searchPatternInputControl.Location = new System.Drawing.Point(27, 72);
            this._searchPatternInputControl.Name = "_searchPatternInputControl";
            this._searchPatternInputControl.Size = new System.Drawing.Size(246, 80);
            this._searchPatternInputControl.TabIndex = 2;
            // 
            // TabPageProcessPieceIdIdent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._radioButtonSearch);
            this.Controls.Add(this._radioButtonAll);
            this.Controls.Add(this._searchPatternInputControl);
            this.Name = "TabPageProcessPieceIdIdent";
            this.Size = new System.Drawing.Size(333, 246);
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonSearch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Edits the pattern of the selected slot; it is enabled only while Search is selected.
        /// </summary>
        private SearchPatternInputControl _searchPatternInputControl;
        /// <summary>
        /// _radioButtonAll and _radioButtonSearch each hold one item and are kept mutually
        /// exclusive by OnRadioItemValueChanged.
        /// </summary>
        private UltraOptionSet _radioButtonAll;
        private UltraOptionSet _radioButtonSearch;
    }
}
