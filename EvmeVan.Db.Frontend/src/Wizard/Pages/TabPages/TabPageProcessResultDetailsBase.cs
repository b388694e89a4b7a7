using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using log4net;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls.Result;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    /// <summary>
    /// A detail tab of the process result page (observers, parameters) as
    /// <see cref="TabPageProcessResultTolerance"/> is for tolerances: a result grid following the
    /// selected process result, with the button that configures its columns and sorting.
    /// </summary>
    [ToolboxItem(false)]
    internal abstract class TabPageProcessResultDetailsBase : WizardTabPageProcessQueryBase
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(TabPageProcessResultDetailsBase));

        private readonly GridControlTabResultBase _grid;
        private readonly UltraButton _buttonDetails = new UltraButton();

        /// <summary>
        /// Initializes a new instance with the grid the tab shows.
        /// </summary>
        protected TabPageProcessResultDetailsBase(GridControlTabResultBase grid, string name, string text)
        {
            _grid = grid;
            Name = name;
            Text = text;
            HelpKey = OnlineHelpKey.ProcessResultQueryResultDetails;
            Dock = DockStyle.Fill;
            Size = new System.Drawing.Size(1022, 249);

            _buttonDetails.Location = new System.Drawing.Point(4, 4);
            _buttonDetails.Size = new System.Drawing.Size(197, 23);
            _buttonDetails.Text = Resources.ButtonGridDetail;
            _buttonDetails.Click += OnButtonDetailsClick;

            _grid.Name = "_grid";
            _grid.Location = new System.Drawing.Point(4, 34);
            _grid.Size = new System.Drawing.Size(1010, 207);
            _grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _grid.UpdateGridConfiguration += (sender, e) => UpdateGridConfiguration();

            Controls.Add(_grid);
            Controls.Add(_buttonDetails);

            VisibleChanged += (sender, e) =>
            {
                if (!Visible)
                {
                    _grid.DisabledGridChangeHandler();
                }
            };
            Enter += (sender, e) => _grid.EnabledGridChangeHandler();
        }

        private string GridId
        {
            get { return Name + "." + _grid.Name; }
        }

        /// <summary>
        /// Clears the grid.
        /// </summary>
        public void ClearGrid()
        {
            _grid.ClearGrid();
        }

        /// <summary>
        /// Fills the tab page from the wizard data and takes the stored grid configuration.
        /// </summary>
        public override void FillData(ProcessResultQueryWizardData queryDefinitionData)
        {
            if (queryDefinitionData != null)
            {
                base.FillData(queryDefinitionData);
                SetGridConfiguration(QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration);
            }
        }

        /// <summary>
        /// Fills the grid with the details of one process result.
        /// </summary>
        public void FillData(ProcessResultBase processResultBase)
        {
            FillGrid(processResultBase);
        }

        /// <summary>
        /// Applies the stored column and sort configuration of this grid.
        /// </summary>
        public override void SetGridConfiguration(ProcessResultQueryResultConfiguration queryResultConfiguration)
        {
            GridSortCriteriaData gridSortCriteriaData;
            if (queryResultConfiguration != null
                && queryResultConfiguration.GridSortCriteriaDictionary.TryGetValue(GridId, out gridSortCriteriaData)
                && gridSortCriteriaData != null)
            {
                _grid.SetGridConfiguration(gridSortCriteriaData);
            }
        }

        /// <summary>
        /// Fills the grid with the details of all results.
        /// </summary>
        protected abstract void FillGrid(PressControlResultHistory[] pressControlResultHistories);

        /// <summary>
        /// Fills the grid with the details of one result.
        /// </summary>
        protected abstract void FillGrid(ProcessResultBase processResultBase);

        /// <summary>
        /// Loads the details of all results of the query.
        /// </summary>
        protected override void LoadDataToControls()
        {
            if (QueryDefinitionData != null)
            {
                PressControlResultHistory[] pressControlResultHistories = QueryDefinitionData.ProcessResultQueryResult.GetPressControlResultHistories();
                if (pressControlResultHistories != null)
                {
                    FillGrid(pressControlResultHistories);
                }
            }
        }

        private void OnButtonDetailsClick(object sender, EventArgs e)
        {
            using (var gridSortCriteria = new GridSortCriteria(_grid, GridId, _grid.ColumnsDontShow))
            {
                if (gridSortCriteria.ShowDialog() == DialogResult.OK)
                {
                    Dictionary<string, GridSortCriteriaData> dictionary = QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.GridSortCriteriaDictionary;
                    dictionary[gridSortCriteria.GridIdentifierName] = gridSortCriteria.GridSortCriteriaData;
                    _grid.SetGridConfiguration(gridSortCriteria.GridSortCriteriaData);
                }
            }
        }

        private void UpdateGridConfiguration()
        {
            GridSortCriteriaData gridSortCriteriaData = GridSortCriteria.GetConfiguration(GridId, _grid);
            if (gridSortCriteriaData != null)
            {
                QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.GridSortCriteriaDictionary[GridId] = gridSortCriteriaData;
                Logger.Debug("Grid configuration updated: " + GridId);
            }
        }
    }
}
