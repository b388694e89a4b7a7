/*
 * Keeps the press-curve part of a process-result query in step with three groups of controls:
 * force, stroke and work integral. Each group has two single-item option sets, All and Search,
 * which the handlers keep mutually exclusive by clearing the other one's CheckedIndex to -1. Force
 * and stroke each add a combo that picks which of two criteria the From/To editors edit, and that
 * combo sets exactly one of the pair's Use flags. LoadDataToControls copies QueryDefinition into
 * the controls, and the event handlers write user edits back. The InitDataMode flag separates the
 * two directions: while it is true, programmatic control changes do not write into
 * QueryDefinition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using log4net;

using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using EvmeVan.Db.Frontend.UI.Controls;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

using EvmeVan.Utilities;
using EvmeVan.Db;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    /// <summary>
    /// Further search criteria for press curve characteristics.
    /// </summary>
    [ToolboxItem(false)]
    public class TabPageProcessFurtherSearchCriteriaPressCurveCharacteristics : WizardTabPageProcessQueryBase
    {
        #region Fields
        /// <summary>
        /// Holds last selected item of combobox Force.
        /// </summary>
        private ForceComboboxValue _holdForceComboboxValue;

        /// <summary>
        /// Holds last selected item of combobox Stroke.
        /// </summary>
        private StrokeComboboxValue _holdStrokeComboboxValue;
        #endregion  //Fields

        #region Logger
        /// <summary>
        /// Gets or sets Logger.
        /// </summary>
        private static ILog Logger { get; set; }
        #endregion Logger

        #region Constructor, Destructor
        /// <summary>
        /// Initializes static members of the <see cref="TabPageProcessFurtherSearchCriteriaPressCurveCharacteristics"/> class. 
        /// </summary>
        static TabPageProcessFurtherSearchCriteriaPressCurveCharacteristics()
        {
            // One logger shared by all instances, created once by the static constructor before
            // any instance exists.
            Logger = LogManager.GetLogger(typeof(TabPageProcessFurtherSearchCriteriaPressCurveCharacteristics));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabPageProcessFurtherSearchCriteriaPressCurveCharacteristics"/> class.
        /// </summary>
        public TabPageProcessFurtherSearchCriteriaPressCurveCharacteristics()
        {
            // InitializeComponent has to run first, because InitControl sets texts on, reads
            // Items[0] of, and subscribes to controls that only exist after it.
            this.InitializeComponent();
            this.InitControl();

            // After construction the page reacts to user input, so handlers may write into
            // QueryDefinition from now on.
            this.InitDataMode = false;
        }
        #endregion  //Constructor, Destructor

        #region Methods
        /// <summary>
        /// Determines if changes between original data for data query and Frontend data has occurred.
        /// </summary>
        /// <returns>True if data has changed; False otherwise.</returns>
        public override bool HasDataChanged()
        {
            // The baseline is the query definition held by the template clone in
            // QueryDefinitionData. The five criteria are compared in turn, each by its Use flag
            // and then its value range, and the first difference returns true. For example,
            // switching the force combo from Fmax to F(Smax) flips both force Use flags, so the
            // first check already returns true.
            ProcessResultQueryDefinition originalValue = this.QueryDefinitionData.ProcessResultQueryTemplateClone.ProcessResultQueryDefinition;

            // SearchCriteriaMaxForce
            if (!this.QueryDefinition.SearchCriteriaMaxForce.Use.Equals(originalValue.SearchCriteriaMaxForce.Use) ||
                !this.QueryDefinition.SearchCriteriaMaxForce.SearchItemValueRange.Equals(originalValue.SearchCriteriaMaxForce.SearchItemValueRange))
            {
                return true;
            }

            // SearchCriteriaForceMaxStroke
            if (!this.QueryDefinition.SearchCriteriaForceMaxStroke.Use.Equals(originalValue.SearchCriteriaForceMaxStroke.Use) ||
                !this.QueryDefinition.SearchCriteriaForceMaxStroke.SearchItemValueRange.Equals(originalValue.SearchCriteriaForceMaxStroke.SearchItemValueRange))
            {
                return true;
            }

            // SearchCriteriaMaxStroke
            if (!this.QueryDefinition.SearchCriteriaMaxStroke.Use.Equals(originalValue.SearchCriteriaMaxStroke.Use) ||
                !this.QueryDefinition.SearchCriteriaMaxStroke.SearchItemValueRange.Equals(originalValue.SearchCriteriaMaxStroke.SearchItemValueRange))
            {
                return true;
            }

            // SearchCriteriaStrokeMaxForce
            if (!this.QueryDefinition.SearchCriteriaStrokeMaxForce.Use.Equals(originalValue.SearchCriteriaStrokeMaxForce.Use) ||
                !this.QueryDefinition.SearchCriteriaStrokeMaxForce.SearchItemValueRange.Equals(originalValue.SearchCriteriaStrokeMaxForce.SearchItemValueRange))
            {
                return true;
            }

            // SearchCriteriaWorkIntegral
            if (!this.QueryDefinition.SearchCriteriaWorkIntegral.Use.Equals(originalValue.SearchCriteriaWorkIntegral.Use) ||
                !this.QueryDefinition.SearchCriteriaWorkIntegral.SearchItemValueRange.Equals(originalValue.SearchCriteriaWorkIntegral.SearchItemValueRange))
            {
                return true;
            }

            // Reaching this point means none of the five criteria differs in Use or range. The
            // message is built only when debug logging is on.
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("No changes between original and Frontend data found.");
            }

            return false;
        }
        #endregion Methods

        #region GUI

        #region Methods
        /// <summary>
        /// Load and show data at controls.
        /// </summary>
        protected override void LoadDataToControls()
        {
            // Set for the whole load so that any handler triggered by the assignments below leaves
            // the Use flags and ranges unchanged. It is cleared at the end of the method.
            this.InitDataMode = true;
            // this.QueryDefinition.SearchCriteriaMaxForce            
            if (this.QueryDefinition.SearchCriteriaMaxForce.Use || this.QueryDefinition.SearchCriteriaForceMaxStroke.Use)
            {
                // Search is shown when either force criterion is in use, because both share one
                // group. For example, SearchCriteriaForceMaxStroke.Use true with
                // SearchCriteriaMaxForce.Use false still selects Search, and SetForceCombobox
                // later chooses F(Smax).
                this._radioButtonForceAll.CheckedIndex = -1;
                this._radioButtonForceSearch.CheckedIndex = 0;
            }
            else
            {
                this._radioButtonForceAll.CheckedIndex = 0;
                this._radioButtonForceSearch.CheckedIndex = -1;
            }

            // this.QueryDefinition.SearchCriteriaMaxStroke
            if (this.QueryDefinition.SearchCriteriaMaxStroke.Use || this.QueryDefinition.SearchCriteriaStrokeMaxForce.Use)
            {
                // Same rule as for force: either stroke criterion in use selects Search.
                this._radioButtonStrokeAll.CheckedIndex = -1;
                this._radioButtonStrokeSearch.CheckedIndex = 0;
            }
            else
            {
                this._radioButtonStrokeAll.CheckedIndex = 0;
                this._radioButtonStrokeSearch.CheckedIndex = -1;
            }

            // this.QueryDefinition.SearchCriteriaWorkIntegral
            if (this.QueryDefinition.SearchCriteriaWorkIntegral.Use)
            {
                // Work integral has a single criterion, so its editors are filled here directly
                // instead of through a combo helper.
                this._radioButtonWorkintegralAll.CheckedIndex = -1;
                this._radioButtonWorkintegralSearch.CheckedIndex = 0;

                // Editors are loaded only when the criterion is used. Otherwise they keep whatever
                // they showed before.
                this._numericEditorWorkintegralFrom.Value = this.QueryDefinition.SearchCriteriaWorkIntegral.SearchItemValueRange.MinValue;
                this._numericEditorWorkintegralTo.Value = this.QueryDefinition.SearchCriteriaWorkIntegral.SearchItemValueRange.MaxValue;
            }
            else
            {
                this._radioButtonWorkintegralAll.CheckedIndex = 0;
                this._radioButtonWorkintegralSearch.CheckedIndex = -1;
            }            

            //// Set comboboxes values
            this.SetStrokeCombobox();
            // Both combo helpers run while InitDataMode is still true. As a result, each can fall
            // back to the held combo value when neither criterion of its pair is used, and the
            // editor values they set are not written back.
            this.SetForceCombobox();
            // From here on, user changes flow back into QueryDefinition again.
            this.InitDataMode = false;
        }
        #endregion  //Methods

        #region Init
        /// <summary>
        /// Comboboxes init
        /// </summary>
        private void InitCombobox()
        {
            // combobox Stroke
            {
                // The table name also serves as the DataSet name and as the data member passed to
                // SetDataBinding, so the three must match.
                string strTitle = "Stroke";
                DataSet ds = null;
                DataTable dataTable = null;
                try
                {
                    // The Key column is typed as the enum. The combo's Value is therefore a
                    // StrokeComboboxValue and not a string, which the handlers rely on when they
                    // cast it.
                    dataTable = new DataTable(strTitle) { Locale = CultureInfo.InvariantCulture };
                    dataTable.Columns.Add("Key", typeof(StrokeComboboxValue));
                    dataTable.Columns.Add("Text", typeof(string));

                    // Row order sets the list order: Smax first, then S(Fmax), with localized
                    // display texts.
                    dataTable.Rows.Add(StrokeComboboxValue.Smax, Resources.StrMaxStroke);
                    dataTable.Rows.Add(StrokeComboboxValue.SFmax, Resources.StrSFmaxForce);

                    ds = new DataSet(strTitle) { Locale = CultureInfo.InvariantCulture };
                    ds.Tables.Add(dataTable);

                    // Binding happens before the ValueChanged subscription below. Any value change
                    // caused by the binding itself therefore does not reach
                    // OnDropDownStrokeValueChanged.
                    this._comboboxStroke.SetDataBinding(ds, strTitle);
                    this._comboboxStroke.ValueMember = "Key";
                    this._comboboxStroke.DisplayMember = "Text";

                    // The designer creates the stroke combo hidden. It is shown only once it has
                    // been bound successfully.
                    this._comboboxStroke.Visible = true;
                    // subscribe for value changed event
                    this._comboboxStroke.ValueChanged += this.OnDropDownStrokeValueChanged;
                }
                catch (Exception)
                {
                    // On any failure, the table and set built so far are disposed and the
                    // exception is not rethrown. The page goes on being built without this combo's
                    // binding and handler.
                    if (dataTable != null)
                    {
                        dataTable.Dispose();
                    }

                    if (ds != null)
                    {
                        ds.Dispose();
                    }
                }
            }

            // combobox Force
            {
                string strTitle = "Force";
                DataSet ds = null;
                DataTable dataTable = null;
                try
                {
                    // Mirrors the stroke combo. The Key column holds ForceComboboxValue items,
                    // with Fmax listed before F(Smax).
                    dataTable = new DataTable(strTitle) { Locale = CultureInfo.InvariantCulture };
                    dataTable.Columns.Add("Key", typeof(ForceComboboxValue));
                    dataTable.Columns.Add("Text", typeof(string));

                    dataTable.Rows.Add(ForceComboboxValue.Fmax, Resources.StrMaxForce);
                    dataTable.Rows.Add(ForceComboboxValue.FSmax, Resources.StrFSmaxForce);

                    ds = new DataSet(strTitle) { Locale = CultureInfo.InvariantCulture };
                    ds.Tables.Add(dataTable);

                    // Bound before the ValueChanged subscription, as for the stroke combo.
                    this._comboboxForce.SetDataBinding(ds, strTitle);
                    this._comboboxForce.ValueMember = "Key";
                    this._comboboxForce.DisplayMember = "Text";

                    this._comboboxForce.Visible = true;
                    // subscribe for value changed event
                    this._comboboxForce.ValueChanged += this.OnDropDownForceValueChanged;
                }
                catch (Exception)
                {
                    // Same cleanup as for the stroke combo: dispose what was created, then
                    // continue without rethrowing.
                    if (dataTable != null)
                    {
                        dataTable.Dispose();
                    }

                    if (ds != null)
                    {
                        ds.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Control init
        /// </summary>
        private void InitControl()
        {
            // Selects the help topic shown for this page. The localized texts below replace the
            // designer's placeholder texts.
            this.HelpKey = OnlineHelpKey.TabPageProcessResultQueryDefinitionFurtherSearchCriteriaPressCurveCharacteristics;

            this.Text = Resources.StrTabTitleCurveCharacteristic;

            this.Dock = DockStyle.Fill;
            this.AutoScroll = true;

            // StrokeCriteria Group Box
            this._groupBoxStroke.Text = Resources.StrStroke;
            // Each option set holds exactly one item, created by the designer, so Items[0] is its
            // only entry.
            this._radioButtonForceAll.Items[0].DisplayText = Resources.StrForceAll;
            this._radioButtonForceSearch.Items[0].DisplayText = Resources.StrForceChoice;

            // Force group box
            this._groupBoxForce.Text = Resources.StrForce;
            this._radioButtonStrokeAll.Items[0].DisplayText = Resources.StrStrokeAll;
            this._radioButtonStrokeSearch.Items[0].DisplayText = Resources.StrStrokeChoice;

            // Work integral group box
            this._groupWorkintegral.Text = Resources.StrWorkIntegral;
            this._radioButtonWorkintegralAll.Items[0].DisplayText = Resources.StrWorkIntegralAll;
            this._radioButtonWorkintegralSearch.Items[0].DisplayText = Resources.StrWorkIntegralChoice;

            this._labelStrokeFrom.Text = Resources.StrFrom;
            this._labelStrokeTo.Text = Resources.StrTo;
            this._labelForceFrom.Text = Resources.StrFrom;
            this._labelForceTo.Text = Resources.StrTo;
            this._labelWorkintegralFrom.Text = Resources.StrFrom;
            this._labelWorkintegralTo.Text = Resources.StrTo;

            this._labelWorkIntegralText.Text = Resources.StrValueInRange;

            // radiobutton value changed
            this._radioButtonForceAll.ValueChanged += this.OnRadioForceValueChanged;
            // Both option sets of a group share one handler, which tells them apart by comparing
            // the sender.
            this._radioButtonForceSearch.ValueChanged += this.OnRadioForceValueChanged;

            this._radioButtonStrokeAll.ValueChanged += this.OnRadioStrokeValueChanged;
            this._radioButtonStrokeSearch.ValueChanged += this.OnRadioStrokeValueChanged;

            this._radioButtonWorkintegralAll.ValueChanged += this.OnRadioWorkintegralValueChanged;
            this._radioButtonWorkintegralSearch.ValueChanged += this.OnRadioWorkintegralValueChanged;
            
            // Panels enabled changed
            this._panelInputForce.EnabledChanged += this.OnPanelForceStrokeWorkIntegralEnabledChanged;
            // All three panels share a handler, which reports a content change whenever a panel is
            // enabled or disabled by the radio handlers.
            this._panelInputStroke.EnabledChanged += this.OnPanelForceStrokeWorkIntegralEnabledChanged;
            this._panelInputWorkintegral.EnabledChanged += this.OnPanelForceStrokeWorkIntegralEnabledChanged;

            // formatting of numeric editors
            this._numericEditorWorkintegralFrom.MaskInput = NumericEditorDoubleCustom.MaskDoubleNegativeSixFour;
            // Replaces the designer's mask and "N" format for the work integral editors only.
            // Those editors show four decimals, while the force and stroke editors keep the
            // designer settings.
            this._numericEditorWorkintegralTo.MaskInput = NumericEditorDoubleCustom.MaskDoubleNegativeSixFour;
            this._numericEditorWorkintegralFrom.FormatString = "N4";
            this._numericEditorWorkintegralTo.FormatString = "N4";

            // numeric editors value changed
            this._numericEditorForceFrom.ValueChanged += this.OnNumericEditorValueChanged;
            // All six editors share one handler, which routes by sender to the matching criterion.
            this._numericEditorForceTo.ValueChanged += this.OnNumericEditorValueChanged;

            this._numericEditorStrokeFrom.ValueChanged += this.OnNumericEditorValueChanged;
            this._numericEditorStrokeTo.ValueChanged += this.OnNumericEditorValueChanged;

            this._numericEditorWorkintegralFrom.ValueChanged += this.OnNumericEditorValueChanged;
            this._numericEditorWorkintegralTo.ValueChanged += this.OnNumericEditorValueChanged;

            // Init data
            this._radioButtonForceAll.CheckedIndex = 0;
            // Every group starts on All. The All branches of the radio handlers disable the input
            // panels.
            this._radioButtonStrokeAll.CheckedIndex = 0;
            this._radioButtonWorkintegralAll.CheckedIndex = 0;

            // Runs last, so the combos are bound and subscribed only after the radio defaults
            // above are set.
            this.InitCombobox();
        }

        /// <summary>
        /// Gets or sets a value indicating whether IntDataMode.
        /// </summary>
        private bool InitDataMode { get; set; }
        #endregion  //Init

        #region Events

        #region Comboboxes
        /// <summary>
        /// OnDropDownForceValueChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void OnDropDownForceValueChanged(object sender, EventArgs e)
        {
            // Does nothing during programmatic loads. Otherwise the selection decides which
            // criterion of the force pair is used and loads its range into the editors.
            if (!this.InitDataMode)
            {
                UltraComboEditor comboBox = sender as UltraComboEditor;
                // Because the combo uses DropDownStyle.DropDown, typed text can make Value a
                // string. Such a value matches neither branch here, and the editors are left
                // unchanged.
                if (comboBox != null && comboBox.Value != null && !(comboBox.Value is string))
                {
                    ForceComboboxValue selection = (ForceComboboxValue)comboBox.Value;

                    // Exactly one Use flag of the pair ends up true. For example, selecting Fmax
                    // sets MaxForce.Use to true and ForceMaxStroke.Use to false.
                    if (selection.Equals(ForceComboboxValue.Fmax))
                    {
                        this.QueryDefinition.SearchCriteriaMaxForce.Use = true;
                        this.QueryDefinition.SearchCriteriaForceMaxStroke.Use = false;

                        // Guarded so that loading the editors does not trigger UpdateDataForce,
                        // which would write the same values straight back.
                        this.InitDataMode = true;
                        this._numericEditorForceFrom.Value = this.QueryDefinition.SearchCriteriaMaxForce.SearchItemValueRange.MinValue;
                        this._numericEditorForceTo.Value = this.QueryDefinition.SearchCriteriaMaxForce.SearchItemValueRange.MaxValue;
                        this.InitDataMode = false;
                    }
                    else if (selection.Equals(ForceComboboxValue.FSmax))
                    {
                        this.QueryDefinition.SearchCriteriaMaxForce.Use = false;
                        this.QueryDefinition.SearchCriteriaForceMaxStroke.Use = true;

                        this.InitDataMode = true;
                        this._numericEditorForceFrom.Value = this.QueryDefinition.SearchCriteriaForceMaxStroke.SearchItemValueRange.MinValue;
                        this._numericEditorForceTo.Value = this.QueryDefinition.SearchCriteriaForceMaxStroke.SearchItemValueRange.MaxValue;
                        this.InitDataMode = false;
                    }

                    // hold the selected value
                    this._holdForceComboboxValue = (ForceComboboxValue)comboBox.Value;
                }
                else if (comboBox == null || comboBox.Value == null)
                {
                    // set values to 0
                    this._numericEditorForceFrom.Value = 0;
                    // This path runs without the guard, so OnNumericEditorValueChanged fires.
                    // UpdateDataForce then returns early because the combo Value is null, so the
                    // zeros are never written into a range.
                    this._numericEditorForceTo.Value = 0;
                }

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("SearchCriteriaMaxForce.Use=" + this.QueryDefinition.SearchCriteriaMaxForce.Use +
                        " SearchCriteriaForceMaxStroke.Use=" + this.QueryDefinition.SearchCriteriaForceMaxStroke.Use);
                }
            }
        }

        /// <summary>
        /// OnDropDownStrokeValueChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void OnDropDownStrokeValueChanged(object sender, EventArgs e)
        {
            // Same logic as the force handler, applied to the MaxStroke/StrokeMaxForce pair and
            // the stroke editors.
            if (!this.InitDataMode)
            {
                UltraComboEditor comboBox = sender as UltraComboEditor;
                if (comboBox != null && comboBox.Value != null && !(comboBox.Value is string))
                {
                    StrokeComboboxValue selection = (StrokeComboboxValue)comboBox.Value;

                    if (selection.Equals(StrokeComboboxValue.Smax))
                    {
                        this.QueryDefinition.SearchCriteriaMaxStroke.Use = true;
                        this.QueryDefinition.SearchCriteriaStrokeMaxForce.Use = false;

                        this.InitDataMode = true;
                        // Guarded load of the selected stroke criterion's range, as for force.
                        this._numericEditorStrokeFrom.Value = this.QueryDefinition.SearchCriteriaMaxStroke.SearchItemValueRange.MinValue;
                        this._numericEditorStrokeTo.Value = this.QueryDefinition.SearchCriteriaMaxStroke.SearchItemValueRange.MaxValue;
                        this.InitDataMode = false;
                    }
                    else if (selection.Equals(StrokeComboboxValue.SFmax))
                    {
                        this.QueryDefinition.SearchCriteriaMaxStroke.Use = false;
                        this.QueryDefinition.SearchCriteriaStrokeMaxForce.Use = true;

                        this.InitDataMode = true;
                        this._numericEditorStrokeFrom.Value = this.QueryDefinition.SearchCriteriaStrokeMaxForce.SearchItemValueRange.MinValue;
                        this._numericEditorStrokeTo.Value = this.QueryDefinition.SearchCriteriaStrokeMaxForce.SearchItemValueRange.MaxValue;
                        this.InitDataMode = false;
                    }

                    // hold the selected value
                    this._holdStrokeComboboxValue = (StrokeComboboxValue)comboBox.Value;
                }
                else if (comboBox == null || comboBox.Value == null)
                {
                    // set values to 0
                    this._numericEditorStrokeFrom.Value = 0;
                    // Zeros shown for a missing selection. UpdateDataStroke ignores them because
                    // the combo Value is null.
                    this._numericEditorStrokeTo.Value = 0;
                }

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("SearchCriteriaMaxStroke.Use=" + this.QueryDefinition.SearchCriteriaMaxStroke.Use +
                        " SearchCriteriaStrokeMaxForce.Use=" + this.QueryDefinition.SearchCriteriaStrokeMaxForce.Use);
                }
            }
        }
        #endregion Comboboxes

        #region Numeric editors
        /// <summary>
        /// OnNumericEditorValueChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void OnNumericEditorValueChanged(object sender, EventArgs e)
        {
            // Skipped during programmatic loads. Force and stroke changes go through helpers that
            // depend on the combo selection, while work integral writes one bound per editor.
            if (!this.InitDataMode)
            {
                if (sender == this._numericEditorForceFrom || sender == this._numericEditorForceTo)
                {
                    this.UpdateDataForce();
                }
                else if (sender == this._numericEditorStrokeFrom || sender == this._numericEditorStrokeTo)
                {
                    this.UpdateDataStroke();
                }
                else if (sender == this._numericEditorWorkintegralFrom)
                {
                    // Only the bound whose editor changed is written. The other bound in the range
                    // keeps its value.
                    this.QueryDefinition.SearchCriteriaWorkIntegral.SearchItemValueRange.MinValue = (double)this._numericEditorWorkintegralFrom.Value;
                }
                else if (sender == this._numericEditorWorkintegralTo)
                {
                    this.QueryDefinition.SearchCriteriaWorkIntegral.SearchItemValueRange.MaxValue = (double)this._numericEditorWorkintegralTo.Value;
                }
            }
        }
        #endregion Numeric editors

        #region Panels
        /// <summary>
        /// OnPanelForceStrokeWorkIntegralEnabledChanged.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void OnPanelForceStrokeWorkIntegralEnabledChanged(object sender, EventArgs e)
        {
            // Lets the base page learn that content changed. Because force radio changes toggle
            // _panelInputForce.Enabled, this is also how a switch in the force group gets
            // reported.
            this.OnControlContentChanged(sender, e);
        }
        #endregion Panels

        #region Radiobuttons
        /// <summary>
        /// Radiobutton Force value changed.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void OnRadioForceValueChanged(object sender, EventArgs e)
        {
            // Reacts only when the sender's single item is checked (CheckedIndex >= 0). Clearing
            // the other option set to -1 re-enters this handler, but that call is then ignored.
            UltraOptionSet radioButton = sender as UltraOptionSet;
            if (radioButton != null)
            {
                if (radioButton == this._radioButtonForceAll)
                {
                    if (this._radioButtonForceAll.CheckedIndex >= 0)
                    {
                        if (!this.InitDataMode)
                        {
                            // Outside of loading, choosing All turns off both force criteria.
                            // During loading, the flags from QueryDefinition stay as they are.
                            this.QueryDefinition.SearchCriteriaMaxForce.Use = false;
                            this.QueryDefinition.SearchCriteriaForceMaxStroke.Use = false;
                        }

                        this._radioButtonForceSearch.CheckedIndex = -1;
                        this._panelInputForce.Enabled = false;
                    }
                }
                else if (radioButton == this._radioButtonForceSearch)
                {
                    if (this._radioButtonForceSearch.CheckedIndex >= 0)
                    {
                        // Restores the last combo selection and replays the combo handler on it.
                        // Outside of loading this sets one force Use flag and fills the editors;
                        // during loading the replay does nothing.
                        this._comboboxForce.Value = this._holdForceComboboxValue;
                        this.OnDropDownForceValueChanged(this._comboboxForce, new EventArgs());
                        // Afterwards SetForceCombobox aligns the combo and editors with whichever
                        // force Use flag is now set, or with the held value when neither is set.
                        this.SetForceCombobox();

                        if (this._radioButtonForceAll != null)
                        {
                            this._radioButtonForceAll.CheckedIndex = -1;
                        }
                        this._panelInputForce.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Radiobutton Stroke value changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void OnRadioStrokeValueChanged(object sender, EventArgs e)
        {
            UltraOptionSet radioButton = sender as UltraOptionSet;
            if (radioButton != null)
            {
                if (radioButton == this._radioButtonStrokeAll)
                {
                    if (this._radioButtonStrokeAll.CheckedIndex >= 0)
                    {
                        if (!this.InitDataMode)
                        {
                            this.QueryDefinition.SearchCriteriaMaxStroke.Use = false;
                            this.QueryDefinition.SearchCriteriaStrokeMaxForce.Use = false;
                        }

                        this._radioButtonStrokeSearch.CheckedIndex = -1;
                        this._panelInputStroke.Enabled = false;
                    }
                }
                else if (radioButton == this._radioButtonStrokeSearch)
                {
                    if (this._radioButtonStrokeSearch.CheckedIndex >= 0)
                    {
                        // Here the combo is aligned with the Use flags before the handler is
                        // replayed, whereas the force group replays the handler first.
                        this._comboboxStroke.Value = this._holdStrokeComboboxValue;
                        this.SetStrokeCombobox();
                        this.OnDropDownStrokeValueChanged(this._comboboxStroke, new EventArgs());

                        if (this._radioButtonStrokeAll != null)
                        {
                            this._radioButtonStrokeAll.CheckedIndex = -1;
                        }
                        this._panelInputStroke.Enabled = true;
                    }
                }
            }
            // Every stroke radio change is reported to the base page, including the inner call
            // caused by clearing the other option set.
            this.OnControlContentChanged(sender, e);
        }

        /// <summary>
        /// Radiobutton Work integral value changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void OnRadioWorkintegralValueChanged(object sender, EventArgs e)
        {
            UltraOptionSet radioButton = sender as UltraOptionSet;
            if (radioButton != null)
            {
                if (radioButton == this._radioButtonWorkintegralAll)
                {
                    if (this._radioButtonWorkintegralAll.CheckedIndex >= 0)
                    {
                        // Choosing All disables the panel, turns off the work integral criterion
                        // outside of loading, and clears the Search option set.
                        this._panelInputWorkintegral.Enabled = false;

                        if (!this.InitDataMode)
                        {
                            this.QueryDefinition.SearchCriteriaWorkIntegral.Use = false;
                        }

                        if (this._radioButtonWorkintegralSearch != null)
                        {
                            this._radioButtonWorkintegralSearch.CheckedIndex = -1;
                        }
                        // Guarded so that the zeros in the editors are not written into the stored
                        // range. Returning to Search later brings the old bounds back.
                        this.InitDataMode = true;
                        this._numericEditorWorkintegralFrom.Value = 0;
                        this._numericEditorWorkintegralTo.Value = 0;
                        this.InitDataMode = false;
                    }
                }
                else if (radioButton == this._radioButtonWorkintegralSearch)
                {
                    if (this._radioButtonWorkintegralSearch.CheckedIndex >= 0)
                    {
                        this._panelInputWorkintegral.Enabled = true;

                        if (!this.InitDataMode)
                        {
                            // Search is the only switch here, since work integral has no combo
                            // choosing between two criteria.
                            this.QueryDefinition.SearchCriteriaWorkIntegral.Use = true;
                        }
                        // Guarded load of the stored bounds, so that filling the editors does not
                        // write back over them.
                        this.InitDataMode = true;
                        this._numericEditorWorkintegralFrom.Value = this.QueryDefinition.SearchCriteriaWorkIntegral.SearchItemValueRange.MinValue;
                        this._numericEditorWorkintegralTo.Value = this.QueryDefinition.SearchCriteriaWorkIntegral.SearchItemValueRange.MaxValue;
                        this.InitDataMode = false;

                        if (this._radioButtonWorkintegralAll != null)
                        {
                            this._radioButtonWorkintegralAll.CheckedIndex = -1;
                        }
                    }
                }
            }
            this.OnControlContentChanged(sender, e);
        }
        #endregion Radiobuttons
        #endregion Events

        #region GUI and comboboxes
        /// <summary>
        /// Initializes and sets Force combobox value.
        /// </summary>
        private void SetForceCombobox()
        {
            // A shortcut used only during loading when neither force criterion is used: it shows
            // the last selection and leaves the editors alone. Outside of loading the same case
            // falls through to the final else, which also only restores the held value.
            if (this.InitDataMode && !this.QueryDefinition.SearchCriteriaMaxForce.Use && !this.QueryDefinition.SearchCriteriaForceMaxStroke.Use)
            {
                this._comboboxForce.Value = this._holdForceComboboxValue;
                return;
            }

            // MaxForce is checked first. If both flags were true, Fmax would win.
            if (this.QueryDefinition.SearchCriteriaMaxForce.Use)
            {
                this._comboboxForce.Value = ForceComboboxValue.Fmax;
                this._numericEditorForceFrom.Value = this.QueryDefinition.SearchCriteriaMaxForce.SearchItemValueRange.MinValue;
                this._numericEditorForceTo.Value = this.QueryDefinition.SearchCriteriaMaxForce.SearchItemValueRange.MaxValue;
            }
            else if (this.QueryDefinition.SearchCriteriaForceMaxStroke.Use)
            {
                this._comboboxForce.Value = ForceComboboxValue.FSmax;
                this._numericEditorForceFrom.Value = this.QueryDefinition.SearchCriteriaForceMaxStroke.SearchItemValueRange.MinValue;
                this._numericEditorForceTo.Value = this.QueryDefinition.SearchCriteriaForceMaxStroke.SearchItemValueRange.MaxValue;
            }
            else
            {
                // No force criterion is in use, so the combo just shows the last selection.
                this._comboboxForce.Value = this._holdForceComboboxValue;
            }
        }

        /// <summary>
        /// Initializes and sets Stroke combobox value.
        /// </summary>
        private void SetStrokeCombobox()
        {
            // Stroke counterpart of SetForceCombobox. MaxStroke takes precedence over
            // StrokeMaxForce.
            if (this.InitDataMode && !this.QueryDefinition.SearchCriteriaMaxStroke.Use && !this.QueryDefinition.SearchCriteriaStrokeMaxForce.Use)
            {
                this._comboboxStroke.Value = this._holdStrokeComboboxValue;
                return;
            }

            // set selected item of comboboxStroke
            if (this.QueryDefinition.SearchCriteriaMaxStroke.Use)
            {
                this._comboboxStroke.Value = StrokeComboboxValue.Smax;
                this._numericEditorStrokeFrom.Value = this.QueryDefinition.SearchCriteriaMaxStroke.SearchItemValueRange.MinValue;
                this._numericEditorStrokeTo.Value = this.QueryDefinition.SearchCriteriaMaxStroke.SearchItemValueRange.MaxValue;
            }
            else if (this.QueryDefinition.SearchCriteriaStrokeMaxForce.Use)
            {
                this._comboboxStroke.Value = StrokeComboboxValue.SFmax;
                this._numericEditorStrokeFrom.Value = this.QueryDefinition.SearchCriteriaStrokeMaxForce.SearchItemValueRange.MinValue;
                this._numericEditorStrokeTo.Value = this.QueryDefinition.SearchCriteriaStrokeMaxForce.SearchItemValueRange.MaxValue;
            }
            else
            {
                this._comboboxStroke.Value = this._holdStrokeComboboxValue;
            }
        }

        /// <summary>
        /// Updates data when numeric control Force was changed.
        /// </summary>
        private void UpdateDataForce()
        {
            // Writes both bounds from both editors into whichever criterion the combo selects,
            // regardless of which editor changed. It does nothing during loading, or when the
            // combo Value is null or typed text.
            if (!this.InitDataMode && this._comboboxForce != null && this._comboboxForce.Value != null && !(this._comboboxForce.Value is string))
            {
                ForceComboboxValue selection = (ForceComboboxValue)this._comboboxForce.Value;

                if (selection.Equals(ForceComboboxValue.Fmax))
                {
                    // For example, with Fmax selected and the editors at 100 and 500, the MaxForce
                    // range becomes 100 to 500, and ForceMaxStroke keeps its own range.
                    this.QueryDefinition.SearchCriteriaMaxForce.SearchItemValueRange.MinValue = (double)this._numericEditorForceFrom.Value;
                    this.QueryDefinition.SearchCriteriaMaxForce.SearchItemValueRange.MaxValue = (double)this._numericEditorForceTo.Value;
                }
                else if (selection.Equals(ForceComboboxValue.FSmax))
                {
                    this.QueryDefinition.SearchCriteriaForceMaxStroke.SearchItemValueRange.MinValue = (double)this._numericEditorForceFrom.Value;
                    this.QueryDefinition.SearchCriteriaForceMaxStroke.SearchItemValueRange.MaxValue = (double)this._numericEditorForceTo.Value;
                }
            }
        }

        /// <summary>
        /// Updates data when numeric control Stroke was changed.
        /// </summary>
        private void UpdateDataStroke()
        {
            // Same as UpdateDataForce for the stroke pair: the Smax selection writes into
            // MaxStroke, and S(Fmax) into StrokeMaxForce.
            if (!this.InitDataMode && this._comboboxStroke != null && this._comboboxStroke.Value != null && !(this._comboboxStroke.Value is string))
            {
                StrokeComboboxValue selection = (StrokeComboboxValue)this._comboboxStroke.Value;

                if (selection.Equals(StrokeComboboxValue.Smax))
                {
                    this.QueryDefinition.SearchCriteriaMaxStroke.SearchItemValueRange.MinValue = (double)this._numericEditorStrokeFrom.Value;
                    this.QueryDefinition.SearchCriteriaMaxStroke.SearchItemValueRange.MaxValue = (double)this._numericEditorStrokeTo.Value;
                }
                else if (selection.Equals(StrokeComboboxValue.SFmax))
                {
                    this.QueryDefinition.SearchCriteriaStrokeMaxForce.SearchItemValueRange.MinValue = (double)this._numericEditorStrokeFrom.Value;
                    this.QueryDefinition.SearchCriteriaStrokeMaxForce.SearchItemValueRange.MaxValue = (double)this._numericEditorStrokeTo.Value;
                }
            }
        }
        #endregion GUI and comboboxes

        #region Dispose
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Bool</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when disposing is true and it exists. The
            // base class then releases the rest of the control.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            this._groupBoxForce = new Infragistics.Win.Misc.UltraGroupBox();
            this._panelInputForce = new Infragistics.Win.Misc.UltraPanel();
            this._labelForceUnitTo = new Infragistics.Win.Misc.UltraLabel();
            this._labelForceUnitFrom = new Infragistics.Win.Misc.UltraLabel();
            this._numericEditorForceTo = new EvmeVan.Db.Frontend.UI.Controls.NumericEditorDoubleCustom();
            this._numericEditorForceFrom = new EvmeVan.Db.Frontend.UI.Controls.NumericEditorDoubleCustom();
            this._labelForceFrom = new Infragistics.Win.Misc.UltraLabel();
            this._labelForceTo = new Infragistics.Win.Misc.UltraLabel();
            this._comboboxForce = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this._radioButtonForceAll = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._radioButtonForceSearch = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._groupBoxStroke = new Infragistics.Win.Misc.UltraGroupBox();
            this._panelInputStroke = new Infragistics.Win.Misc.UltraPanel();
            this._labelStrokeUnitTo = new Infragistics.Win.Misc.UltraLabel();
            this._labelStrokeUnitFrom = new Infragistics.Win.Misc.UltraLabel();
            this._numericEditorStrokeTo = new EvmeVan.Db.Frontend.UI.Controls.NumericEditorDoubleCustom();
            this._numericEditorStrokeFrom = new EvmeVan.Db.Frontend.UI.Controls.NumericEditorDoubleCustom();
            this._labelStrokeFrom = new Infragistics.Win.Misc.UltraLabel();
            this._labelStrokeTo = new Infragistics.Win.Misc.UltraLabel();
            this._comboboxStroke = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this._radioButtonStrokeAll = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._radioButtonStrokeSearch = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._groupWorkintegral = new Infragistics.Win.Misc.UltraGroupBox();
            this._radioButtonWorkintegralSearch = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._panelInputWorkintegral = new Infragistics.Win.Misc.UltraPanel();
            this._labelWorkintegralUnitTo = new Infragistics.Win.Misc.UltraLabel();
            this._labelWorkintegralUnitFrom = new Infragistics.Win.Misc.UltraLabel();
            this._numericEditorWorkintegralTo = new EvmeVan.Db.Frontend.UI.Controls.NumericEditorDoubleCustom();
            this._numericEditorWorkintegralFrom = new EvmeVan.Db.Frontend.UI.Controls.NumericEditorDoubleCustom();
            this._labelWorkIntegralText = new Infragistics.Win.Misc.UltraLabel();
            this._labelWorkintegralTo = new Infragistics.Win.Misc.UltraLabel();
            this._labelWorkintegralFrom = new Infragistics.Win.Misc.UltraLabel();
            this._radioButtonWorkintegralAll = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxForce)).BeginInit();
            this._groupBoxForce.SuspendLayout();
            this._panelInputForce.ClientArea.SuspendLayout();
            this._panelInputForce.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorForceTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorForceFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboboxForce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonForceAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonForceSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxStroke)).BeginInit();
            this._groupBoxStroke.SuspendLayout();
            this._panelInputStroke.ClientArea.SuspendLayout();
            this._panelInputStroke.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorStrokeTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorStrokeFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboboxStroke)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonStrokeAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonStrokeSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupWorkintegral)).BeginInit();
            this._groupWorkintegral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonWorkintegralSearch)).BeginInit();
            this._panelInputWorkintegral.ClientArea.SuspendLayout();
            this._panelInputWorkintegral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorWorkintegralTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorWorkintegralFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonWorkintegralAll)).BeginInit();
            this.SuspendLayout();
            // 
            // _groupBoxForce
            // 
            this._groupBoxForce.Controls.Add(this._panelInputForce);
            this._groupBoxForce.Controls.Add(this._radioButtonForceAll);
            this._groupBoxForce.Controls.Add(this._radioButtonForceSearch);
            this._groupBoxForce.Location = new System.Drawing.Point(14, 11);
            this._groupBoxForce.Name = "_groupBoxForce";
            this._groupBoxForce.Size = new System.Drawing.Size(669, 133);
            this._groupBoxForce.TabIndex = 0;
            this._groupBoxForce.Text = "Force";
            // 
            // _panelInputForce
            // 
            // 
            // _panelInputForce.ClientArea
            // 
            this._panelInputForce.ClientArea.Controls.Add(this._labelForceUnitTo);
            this._panelInputForce.ClientArea.Controls.Add(this._labelForceUnitFrom);
            this._panelInputForce.ClientArea.Controls.Add(this._numericEditorForceTo);
            this._panelInputForce.ClientArea.Controls.Add(this._numericEditorForceFrom);
            this._panelInputForce.ClientArea.Controls.Add(this._labelForceFrom);
            this._panelInputForce.ClientArea.Controls.Add(this._labelForceTo);
            this._panelInputForce.ClientArea.Controls.Add(this._comboboxForce);
            this._panelInputForce.Location = new System.Drawing.Point(35, 78);
            this._panelInputForce.Name = "_panelInputForce";
            this._panelInputForce.Size = new System.Drawing.Size(630, 40);
            this._panelInputForce.TabIndex = 2;
            // 
            // _labelForceUnitTo
            // 
            appearance5.TextVAlignAsString = "Middle";
            this._labelForceUnitTo.Appearance = appearance5;
            this._labelForceUnitTo.Location = new System.Drawing.Point(575, 7);
            this._labelForceUnitTo.Name = "_labelForceUnitTo";
            this._labelForceUnitTo.Size = new System.Drawing.Size(39, 21);
            this._labelForceUnitTo.TabIndex = 6;
            this._labelForceUnitTo.Text = "N";
            // 
            // _labelForceUnitFrom
            // 
            appearance1.TextVAlignAsString = "Middle";
            this._labelForceUnitFrom.Appearance = appearance1;
            this._labelForceUnitFrom.Location = new System.Drawing.Point(359, 7);
            this._labelForceUnitFrom.Name = "_labelForceUnitFrom";
            this._labelForceUnitFrom.Size = new System.Drawing.Size(39, 21);
            this._labelForceUnitFrom.TabIndex = 3;
            this._labelForceUnitFrom.Text = "N";
            // 
            // _numericEditorForceTo
            // 
            this._numericEditorForceTo.FormatString = "N";
            this._numericEditorForceTo.IsShowMessageMinMaxRange = false;
            this._numericEditorForceTo.Location = new System.Drawing.Point(469, 7);
            this._numericEditorForceTo.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numericEditorForceTo.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numericEditorForceTo.MaskInput = "-nnnnnn.nn";
            this._numericEditorForceTo.Name = "_numericEditorForceTo";
            this._numericEditorForceTo.NullText = "-";
            this._numericEditorForceTo.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this._numericEditorForceTo.PromptChar = ' ';
            this._numericEditorForceTo.Size = new System.Drawing.Size(100, 21);
            this._numericEditorForceTo.TabIndex = 5;
            // 
            // _numericEditorForceFrom
            // 
            this._numericEditorForceFrom.FormatString = "N";
            this._numericEditorForceFrom.IsShowMessageMinMaxRange = false;
            this._numericEditorForceFrom.Location = new System.Drawing.Point(253, 7);
            this._numericEditorForceFrom.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numericEditorForceFrom.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numericEditorForceFrom.MaskInput = "-nnnnnn.nn";
            this._numericEditorForceFrom.Name = "_numericEditorForceFrom";
            this._numericEditorForceFrom.NullText = "-";
            this._numericEditorForceFrom.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this._numericEditorForceFrom.PromptChar = ' ';
            this._numericEditorForceFrom.Size = new System.Drawing.Size(100, 21);
            this._numericEditorForceFrom.TabIndex = 2;
            // 
            // _labelForceFrom
            // 
            appearance6.TextVAlignAsString = "Middle";
            this._labelForceFrom.Appearance = appearance6;
            this._labelForceFrom.Location = new System.Drawing.Point(202, 7);
            this._labelForceFrom.Name = "_labelForceFrom";
            this._labelForceFrom.Size = new System.Drawing.Size(45, 21);
            this._labelForceFrom.TabIndex = 1;
            this._labelForceFrom.Text = "from";
            // 
            // _labelForceTo
            // 
            appearance7.TextVAlignAsString = "Middle";
            this._labelForceTo.Appearance = appearance7;
            this._labelForceTo.Location = new System.Drawing.Point(404, 7);
            this._labelForceTo.Name = "_labelForceTo";
            this._labelForceTo.Size = new System.Drawing.Size(42, 21);
            this._labelForceTo.TabIndex = 4;
            this._labelForceTo.Text = "to";
            // 
            // _comboboxForce
            // 
            this._comboboxForce.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this._comboboxForce.Location = new System.Drawing.Point(6, 7);
            this._comboboxForce.Name = "_comboboxForce";
            this._comboboxForce.Size = new System.Drawing.Size(182, 21);
            this._comboboxForce.TabIndex = 0;
            // 
            // _radioButtonForceAll
            // 
            this._radioButtonForceAll.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem1.DataValue = false;
            valueListItem1.DisplayText = "All Force";
            this._radioButtonForceAll.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1});
            this._radioButtonForceAll.Location = new System.Drawing.Point(16, 19);
            this._radioButtonForceAll.Name = "_radioButtonForceAll";
            this._radioButtonForceAll.Size = new System.Drawing.Size(280, 25);
            this._radioButtonForceAll.TabIndex = 0;
            // 
            // _radioButtonForceSearch
            // 
            this._radioButtonForceSearch.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem2.DataValue = false;
            valueListItem2.DisplayText = "Force search";
            this._radioButtonForceSearch.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2});
            this._radioButtonForceSearch.Location = new System.Drawing.Point(16, 50);
            this._radioButtonForceSearch.Name = "_radioButtonForceSearch";
            this._radioButtonForceSearch.Size = new System.Drawing.Size(280, 25);
            this._radioButtonForceSearch.TabIndex = 1;
            // 
            // _groupBoxStroke
            // 
            this._groupBoxStroke.Controls.Add(this._panelInputStroke);
            this._groupBoxStroke.Controls.Add(this._radioButtonStrokeAll);
            this._groupBoxStroke.Controls.Add(this._radioButtonStrokeSearch);
            this._groupBoxStroke.Location = new System.Drawing.Point(14, 150);
            this._groupBoxStroke.Name = "_groupBoxStroke";
            this._groupBoxStroke.Size = new System.Drawing.Size(669, 130);
            this._groupBoxStroke.TabIndex = 1;
            this._groupBoxStroke.Text = "Stroke";
            // 
            // _panelInputStroke
            // 
            // 
            // _panelInputStroke.ClientArea
            // 
            this._panelInputStroke.ClientArea.Controls.Add(this._labelStrokeUnitTo);
            this._panelInputStroke.ClientArea.Controls.Add(this._labelStrokeUnitFrom);
            this._panelInputStroke.ClientArea.Controls.Add(this._numericEditorStrokeTo);
            this._panelInputStroke.ClientArea.Controls.Add(this._numericEditorStrokeFrom);
            this._panelInputStroke.ClientArea.Controls.Add(this._labelStrokeFrom);
            this._panelInputStroke.ClientArea.Controls.Add(this._labelStrokeTo);
            this._panelInputStroke.ClientArea.Controls.Add(this._comboboxStroke);
            this._panelInputStroke.Location = new System.Drawing.Point(35, 78);
            this._panelInputStroke.Name = "_panelInputStroke";
            this._panelInputStroke.Size = new System.Drawing.Size(630, 40);
            this._panelInputStroke.TabIndex = 2;
            // 
            // _labelStrokeUnitTo
            // 
            appearance9.TextVAlignAsString = "Middle";
            this._labelStrokeUnitTo.Appearance = appearance9;
            this._labelStrokeUnitTo.Location = new System.Drawing.Point(575, 7);
            this._labelStrokeUnitTo.Name = "_labelStrokeUnitTo";
            this._labelStrokeUnitTo.Size = new System.Drawing.Size(39, 21);
            this._labelStrokeUnitTo.TabIndex = 6;
            this._labelStrokeUnitTo.Text = "mm";
            // 
            // _labelStrokeUnitFrom
            // 
            appearance10.TextVAlignAsString = "Middle";
            this._labelStrokeUnitFrom.Appearance = appearance10;
            this._labelStrokeUnitFrom.Location = new System.Drawing.Point(359, 7);
            this._labelStrokeUnitFrom.Name = "_labelStrokeUnitFrom";
            this._labelStrokeUnitFrom.Size = new System.Drawing.Size(39, 21);
            this._labelStrokeUnitFrom.TabIndex = 3;
            this._labelStrokeUnitFrom.Text = "mm";
            // 
            // _numericEditorStrokeTo
            // 
            this._numericEditorStrokeTo.FormatString = "N";
            this._numericEditorStrokeTo.IsShowMessageMinMaxRange = false;
            this._numericEditorStrokeTo.Location = new System.Drawing.Point(469, 7);
            this._numericEditorStrokeTo.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numericEditorStrokeTo.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numericEditorStrokeTo.MaskInput = "-nnnnnn.nn";
            this._numericEditorStrokeTo.Name = "_numericEditorStrokeTo";
            this._numericEditorStrokeTo.NullText = "-";
            this._numericEditorStrokeTo.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this._numericEditorStrokeTo.PromptChar = ' ';
            this._numericEditorStrokeTo.Size = new System.Drawing.Size(100, 21);
            this._numericEditorStrokeTo.TabIndex = 5;
            // 
            // _numericEditorStrokeFrom
            // 
            this._numericEditorStrokeFrom.FormatString = "N";
            this._numericEditorStrokeFrom.IsShowMessageMinMaxRange = false;
            this._numericEditorStrokeFrom.Location = new System.Drawing.Point(253, 7);
            this._numericEditorStrokeFrom.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numericEditorStrokeFrom.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numericEditorStrokeFrom.MaskInput = "-nnnnnn.nn";
            this._numericEditorStrokeFrom.Name = "_numericEditorStrokeFrom";
            this._numericEditorStrokeFrom.NullText = "-";
            this._numericEditorStrokeFrom.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this._numericEditorStrokeFrom.PromptChar = ' ';
            this._numericEditorStrokeFrom.Size = new System.Drawing.Size(100, 21);
            this._numericEditorStrokeFrom.TabIndex = 2;
            // 
            // _labelStrokeFrom
            // 
            appearance4.TextVAlignAsString = "Middle";
            this._labelStrokeFrom.Appearance = appearance4;
            this._labelStrokeFrom.Location = new System.Drawing.Point(202, 7);
            this._labelStrokeFrom.Name = "_labelStrokeFrom";
            this._labelStrokeFrom.Size = new System.Drawing.Size(45, 21);
            this._labelStrokeFrom.TabIndex = 1;
            this._labelStrokeFrom.Text = "from";
            // 
            // _labelStrokeTo
            // 
            appearance8.TextVAlignAsString = "Middle";
            this._labelStrokeTo.Appearance = appearance8;
            this._labelStrokeTo.Location = new System.Drawing.Point(404, 7);
            this._labelStrokeTo.Name = "_labelStrokeTo";
            this._labelStrokeTo.Size = new System.Drawing.Size(42, 21);
            this._labelStrokeTo.TabIndex = 4;
            this._labelStrokeTo.Text = "to";
            // 
            // _comboboxStroke
            // 
            this._comboboxStroke.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this._comboboxStroke.Location = new System.Drawing.Point(6, 7);
            this._comboboxStroke.Name = "_comboboxStroke";
            this._comboboxStroke.Size = new System.Drawing.Size(182, 21);
            this._comboboxStroke.TabIndex = 0;
            this._comboboxStroke.Visible = false;
            // 
            // _radioButtonStrokeAll
            // 
            this._radioButtonStrokeAll.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem3.DataValue = false;
            valueListItem3.DisplayText = "All Stroke";
            this._radioButtonStrokeAll.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3});
            this._radioButtonStrokeAll.Location = new System.Drawing.Point(16, 19);
            this._radioButtonStrokeAll.Name = "_radioButtonStrokeAll";
            this._radioButtonStrokeAll.Size = new System.Drawing.Size(280, 25);
            this._radioButtonStrokeAll.TabIndex = 0;
            // 
            // _radioButtonStrokeSearch
            // 
            this._radioButtonStrokeSearch.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem4.DataValue = false;
            valueListItem4.DisplayText = "Stroke search";
            this._radioButtonStrokeSearch.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4});
            this._radioButtonStrokeSearch.Location = new System.Drawing.Point(16, 50);
            this._radioButtonStrokeSearch.Name = "_radioButtonStrokeSearch";
            this._radioButtonStrokeSearch.Size = new System.Drawing.Size(280, 25);
            this._radioButtonStrokeSearch.TabIndex = 1;
            // 
            // _groupWorkintegral
            // 
            this._groupWorkintegral.Controls.Add(this._radioButtonWorkintegralSearch);
            this._groupWorkintegral.Controls.Add(this._panelInputWorkintegral);
            this._groupWorkintegral.Controls.Add(this._radioButtonWorkintegralAll);
            this._groupWorkintegral.Location = new System.Drawing.Point(14, 286);
            this._groupWorkintegral.Name = "_groupWorkintegral";
            this._groupWorkintegral.Size = new System.Drawing.Size(669, 123);
            this._groupWorkintegral.TabIndex = 2;
            this._groupWorkintegral.Text = "Work integral";
            // 
            // _radioButtonWorkintegralSearch
            // 
            this._radioButtonWorkintegralSearch.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem5.DataValue = false;
            valueListItem5.DisplayText = "Work integral search";
            this._radioButtonWorkintegralSearch.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem5});
            this._radioButtonWorkintegralSearch.Location = new System.Drawing.Point(16, 50);
            this._radioButtonWorkintegralSearch.Name = "_radioButtonWorkintegralSearch";
            this._radioButtonWorkintegralSearch.Size = new System.Drawing.Size(280, 25);
            this._radioButtonWorkintegralSearch.TabIndex = 1;
            // 
            // _panelInputWorkintegral
            // 
            // 
            // _panelInputWorkintegral.ClientArea
            // 
            this._panelInputWorkintegral.ClientArea.Controls.Add(this._labelWorkintegralUnitTo);
            this._panelInputWorkintegral.ClientArea.Controls.Add(this._labelWorkintegralUnitFrom);
            this._panelInputWorkintegral.ClientArea.Controls.Add(this._numericEditorWorkintegralTo);
            this._panelInputWorkintegral.ClientArea.Controls.Add(this._numericEditorWorkintegralFrom);
            this._panelInputWorkintegral.ClientArea.Controls.Add(this._labelWorkIntegralText);
            this._panelInputWorkintegral.ClientArea.Controls.Add(this._labelWorkintegralTo);
            this._panelInputWorkintegral.ClientArea.Controls.Add(this._labelWorkintegralFrom);
            this._panelInputWorkintegral.Location = new System.Drawing.Point(35, 78);
            this._panelInputWorkintegral.Name = "_panelInputWorkintegral";
            this._panelInputWorkintegral.Size = new System.Drawing.Size(630, 40);
            this._panelInputWorkintegral.TabIndex = 2;
            // 
            // _labelWorkintegralUnitTo
            // 
            appearance11.TextVAlignAsString = "Middle";
            this._labelWorkintegralUnitTo.Appearance = appearance11;
            this._labelWorkintegralUnitTo.Location = new System.Drawing.Point(575, 7);
            this._labelWorkintegralUnitTo.Name = "_labelWorkintegralUnitTo";
            this._labelWorkintegralUnitTo.Size = new System.Drawing.Size(39, 21);
            this._labelWorkintegralUnitTo.TabIndex = 6;
            this._labelWorkintegralUnitTo.Text = "J";
            // 
            // _labelWorkintegralUnitFrom
            // 
            appearance12.TextVAlignAsString = "Middle";
            this._labelWorkintegralUnitFrom.Appearance = appearance12;
            this._labelWorkintegralUnitFrom.Location = new System.Drawing.Point(359, 7);
            this._labelWorkintegralUnitFrom.Name = "_labelWorkintegralUnitFrom";
            this._labelWorkintegralUnitFrom.Size = new System.Drawing.Size(39, 21);
            this._labelWorkintegralUnitFrom.TabIndex = 3;
            this._labelWorkintegralUnitFrom.Text = "J";
            // 
            // _numericEditorWorkintegralTo
            // 
            this._numericEditorWorkintegralTo.FormatString = "N";
            this._numericEditorWorkintegralTo.IsShowMessageMinMaxRange = false;
            this._numericEditorWorkintegralTo.Location = new System.Drawing.Point(469, 7);
            this._numericEditorWorkintegralTo.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numericEditorWorkintegralTo.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numericEditorWorkintegralTo.MaskInput = "-nnnnnn.nn";
            this._numericEditorWorkintegralTo.Name = "_numericEditorWorkintegralTo";
            this._numericEditorWorkintegralTo.NullText = "-";
            this._numericEditorWorkintegralTo.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this._numericEditorWorkintegralTo.PromptChar = ' ';
            this._numericEditorWorkintegralTo.Size = new System.Drawing.Size(100, 21);
            this._numericEditorWorkintegralTo.TabIndex = 5;
            // 
            // _numericEditorWorkintegralFrom
            // 
            this._numericEditorWorkintegralFrom.FormatString = "N";
            this._numericEditorWorkintegralFrom.IsShowMessageMinMaxRange = false;
            this._numericEditorWorkintegralFrom.Location = new System.Drawing.Point(253, 7);
            this._numericEditorWorkintegralFrom.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numericEditorWorkintegralFrom.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numericEditorWorkintegralFrom.MaskInput = "-nnnnnn.nn";
            this._numericEditorWorkintegralFrom.Name = "_numericEditorWorkintegralFrom";
            this._numericEditorWorkintegralFrom.NullText = "-";
            this._numericEditorWorkintegralFrom.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this._numericEditorWorkintegralFrom.PromptChar = ' ';
            this._numericEditorWorkintegralFrom.Size = new System.Drawing.Size(100, 21);
            this._numericEditorWorkintegralFrom.TabIndex = 2;
            // 
            // _labelWorkIntegralText
            // 
            appearance2.TextVAlignAsString = "Middle";
            this._labelWorkIntegralText.Appearance = appearance2;
            this._labelWorkIntegralText.Location = new System.Drawing.Point(6, 6);
            this._labelWorkIntegralText.Name = "_labelWorkIntegralText";
            this._labelWorkIntegralText.Size = new System.Drawing.Size(182, 23);
            this._labelWorkIntegralText.TabIndex = 0;
            this._labelWorkIntegralText.Text = "Value range is";
            // 
            // _labelWorkintegralTo
            // 
            appearance3.TextVAlignAsString = "Middle";
            this._labelWorkintegralTo.Appearance = appearance3;
            this._labelWorkintegralTo.Location = new System.Drawing.Point(404, 7);
            this._labelWorkintegralTo.Name = "_labelWorkintegralTo";
            this._labelWorkintegralTo.Size = new System.Drawing.Size(42, 21);
            this._labelWorkintegralTo.TabIndex = 4;
            this._labelWorkintegralTo.Text = "to";
            // 
            // _labelWorkintegralFrom
            // 
            appearance13.TextVAlignAsString = "Middle";
            this._labelWorkintegralFrom.Appearance = appearance13;
            this._labelWorkintegralFrom.Location = new System.Drawing.Point(202, 7);
            this._labelWorkintegralFrom.Name = "_labelWorkintegralFrom";
            this._labelWorkintegralFrom.Size = new System.Drawing.Size(45, 21);
            this._labelWorkintegralFrom.TabIndex = 1;
            this._labelWorkintegralFrom.Text = "from";
            // 
            // _radioButtonWorkintegralAll
            // 
            this._radioButtonWorkintegralAll.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem6.DataValue = false;
            valueListItem6.DisplayText = "All Work integrals";
            this._radioButtonWorkintegralAll.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem6});
            this._radioButtonWorkintegralAll.Location = new System.Drawing.Point(16, 19);
            this._radioButtonWorkintegralAll.Name = "_radioButtonWorkintegralAll";
            this._radioButtonWorkintegralAll.Size = new System.Drawing.Size(280, 25);
            this._radioButtonWorkintegralAll.TabIndex = 0;
            // 
            // TabPageProcessFurtherSearchCriteriaPressCurveCharacteristics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._groupWorkintegral);
            this.Controls.Add(this._groupBoxStroke);
            this.Controls.Add(this._groupBoxForce);
            this.Name = "TabPageProcessFurtherSearchCriteriaPressCurveCharacteristics";
            this.Size = new System.Drawing.Size(700, 420);
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxForce)).EndInit();
            this._groupBoxForce.ResumeLayout(false);
            this._panelInputForce.ClientArea.ResumeLayout(false);
            this._panelInputForce.ClientArea.PerformLayout();
            this._panelInputForce.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorForceTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorForceFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboboxForce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonForceAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonForceSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxStroke)).EndInit();
            this._groupBoxStroke.ResumeLayout(false);
            this._panelInputStroke.ClientArea.ResumeLayout(false);
            this._panelInputStroke.ClientArea.PerformLayout();
            this._panelInputStroke.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorStrokeTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorStrokeFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboboxStroke)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonStrokeAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonStrokeSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupWorkintegral)).EndInit();
            this._groupWorkintegral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonWorkintegralSearch)).EndInit();
            this._panelInputWorkintegral.ClientArea.ResumeLayout(false);
            this._panelInputWorkintegral.ClientArea.PerformLayout();
            this._panelInputWorkintegral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorWorkintegralTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorWorkintegralFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonWorkintegralAll)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private UltraGroupBox _groupBoxForce;
        private UltraGroupBox _groupBoxStroke;
        private UltraGroupBox _groupWorkintegral;
        /// <summary>
        /// The two combos pick which criterion of their group the editors edit. Each one's Value is
        /// the enum from its Key column.
        /// </summary>
        private UltraComboEditor _comboboxForce;
        private UltraComboEditor _comboboxStroke;
        private UltraPanel _panelInputForce;
        private UltraLabel _labelForceFrom;
        private UltraLabel _labelForceTo;
        private UltraPanel _panelInputStroke;
        private UltraLabel _labelStrokeFrom;
        private UltraLabel _labelStrokeTo;
        private UltraPanel _panelInputWorkintegral;
        private UltraLabel _labelWorkintegralTo;
        private UltraLabel _labelWorkintegralFrom;
        private NumericEditorDoubleCustom _numericEditorForceTo;
        private NumericEditorDoubleCustom _numericEditorForceFrom;
        private NumericEditorDoubleCustom _numericEditorStrokeTo;
        private NumericEditorDoubleCustom _numericEditorStrokeFrom;
        private UltraLabel _labelWorkIntegralText;
        private NumericEditorDoubleCustom _numericEditorWorkintegralTo;
        private NumericEditorDoubleCustom _numericEditorWorkintegralFrom;
        private UltraLabel _labelStrokeUnitFrom;
        private UltraLabel _labelForceUnitTo;
        private UltraLabel _labelForceUnitFrom;
        private UltraLabel _labelStrokeUnitTo;
        private UltraLabel _labelWorkintegralUnitTo;
        private UltraLabel _labelWorkintegralUnitFrom;
        /// <summary>
        /// Each group's All and Search option sets are separate controls, each with one item. Their
        /// exclusivity comes only from the radio handlers.
        /// </summary>
        private UltraOptionSet _radioButtonForceAll;
        private UltraOptionSet _radioButtonForceSearch;
        private UltraOptionSet _radioButtonStrokeAll;
        private UltraOptionSet _radioButtonStrokeSearch;
        private UltraOptionSet _radioButtonWorkintegralAll;
        private UltraOptionSet _radioButtonWorkintegralSearch;
        #endregion Component Designer generated code
        #endregion GUI
    }
}
