/*
 * Context menu for a result grid that collects the PressResultPackage objects of the selected rows
 * and hands those with a curve file to PressResultViewerAdapter. A row counts only when it is
 * bound to an UltraDataRow whose Tag holds a package; all other rows are skipped. The public
 * constructor first runs the private one, which builds the menu, and then stores the grid, the
 * configuration service and the curve limit read from the application settings. The only item
 * InitControl adds draws the curves with tolerance; the export path gathers rows the same way but
 * calls Draw_NT.
 */
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using log4net;
using EvmeVan.EntityModel.ProcessResult;
using EvmeVan.Db.Frontend.Properties;
using EvmeVan.Db.Services.Configuration;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Windows.Forms;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
    /// <summary>
    /// Contextmenu for grid with data format like <see cref="ProcessResultSearchEngineResult"/>.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Robustness", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    internal class ContextMenuGridShowCurve : ContextMenu
    {
        #region Constructors, implement IDisposable

        /// <summary>
        /// Constructor which initializes the private members and reads the maximum curve count from the application settings.
        /// </summary>
        /// <param name="gridControl"></param>
        public ContextMenuGridShowCurve(UltraGrid gridControl, IGlobalConfigurationService globalConfigurationService)
            : this()
        {
            // Both arguments are required, and a null one throws before any field is set, although
            // the menu items already exist from the private constructor.
            if (gridControl == null)
            {
                throw new ArgumentNullException("gridControl");
            }
            if (globalConfigurationService == null)
            {
                throw new ArgumentNullException("globalConfigurationService");
            }

            this._gridControl = gridControl;

            this._globalConfigurationService = globalConfigurationService;

            AppSettingsReader settingsReader = new AppSettingsReader();
            try
            {
                // The setting key is the class's full name plus ".MaxCurveCount".
                // AppSettingsReader throws InvalidOperationException when the key is missing or
                // its value cannot be read as an int, and the limit then falls back to 20.
                this._maxMaxCurveCount = (int)settingsReader.GetValue(typeof(ContextMenuGridShowCurve).FullName + ".MaxCurveCount", typeof(int));
            }
            catch (InvalidOperationException)
            {
                this._maxMaxCurveCount = 20;
            }
        }

        #endregion

        /// <summary>
        /// Starts the export of the selected rows' curve files.
        /// </summary>
        protected void OnItemShowPressResultAsGraphicClick(object sender, EventArgs e)
        {
            this.ExportCrvTolFiles();
        }
        /// <summary>
        /// Draws the selected curves with the tolerance display switched on.
        /// </summary>
        protected void OnItemShowPressResultWithPresetAsGraphicClick(object sender, EventArgs e)
        {
            this.OpenCurveAsGraphic(true);
        }


        #region Properties, indexers

        private static ILog Logger
        {
            get;
            set;
        }

        private IGlobalConfigurationService _globalConfigurationService = null;

        /// <summary>
        /// Upper limit on packages per call; with a value of 0 or less no package is ever
        /// collected, so only the no-curve message appears.
        /// </summary>
        private readonly int _maxMaxCurveCount = 0;
        private readonly UltraGrid _gridControl = null;

        #endregion

        /// <summary>
        /// Constructor which initializes the private members.
        /// </summary>
        private ContextMenuGridShowCurve()
            : base()
        {
            // Builds the menu items before the public constructor assigns the grid and the
            // service; the item handlers read those fields only when an item is clicked.
            this.InitControl();
        }

        #region Private code

        static ContextMenuGridShowCurve()
        {
            Logger = LogManager.GetLogger(typeof(ContextMenuGridShowCurve));
        }

        /// <summary>
        /// Adds the item that draws with preset tolerance. If creating or adding the item throws,
        /// the item is disposed and the exception is swallowed, leaving the menu without that
        /// entry.
        /// </summary>
        private void InitControl()
        {
            MenuItem item = null;
            try
            {
                item = new MenuItem(Resources.ContextMenuTitleResultAsGraphicWithPreset);
                item.Click += this.OnItemShowPressResultWithPresetAsGraphicClick;
                this.MenuItems.Add(item);
            }
            catch (Exception)
            {
                if (item != null)
                {
                    item.Dispose();
                }
            }
        }

        /// <summary>
        /// Collects up to _maxMaxCurveCount packages from the selected rows in selection order and
        /// draws them, passing showTolerance through. Only packages with a CurveFile count toward
        /// the limit; those without one are logged as warnings. Example: with a limit of 20 and 25
        /// selected rows that have curves, 20 are drawn. If nothing is selected or no package
        /// qualifies, an information message is shown over the grid instead.
        /// </summary>
        private void OpenCurveAsGraphic(bool showTolerance)
        {
            var rowsSelected = this._gridControl.Selected.Rows;
            if ((rowsSelected != null) && (rowsSelected.Count > 0))
            {
                List<PressResultPackage> listPressResultPackage = new List<PressResultPackage>();

                foreach (UltraGridRow row in rowsSelected)
                {
                    // The check runs before each row, so the list never grows past the limit.
                    if (listPressResultPackage.Count >= this._maxMaxCurveCount)
                    {
                        break;
                    }

                    UltraDataRow ultraDataRow = row.ListObject as UltraDataRow;
                    if (ultraDataRow != null)
                    {
                        PressResultPackage resultPackage = ultraDataRow.Tag as PressResultPackage;

                        if (resultPackage != null)
                        {
                            if (resultPackage.CurveFile != null)
                            {
                                listPressResultPackage.Add(resultPackage);
                            }
                            else
                            {
                                Logger.Warn(string.Format(CultureInfo.CurrentCulture, " {0} has no Curve File.", resultPackage));
                            }
                        }
                    }
                }

                if (listPressResultPackage.Count > 0)
                {
                    // The drawing receives the default query template folder from the
                    // configuration service and a read-only view of the collected list.
                    PressResultViewerAdapter.Draw(this._globalConfigurationService.DefaultQueryTemplateFolderPath, listPressResultPackage.AsReadOnly(), showTolerance);
                }
                else
                {
                    ModalMessageBox.ShowInfoMessage(this._gridControl, Resources.M_NoCurveFileAvailable, Resources.AppName);
                }
            }
            else
            {
                ModalMessageBox.ShowInfoMessage(this._gridControl, Resources.M_NoCurveFileAvailable, Resources.AppName);
            }
        }


        /// <summary>
        /// Exports the curve files of the selected rows.
        /// </summary>
        private void ExportCrvTolFiles()
        {
            // This fixed message box appears before any row is examined, even when nothing is
            // selected.
            MessageBox.Show("Export von Crv- und Tol-Dateien");

            var rowsSelected = this._gridControl.Selected.Rows;
            if ((rowsSelected != null) && (rowsSelected.Count > 0))
            {
                List<PressResultPackage> listPressResultPackage = new List<PressResultPackage>();

                foreach (UltraGridRow row in rowsSelected)
                {
                    if (listPressResultPackage.Count >= this._maxMaxCurveCount)
                    {
                        break;
                    }

                    UltraDataRow ultraDataRow = row.ListObject as UltraDataRow;
                    if (ultraDataRow != null)
                    {
                        PressResultPackage resultPackage = ultraDataRow.Tag as PressResultPackage;

                        if (resultPackage != null)
                        {
                            if (resultPackage.CurveFile != null)
                            {
                                listPressResultPackage.Add(resultPackage);
                            }
                            else
                            {
                                Logger.Warn(string.Format(CultureInfo.CurrentCulture, " {0} has no Curve File.", resultPackage));
                            }
                        }
                    }
                }

                if (listPressResultPackage.Count > 0)
                {
                    // Follows the same selection and limit rules as OpenCurveAsGraphic, but the
                    // packages go to Draw_NT, which takes no tolerance flag.
                    PressResultViewerAdapter.Draw_NT(this._globalConfigurationService.DefaultQueryTemplateFolderPath, listPressResultPackage.AsReadOnly());

                }
                else
                {
                    ModalMessageBox.ShowInfoMessage(this._gridControl, Resources.M_NoCurveFileAvailable, Resources.AppName);
                }
            }
            else
            {
                ModalMessageBox.ShowInfoMessage(this._gridControl, Resources.M_NoCurveFileAvailable, Resources.AppName);
            }
        }

        #endregion
    }
}
