/*
 * Shows the observer details of process results in a GridObserverResult. The public constructor
 * creates the grid once and hands the same object to the base, which places it on the page and
 * keeps its configuration, and to the field here. The two FillGrid overrides then call the
 * observer grid's own FillData overloads.
 */
using System.ComponentModel;
using EvmeVan.Db.Frontend.UI.Controls.Result;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    /// <summary>
    /// The observer details of the selected process result.
    /// </summary>
    [ToolboxItem(false)]
    internal class TabPageProcessResultObserver : TabPageProcessResultDetailsBase
    {
        /// <summary>
        /// Same object as the base's grid, held with its concrete type so that its FillData
        /// overloads can be called.
        /// </summary>
        private readonly GridObserverResult _gridObserver;

        /// <summary>
        /// Initializes a new instance of the <see cref="TabPageProcessResultObserver"/> class.
        /// </summary>
        public TabPageProcessResultObserver() : this(new GridObserverResult())
        {
        }

        /// <summary>
        /// The name passed on keys the stored grid configuration: GridId becomes
        /// "TabPageProcessResultObserver._grid", so renaming it leaves saved settings unfound.
        /// </summary>
        private TabPageProcessResultObserver(GridObserverResult grid)
            : base(grid, "TabPageProcessResultObserver", Resources.StrTabTitleObserver)
        {
            _gridObserver = grid;
        }

        /// <summary>
        /// Called by the base's LoadDataToControls with the whole query's histories, and only when
        /// they are not null.
        /// </summary>
        protected override void FillGrid(PressControlResultHistory[] pressControlResultHistories)
        {
            _gridObserver.FillData(pressControlResultHistories);
        }

        /// <summary>
        /// Called through the base's public FillData for one selected process result.
        /// </summary>
        protected override void FillGrid(ProcessResultBase processResultBase)
        {
            _gridObserver.FillData(processResultBase, true);
        }
    }
}
