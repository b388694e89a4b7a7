using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.UI.Wizard;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    /// <summary>
    /// Hosts the two parameter grids of the process preset search: the value range parameters
    /// (<see cref="ParameterFromToGrid"/>) above the choice parameters (<see cref="ParameterChoiceGrid"/>).
    /// </summary>
    [ToolboxItem(false)]
    internal class ParameterGridsControl : UserControl
    {
        private readonly ParameterFromToGrid _parameterFromToGrid = new ParameterFromToGrid();
        private readonly ParameterChoiceGrid _parameterChoiceGrid = new ParameterChoiceGrid();
        private ProcessResultQueryWizardData _wizardData;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterGridsControl"/> class.
        /// </summary>
        public ParameterGridsControl()
        {
            var splitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            _parameterFromToGrid.Dock = DockStyle.Fill;
            _parameterChoiceGrid.Dock = DockStyle.Fill;
            splitContainer.Panel1.Controls.Add(_parameterFromToGrid);
            splitContainer.Panel2.Controls.Add(_parameterChoiceGrid);
            Controls.Add(splitContainer);

            _parameterFromToGrid.GridDataChanged += OnGridDataChanged;
            _parameterChoiceGrid.GridDataChanged += OnGridDataChanged;
        }

        /// <summary>
        /// Raised when the data of one of the grids changes.
        /// </summary>
        internal event GridControlBase.GridDataChangedDataEventHandler GridDataChanged;

        /// <summary>
        /// Fills both grids from the parameter search criteria of the query.
        /// </summary>
        public void FillData(ProcessResultQueryWizardData wizardData)
        {
            _wizardData = wizardData;
            ProcessResultQueryDefinition queryDefinition = wizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryDefinition;
            _parameterFromToGrid.FillData(queryDefinition.SearchCriteriaParameter);
            _parameterChoiceGrid.FillData(queryDefinition.SearchCriteriaChoiceParameter);
        }

        /// <summary>
        /// Determines whether the parameter search items differ from those of the last loaded template.
        /// </summary>
        public bool HasDataChanged()
        {
            if (_wizardData == null)
            {
                return false;
            }

            ProcessResultQueryDefinition current = _wizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryDefinition;
            ProcessResultQueryDefinition original = _wizardData.ProcessResultQueryTemplateClone.ProcessResultQueryDefinition;
            return HasChanged(current.SearchCriteriaParameter, original.SearchCriteriaParameter)
                   || HasChanged(current.SearchCriteriaChoiceParameter, original.SearchCriteriaChoiceParameter);
        }

        private static bool HasChanged(SearchCriteriaSelectList current, SearchCriteriaSelectList original)
        {
            SearchItem[] currentItems = current.GetSearchItems();
            SearchItem[] originalItems = original.GetSearchItems();
            if (currentItems.Length != originalItems.Length)
            {
                return true;
            }
            return originalItems.Any(originalItem => !currentItems.Any(item => item.Name.Equals(originalItem.Name) && item.Equals(originalItem)));
        }

        private void OnGridDataChanged(object sender, GridControlDataChangedEventArgs e)
        {
            if (GridDataChanged != null)
            {
                GridDataChanged(this, e);
            }
        }
    }
}
