/*
 * Presents a wizard tab page where the user chooses between using all process parameters or
 * picking individual ones, and writes that choice into the query definition's two search criteria.
 * LoadDataToControls fills the parameter grids and sets the two single-item option sets from the
 * criteria's Use flags. The option-set handler writes the choice back and enables or disables the
 * grids. HasDataChanged compares those flags and the grid state against the cloned original
 * definition. A forced subordinate search builds a subordinate parameter query from press-control
 * and date criteria and runs it asynchronously; its completion callback marks the returned
 * parameters visible and refills the grids on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using log4net;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Wizard.Base;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    /// <summary>
    /// TabPageProcessPresetParameter
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Accepted.")]
    [ToolboxItem(false)]
    public class TabPageProcessPresetParameter : WizardTabPageProcessQueryBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Shows the parameter and choice-parameter grids; enabled only while the "choose" option
        /// is selected.
        /// </summary>
        private ParameterGridsControl _parameterGridsControl;

        /// <summary>
        /// The two option sets each hold one item and act as a radio pair: CheckedIndex 0 means
        /// selected and -1 means cleared. The handlers below keep at most one of them selected.
        /// </summary>
        private UltraOptionSet _radioButtonAll;
        private UltraOptionSet _radioButtonChoice;

        static TabPageProcessPresetParameter()
        {
            // The logger is static, so it is created once here and shared by every instance of the
            // page.
            Logger = LogManager.GetLogger(typeof (TabPageProcessPresetParameter));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabPageProcessPresetParameter"/> class.
        /// </summary>
        /// <param name="localDatabaseConnection">The local database connection.</param>
        public TabPageProcessPresetParameter(DatabaseConnection localDatabaseConnection)
        {
            // Stored before the controls are built so that later subordinate queries can reach the
            // active database through it.
            LocalDatabaseConnection = localDatabaseConnection;

            // InitializeComponent must run first, because InitControl reads and wires the controls
            // it creates.
            InitializeComponent();
            InitControl();
        }

        /// <summary>
        /// Determines whether subordinate query is needed for the specific query definition data.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is need subordinate query; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsNeedSubordinateQuery()
        {
            // A subordinate query is needed only in "choose parameter" mode. With "all" selected
            // the choice set's index is -1, so this returns false.
            return _radioButtonChoice.CheckedIndex == 0;
        }

        /// <summary>
        /// Determines whether the wizard page DataState has changed.<br/>
        /// Usually this means compare the current dataqueries property values
        /// against the original data value and returns true if any changes are found.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance has data changed; otherwise, <c>false</c>.
        /// </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity" , Justification = "Accepted.")]
        public override bool HasDataChanged()
        {
            // The clone of the template holds the definition as it was before editing, so it is
            // the baseline for the comparisons below.
            var originalQuery = QueryDefinitionData.ProcessResultQueryTemplateClone.ProcessResultQueryDefinition;

            // The Use flags are compared first because they encode which option is selected. The
            // grids are consulted only when both flags are unchanged.
            if (!((SearchCriteria) QueryDefinition.SearchCriteriaParameter).Use.Equals(((SearchCriteria)originalQuery.SearchCriteriaParameter).Use)
                || !((SearchCriteria) QueryDefinition.SearchCriteriaChoiceParameter).Use.Equals(((SearchCriteria)originalQuery.SearchCriteriaChoiceParameter).Use))
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Parameter: Use has changed from {0} to {1}", ((SearchCriteria) QueryDefinition.SearchCriteriaParameter).Use, ((SearchCriteria)originalQuery.SearchCriteriaParameter).Use));
                    Logger.Debug(string.Format(System.Globalization.CultureInfo.CurrentCulture, "ChoiceParameter: Use has changed from {0} to {1}", ((SearchCriteria)QueryDefinition.SearchCriteriaChoiceParameter).Use, ((SearchCriteria)originalQuery.SearchCriteriaChoiceParameter).Use));
                }

                return true;
            }

            if (_parameterGridsControl.HasDataChanged())
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("One Parameter Grid has changed.");
                }

                return true;
            }

            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("No changes between original and Frontend data found.");
            }

            return false;
        }

        /// <summary>
        /// Handles the Subordinate search event from the control context.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EvmeVan.Db.Frontend.UI.Controls.ForceSubordinateSearchEventArgs"/> instance containing the event data.</param>
        public override void OnForceSubordinateSearchEventHandler(object sender, ForceSubordinateSearchEventArgs e)
        {
            // A null argument is logged and ignored, so no query is started.
            if (e == null)
            {
                Logger.Error("The ForceSubordinateSearchEventArgs is null.");
                return;
            }

            // Only the press-control and date/time criteria from the event feed the subordinate
            // query; nothing else from the event is used.
            SubordinateDataSetQuery(e.SearchCriteriaPressControl, e.SearchCriteriaDateTime);
        }

        /// <summary>
        /// Loads the underlying QueryDefintion into the the nested controls
        /// and ensure they are populated with valid data if nothing or invalid is present.
        /// </summary>
        protected override void LoadDataToControls()
        {
            // The grids are filled first; the radio state is then derived from the loaded Use
            // flags.
            _parameterGridsControl.FillData(QueryDefinitionData);

            // Both flags must be true to select "choose". For example, Parameter.Use = true with
            // ChoiceParameter.Use = false falls through to "all".
            if (((SearchCriteria) QueryDefinition.SearchCriteriaParameter).Use && ((SearchCriteria) QueryDefinition.SearchCriteriaChoiceParameter).Use)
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

        /// <summary>
        /// Private static auto-property, assigned once by the static constructor.
        /// </summary>
        private static ILog Logger
        {
            get;
            set;
        }

        private void InitControl()
        {
            HelpKey = OnlineHelpKey.TabPageProcessResultQueryDefinitionPresetParameter;
            Text = Resources.StrTabTitleParameterConfiguration;
            Dock = DockStyle.Fill;
            AutoScroll = true;

            // Only the display text is replaced with localized resources; each set keeps its
            // single item at index 0.
            _radioButtonAll.Items[0].DisplayText = Resources.StrParameterAll;
            _radioButtonChoice.Items[0].DisplayText = Resources.StrParameterChoice;

            _radioButtonAll.ValueChanged += OnRadioParameterValueChanged;
            _radioButtonChoice.ValueChanged += OnRadioParameterValueChanged;

            // Default selection is "all". LoadDataToControls later overrides it from the query
            // definition's Use flags.
            _radioButtonAll.CheckedIndex = 0;

            // Grid edits are forwarded as a general content change so the wizard learns the page
            // was modified.
            _parameterGridsControl.GridDataChanged += OnGridGridDataChanged;
        }

        private void OnGridGridDataChanged(object sender, GridControlDataChangedEventArgs e)
        {
            // Forwards the change with empty EventArgs; the grid-specific event details are not
            // passed on.
            OnControlContentChanged(sender, new EventArgs());
        }

        /// <summary>
        /// Passed to StartQueryExecution as the progress callback. When called off the UI thread it
        /// re-posts itself with BeginInvoke, and any exception is only logged.
        /// </summary>
        private void OnQueryProgress(string title, string message, int percent, bool show)
        {
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ProgressMessageNotification(OnQueryProgress), new object[] { title, message, percent, show });
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private void OnRadioParameterValueChanged(object sender, EventArgs e)
        {
            // Senders that are not option sets skip the state update but still raise the
            // content-changed notification at the end.
            UltraOptionSet optionSet = sender as UltraOptionSet;
            if (optionSet != null)
            {
                
                if (ReferenceEquals(optionSet, _radioButtonAll))
                {
                    // Reacts only when this set became selected. Clearing it to -1 from the other
                    // branch leaves the flags as they are.
                    if (_radioButtonAll.CheckedIndex >= 0)
                    {
                        // "All" mode disables the grids and switches off both criteria, then
                        // clears the choice set so only one option stays selected.
                        _parameterGridsControl.Enabled = false;
                        ((SearchCriteria)QueryDefinition.SearchCriteriaParameter).Use = false;
                        ((SearchCriteria)QueryDefinition.SearchCriteriaChoiceParameter).Use = false;
                        
                        if (_radioButtonChoice != null)
                        {
                            _radioButtonChoice.CheckedIndex = -1;
                        }
                    }
                }
                else if (ReferenceEquals(optionSet, _radioButtonChoice))
                {
                    if (_radioButtonChoice.CheckedIndex >= 0)
                    {
                        // "Choose" mode mirrors the "all" branch: grids enabled, both criteria
                        // switched on, the "all" set cleared.
                        _parameterGridsControl.Enabled = true;
                        ((SearchCriteria)QueryDefinition.SearchCriteriaParameter).Use = true;
                        ((SearchCriteria)QueryDefinition.SearchCriteriaChoiceParameter).Use = true;

                        if (_radioButtonAll != null)
                        {
                            _radioButtonAll.CheckedIndex = -1;
                        }
                    }
                }
            }

            // Raised for every value change, including a set being cleared, so the wizard
            // re-evaluates the page state.
            OnControlContentChanged(sender, e);
        }

        private void OnSubordinateQueryFinished(SubordinateParameterQueryResult subordinateQueryResult, DataAccessException dataAccessException)
        {
            // The query completes on another thread, so the call is re-posted to the UI thread and
            // the current invocation returns at once.
            if (InvokeRequired)
            {
                BeginInvoke(new SubordinateParameterQueryExecutionFinished(OnSubordinateQueryFinished), new object[] { subordinateQueryResult, dataAccessException });
                return;
            }

            try
            {
                // An error is shown, but processing continues so the grids are still refreshed
                // even when the result is null.
                if (dataAccessException != null)
                {
                    ModalMessageBox.ShowErrorMessage(this, dataAccessException.Message, Resources.AppName);
                }

                if (subordinateQueryResult != null)
                {
                    // The parameter names returned by the query are passed to Visible with true
                    // for both criteria lists.
                    QueryDefinition.SearchCriteriaParameter.Visible(subordinateQueryResult.GetParameterList(), true);
                    QueryDefinition.SearchCriteriaChoiceParameter.Visible(subordinateQueryResult.GetChoiceParameterList(), true);
                }
                else
                {
                    Logger.Error("The Subordinate Parameter Query finish has no Result.");
                    // With no result, null lists are passed so that visibility is still reset
                    // before the grids are refilled.
                    QueryDefinition.SearchCriteriaParameter.Visible((string[])null, true);
                    QueryDefinition.SearchCriteriaChoiceParameter.Visible((string[])null, true);
                }

                // The grids are refilled after the visibility update so they reflect the new
                // visible set.
                _parameterGridsControl.FillData(QueryDefinitionData);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private void SubordinateDataSetQuery(SearchCriteriaSelectList searchCriteriaPressControl, SearchCriteriaDateTime searchCriteriaDateTime)
        {
            Logger.Debug("Start Subordinate query for Parameter.");

            try
            {
                // Query access is requested anew for the currently active database on every
                // subordinate search.
                IDataQuery dataQuery = LocalDatabaseConnection.DatabaseConfigurationService.RequestQueryAccessToDatabase(LocalDatabaseConnection.ActiveDatabase);
                var subordinateParameterQueryDefinition = dataQuery.CreateNewSubordinateParameterQuery();

                // The Use flags are copied from the caller's criteria into the new subordinate
                // definition.
                subordinateParameterQueryDefinition.SearchCriteriaPressControl.Use = searchCriteriaPressControl.Use;
                subordinateParameterQueryDefinition.SearchCriteriaDateTime.Use = searchCriteriaDateTime.Use;

                foreach (var searchCriteria in searchCriteriaPressControl.GetAllSearchItems())
                {
                    // Only items that are set are copied over; items that are not set keep the
                    // defaults of the newly created query.
                    if (searchCriteria.Set)
                    {
                        subordinateParameterQueryDefinition.SearchCriteriaPressControl.Set(searchCriteria.Name, searchCriteria.Set);
                    }
                }

                // The period bounds come from the caller's date criteria converted to a timespan.
                // Any exception here goes to the catch below.
                subordinateParameterQueryDefinition.SearchCriteriaDateTime.PeriodStart = searchCriteriaDateTime.ToTimespan().From.Value;
                subordinateParameterQueryDefinition.SearchCriteriaDateTime.PeriodEnd = searchCriteriaDateTime.ToTimespan().To.Value;

                // Execution is asynchronous: progress and completion are reported through the two
                // callbacks, which may run on a worker thread.
                dataQuery.StartQueryExecution(subordinateParameterQueryDefinition, OnQueryProgress, OnSubordinateQueryFinished);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                ModalMessageBox.ShowErrorMessage(this, ex.Message, Resources.AppName);
                // On failure the completion path runs with no result and no exception, so
                // visibility is reset and the grids are refilled without a second error box.
                OnSubordinateQueryFinished(null, null);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal and only if it was created; base
            // disposal always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            _parameterGridsControl = new ParameterGridsControl();
            _radioButtonAll = new UltraOptionSet();
            _radioButtonChoice = new UltraOptionSet();
            ((System.ComponentModel.ISupportInitialize)(_radioButtonAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_radioButtonChoice)).BeginInit();
            this.SuspendLayout();
            // 
            // _parameterGridsControl
            // 
            _parameterGridsControl.AutoScroll = true;
            _parameterGridsControl.AutoSize = true;
            _parameterGridsControl.Location = new System.Drawing.Point(31, 74);
            _parameterGridsControl.Name = "_parameterGridsControl";
            _parameterGridsControl.Size = new System.Drawing.Size(560, 332);
            _parameterGridsControl.TabIndex = 2;
            // 
            // _radioButtonAll
            // 
            _radioButtonAll.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            valueListItem1.DataValue = false;
            valueListItem1.DisplayText = "All Parameter";
            _radioButtonAll.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1});
            _radioButtonAll.Location = new System.Drawing.Point(14, 10);
            _radioButtonAll.Name = "_radioButtonAll";
            _radioButtonAll.Size = new System.Drawing.Size(280, 25);
            _radioButtonAll.TabIndex = 0;
            // 
            // _radioButtonChoice
            // 
            _radioButtonChoice.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            valueListItem2.DataValue = false;
            valueListItem2.DisplayText = "Choose Parameter";
            _radioButtonChoice.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2});
            _radioButtonChoice.Location = new System.Drawing.Point(14, 40);
            _radioButtonChoice.Name = "_radioButtonChoice";
            _radioButtonChoice.Size = new System.Drawing.Size(280, 25);
            _radioButtonChoice.TabIndex = 1;
            // 
            // TabPageProcessPresetParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(_radioButtonChoice);
            this.Controls.Add(_radioButtonAll);
            this.Controls.Add(_parameterGridsControl);
            this.Name = "TabPageProcessPresetParameter";
            this.Size = new System.Drawing.Size(600, 445);
            ((System.ComponentModel.ISupportInitialize)(_radioButtonAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_radioButtonChoice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
