/*
 * Shows the archives of an ArchiveDatabaseInfo as a single-band grid with a checkbox column and a
 * name column, and writes checkbox changes back into the archives' InUse flags. FillData copies
 * the archives into a private UltraDataSource. When a checkbox cell changes, the data source
 * raises CellDataUpdated, and the handler finds the archive by name in the info last passed to
 * FillData. The space key toggles the active row's checkbox through the same path. Sorting cycles
 * through ascending, descending and unsorted by keeping each column's previous indicator in its
 * Tag.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using EvmeVan.Db.Frontend.Properties;
using EvmeVan.Db.Frontend.Utility;
using EvmeVan.Db.Services;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    [ToolboxItem(true)]
    internal class ArchivesGrid : UltraGrid
    {
        #region Constructor, implement IDisposable

        /// <summary>
        /// Constructor which initializes the private members.
        /// </summary>
        public ArchivesGrid()
            : base()
        {
            // The container owns the data source created next, so disposing the container in
            // Dispose also releases the data source.
            this._components = new System.ComponentModel.Container();

            this._dataContext = new UltraDataSource(this._components)
            {
                AllowDelete = true,
                AllowAdd = true,
            };

            // Starts with an empty info so the cell-update handler has an archive list to search
            // before FillData is first called.
            this._archiveDatabaseInfo = ArchiveDatabaseInfo.CreateEmptyInfo();

            // Must run after the data source exists, since it adds the columns to it and binds it
            // as the grid's DataSource.
            this.InitControl();
        }

        /// <summary>
        /// Releases resources (other than memory) used by the <see cref="ArchivesGrid"/>.
        /// Implements <see cref="IDisposable.Dispose"/>
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("MicrosoftContractDevelopmentKit.Usage", "CCAssistant001:RequireOverridesToOverrideAllCallerAllowedMethods", Justification = "'base.Dispose' is virtual method can be overridden by who ever implements the interface, and ourself.")]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this._components != null)
                {
                    this._components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Properties, indexers

        /// <summary>
        /// Info whose ArchiveInfo objects are changed in place when a checkbox changes; it is
        /// replaced on every FillData call.
        /// </summary>
        private ArchiveDatabaseInfo _archiveDatabaseInfo = null;

        /// <summary>
        /// Keys shared by the data source columns, the layout setup and the cell lookups; renaming
        /// one means changing it in all of those places at once.
        /// </summary>
        protected const string StrIdColumnArchiveName = "colArchiveName";
        protected const string StrIdColumnCheckbox = "colCheckbox";

        #endregion

        #region Operations

        /// <summary>
        /// Replaces the grid contents with one row per archive, with the checkbox showing InUse and
        /// the name column showing DatabaseName. Null input throws ArgumentNullException before
        /// anything changes, and an empty Archives list leaves the grid empty. The info is kept by
        /// reference, so later checkbox edits change its ArchiveInfo objects.
        /// </summary>
        public void FillData(ArchiveDatabaseInfo archiveDatabaseInfo)
        {
            if (archiveDatabaseInfo == null)
            {
                throw new ArgumentNullException("archiveDatabaseInfo");
            }

            this._archiveDatabaseInfo = archiveDatabaseInfo;

            // Old rows are cleared so that repeated calls don't append to earlier contents.
            this._dataContext.Rows.Clear();

            foreach (ArchiveInfo info in archiveDatabaseInfo.Archives)
            {
                // Neue Zeile hinzufügen
                var row = this._dataContext.Rows.Add();

                row.SetCellValue(StrIdColumnArchiveName, info.DatabaseName);
                row.SetCellValue(StrIdColumnCheckbox, info.InUse);
            }
        }

        #endregion

        #region Secure methods

        protected override void InitLayout()
        {
            base.InitLayout();

            // GroupBy - Box ausblenden
            this.DisplayLayout.GroupByBox.Hidden = true;

            // Replaces the grid's sort arrows with the two resource images.
            this.DrawFilter = new SortIndicatorDrawFilter(Resources.ZentanorSortAscend16, Resources.ZentanorSortDescend16);

            // Only band 0 is set up in the layout handler, which matches a single-band view.
            this.DisplayLayout.ViewStyle = ViewStyle.SingleBand;

            base.InitLayout();
        }

        #endregion

        #region Private code

        /// <summary>
        /// Container for components.
        /// </summary>
        private readonly System.ComponentModel.IContainer _components = null;

        /// <summary>
        /// Context including rows of the grid.
        /// </summary>
        private readonly UltraDataSource _dataContext = null;

        /// <summary>
        /// Adds 2- and 3-states sort functionality for grid columns.
        /// </summary>
        private static void OnAfterSortChangeGrid(object sender, BandEventArgs e)
        {
            UltraGrid grid = (UltraGrid)sender;

            // Sortierung in dieser Reihenfolge durchführen
            for (int i = 0; i < e.Band.SortedColumns.Count; )
            {
                bool hasIndicatorChanged = true;

                if (e.Band.SortedColumns[i].Tag != null)
                {
                    var tagIndicator = (SortIndicator)e.Band.SortedColumns[i].Tag;

                    // Refresh von Indicator bei Triple-Sort (0 1, 0, 1)
                    if ((tagIndicator != e.Band.SortedColumns[i].SortIndicator)
                        && (tagIndicator == SortIndicator.Descending))
                    {
                        e.Band.SortedColumns[i].Tag = SortIndicator.None;
                        e.Band.SortedColumns[i].SortIndicator = SortIndicator.None;
                        hasIndicatorChanged = false;
                    }
                }

                if (hasIndicatorChanged)
                {
                    ++i;
                }
            }

            // Tag-Property der Spalten aktualisieren
            foreach (var c in e.Band.Columns)
            {
                c.Tag = c.SortIndicator;
            }
        }

        private static void OnInitializeLayoutGrid(object sender, InitializeLayoutEventArgs e)
        {
            var band = e.Layout.Bands[0];

            ColumnsCollection columns = band.Columns;

            // The checkbox column has no caption and goes into edit mode on a click so the box
            // toggles directly; clicking the name selects the row instead.
            columns[StrIdColumnCheckbox].Header.Caption = string.Empty;
            columns[StrIdColumnCheckbox].CellClickAction = CellClickAction.Edit;

            columns[StrIdColumnArchiveName].Header.Caption = Resources.DatabaseArchiveName;
            columns[StrIdColumnArchiveName].CellClickAction = CellClickAction.RowSelect;

            // Spaltebreite sollte nicht geändert werden.
            e.Layout.AutoFitStyle = AutoFitStyle.None;

            // Löschfunktionalität ist nicht erlaubt.
            e.Layout.Override.AllowDelete = DefaultableBoolean.False;

            // Neuaufbau der Anzeige für alle bestehenden Zeilen verursachen
            e.Layout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
        }

        private void InitControl()
        {
            // Rows beinhaltet alle neuen Spalten
            UltraDataColumnsCollection columns = this._dataContext.Band.Columns;

            columns.Add(StrIdColumnCheckbox, typeof(bool));
            columns.Add(StrIdColumnArchiveName, typeof(string));

            this.DataSource = this._dataContext;

            #region Events

            this.AfterSortChange += OnAfterSortChangeGrid;

            // Listens on the data source rather than the grid, so edits made by mouse clicks and
            // by the space key both reach the archives.
            this._dataContext.CellDataUpdated += this.OnCellDataUpdatedDataSource;

            this.KeyPress += this.OnKeyPressGrid;

            this.InitializeLayout += OnInitializeLayoutGrid;

            #endregion
        }

        /// <summary>
        /// Casts the new value to bool and sets InUse on every archive whose DatabaseName equals
        /// the row's name, so archives with duplicate names are all updated together. A row with a
        /// null name is ignored.
        /// </summary>
        private void OnCellDataUpdatedDataSource(object sender, CellDataUpdatedEventArgs e)
        {
            bool newValue = (bool)e.NewValue;
            object rowValue = e.Row.GetCellValue(StrIdColumnArchiveName);
            if (rowValue == null)
            {
                return;
            }

            foreach (ArchiveInfo info in this._archiveDatabaseInfo.Archives)
            {
                if (rowValue.Equals(info.DatabaseName))
                {
                    info.InUse = newValue;
                }
            }
        }

        /// <summary>
        /// Space toggles the checkbox of the active row by writing the grid cell, and the change
        /// travels through the data source to OnCellDataUpdatedDataSource. Without an active row
        /// the key is ignored.
        /// </summary>
        private void OnKeyPressGrid(object sender, KeyPressEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (e.KeyChar.Equals(' '))
            {
                if (this.ActiveRow != null)
                {
                    this.ActiveRow.Cells[StrIdColumnCheckbox].Value = !(bool)this.ActiveRow.Cells[StrIdColumnCheckbox].Value;
                }
            }
        }

        #endregion
    }
}
