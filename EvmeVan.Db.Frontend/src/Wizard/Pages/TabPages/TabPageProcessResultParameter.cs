/*
 * Shows the parameter details of process results in a GridParameterResult. The public constructor
 * creates the grid once and gives that one object both to the base, which lays it out and applies
 * its stored configuration, and to the field here. The FillGrid overrides pass the data on to the
 * parameter grid.
 */
using System.ComponentModel;
using EvmeVan.Db.Frontend.UI.Controls.Result;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    /// <summary>
    /// The parameter details of the selected process result.
    /// </summary>
    [ToolboxItem(false)]
    internal class TabPageProcessResultParameter : TabPageProcessResultDetailsBase
    {
        /// <summary>
        /// Same object as the base's grid, typed concretely so that the parameter grid's FillData
        /// overloads are reachable.
        /// </summary>
        private readonly GridParameterResult _gridParameter;

        /// <summary>
        /// Initializes a new instance of the <see cref="TabPageProcessResultParameter"/> class.
        /// </summary>
        public TabPageProcessResultParameter() : this(new GridParameterResult())
        {
        }

        /// <summary>
        /// The name passed on keys the saved column and sort configuration as
        /// "TabPageProcessResultParameter._grid", so changing it leaves saved settings unfound.
        /// </summary>
        private TabPageProcessResultParameter(GridParameterResult grid)
            : base(grid, "TabPageProcessResultParameter", Resources.StrTabTitleParameterConfiguration)
        {
            _gridParameter = grid;
        }

        /// <summary>
        /// Invoked by the base's LoadDataToControls only when the query result returns histories
        /// that are not null.
        /// </summary>
        protected override void FillGrid(PressControlResultHistory[] pressControlResultHistories)
        {
            _gridParameter.FillData(pressControlResultHistories);
        }

        /// <summary>
        /// Invoked through the base's public FillData for the one process result selected.
        /// </summary>
        protected override void FillGrid(ProcessResultBase processResultBase)
        {
            _gridParameter.FillData(processResultBase, true);
        }
    }
}
