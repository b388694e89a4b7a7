/*
 * Shows one grid row per observer of the evaluation results it is given, with value, limits, type,
 * icon key and quality as localized text. The constructor adds the data source columns through
 * InitControl, and every FillData overload writes cells by those column keys, so the columns must
 * exist before any fill. The overloads chain downward: the history overload clears the rows once,
 * then hands each history's results to the array overload, which stores them in Result and appends
 * them row by row with clearing switched off. The layout handler later links the icon keys written
 * by the fill to images and sets captions, order and hidden columns.
 */
using System;
using System.ComponentModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using log4net;
using EvmeVan.Db.Frontend.Properties;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
    /// <summary>
    /// Zeigt die Auswertungsergebnisse von Observer-Objekten in Ergebnispaketen an.
    /// </summary>
    [ToolboxItem(true)]
    internal class GridObserverResult : GridControlTabResultBase
    {
        // ReSharper disable once InconsistentNaming
        private const string IdIconPressOperationRelated = "PressOperationRelated";

        // ReSharper disable once InconsistentNaming
        private const string IdIconTimeRelated = "TimeRelated";

        // ReSharper disable once InconsistentNaming
        private const string IdIconWorkPieceRelated = "WorkPieceRelated";

        // ReSharper disable once InconsistentNaming
        private const string StrIdColumnIcon = "icon";

        // ReSharper disable once InconsistentNaming
        private const string StrIdColumnMaximum = "maximum";

        // ReSharper disable once InconsistentNaming
        private const string StrIdColumnMinimum = "minimum";

        // ReSharper disable once InconsistentNaming
        private const string StrIdColumnName = "name";

        // ReSharper disable once InconsistentNaming
        private const string StrIdColumnObserverId = "observerId";

        // ReSharper disable once InconsistentNaming
        private const string StrIdColumnQualityObserver = "quality";

        // ReSharper disable once InconsistentNaming
        private const string StrIdColumnType = "type";

        // ReSharper disable once InconsistentNaming
        private const string StrIdColumnValue = "value";

        /// <summary>
        /// Initialisiert den Logger von <see cref="GridObserverResult"/>.
        /// </summary>
        static GridObserverResult()
        {
            // The static constructor sets Logger before any instance or static member is used, so
            // every method below can log without a null check on the logger.
            Logger = LogManager.GetLogger(typeof (GridObserverResult));
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="GridObserverResult"/>-Klasse.
        /// </summary>
        public GridObserverResult()
        {
            // Must run before any FillData call, because SetCellValue and the layout handler look
            // up these column keys.
            InitControl();
        }

        /// <summary>
        /// Befüllt die Liste mit den Observern der Ergebnisse aller Steuerungen.
        /// </summary>
        /// <param name="pressControlResultHistory"></param>
        public void FillData(PressControlResultHistory[] pressControlResultHistory)
        {
            // Clears once for all histories, so the rows of every history accumulate below; a null
            // argument leaves the grid empty rather than unchanged.
            DataSourceGrid.Rows.Clear();
            if (pressControlResultHistory == null)
            {
                // The IsDebugEnabled check skips building the log call when debug logging is off.
                if (Logger.IsDebugEnabled)
                    Logger.Debug("Parameter is Null.");
                return;
            }
            foreach (var currentPressControlResultHistory in pressControlResultHistory)
            {
                // The array overload sets Result on each pass, so after this loop Result holds
                // only the last history's results.
                ProcessResultBase[] results = currentPressControlResultHistory.GetProcessResults();
                // The array overload never clears, so each history's rows are appended to those of
                // earlier histories.
                FillData(results);
            }
        }

        /// <summary>
        /// Befüllt die Liste mit Abmaßen des aktuellen Ergebnisses.
        /// </summary>
        /// <param name="results"></param>
        public void FillData(ProcessResultBase[] results)
        {
            // Prüfe, ob Parameter null-Werte aufweißt.
            if (results == null)
            {
                if (Logger.IsDebugEnabled)
                    Logger.Debug("Parameter is Nullable.");
                return;
            }
            // Setze das jeweils akutelle Result
            Result = results;
            // Passes false so that each result's rows are added to the rows already present
            // instead of replacing them.
            foreach (var result in Result)
            {
                FillData(result, false);
            }
        }

        /// <summary>
        /// Befüllt die Liste mit Abmaßen des aktuellen Ergebnisses.
        /// </summary>
        /// <param name="processResultBase"></param>
        /// <param name="clearExistingResults"></param>
        public void FillData(ProcessResultBase processResultBase, bool clearExistingResults = true)
        {
            // The default true makes a direct call replace the grid contents; the internal callers
            // pass false to append.
            if (clearExistingResults)
            {
                Logger.Debug("Clear Grid datasource before filling it.");
                ClearGrid();
            }

            // Prüfe, ob Parameter null-Werte aufweißt.
            if (processResultBase == null)
            {
                // When clearing was requested, a null argument still leaves the grid empty,
                // because ClearGrid has already run.
                if (Logger.IsDebugEnabled)
                    Logger.Debug("Parameter is Nullable.");
                return;
            }

            Observer[] observers = processResultBase.GetObservers();
            foreach (Observer currentObserver in observers)
            {
                // Each observer is handled in its own try block, so one failing observer is logged
                // and the loop continues with the next; a row added before the failure stays with
                // whatever cells were set so far.
                try
                {
                    UltraDataRow dataRow = DataSourceGrid.Rows.Add();
                    // The Tag links the row back to its process result, and the object GUID cell
                    // carries that result's instance id, so every observer row of one result
                    // shares both.
                    dataRow.Tag = processResultBase;
                    dataRow.SetCellValue(StrIdObjectGuid, processResultBase.InstanceId);

                    // ReSharper disable once SuspiciousTypeConversion.Global
                    var processResultPackageBase = processResultBase as PressResultPackage;
                    // Only a PressResultPackage carries an axis; for other result types the axis
                    // cell stays unset.
                    if (processResultPackageBase != null)
                    {
                        dataRow.SetCellValue(StrIdColumnAxisId, processResultPackageBase.Axis.ZeroBasedNumber);
                    }

                    dataRow.SetCellValue(StrIdColumnName, currentObserver.Definition.Name);
                    dataRow.SetCellValue(StrIdColumnObserverId, currentObserver.Id);

                    var valueBaseUnit = currentObserver.Definition.DimensionUnit;

                    // The value and its unit are joined with a space, for example 12.5 and "kN"
                    // give "12.5 kN"; the number is formatted as string.Concat formats it.
                    dataRow.SetCellValue(StrIdColumnValue, string.Concat(currentObserver.Value.Value, " ", valueBaseUnit));

                    // The minimum and maximum cells are filled only when the definition declares
                    // that limit, otherwise they stay empty.
                    if (currentObserver.Definition.HasMinimum)
                    {
                        dataRow.SetCellValue(StrIdColumnMinimum,
                                             string.Concat(currentObserver.Value.MinimumValue, " ", valueBaseUnit));
                    }
                    if (currentObserver.Definition.HasMaximum)
                    {
                        dataRow.SetCellValue(StrIdColumnMaximum,
                                             string.Concat(currentObserver.Value.MaximumValue, " ", valueBaseUnit));
                    }

                    // The icon key written here must match an item of the value list built in the
                    // layout handler, or no image is shown; a type not listed leaves both type and
                    // icon empty.
                    switch (currentObserver.Definition.Type)
                    {
                        case ObserverType.PressOperationRelated:
                            dataRow.SetCellValue(StrIdColumnType, Resources.StrObserverTypePressOperationRelated);
                            dataRow.SetCellValue(StrIdColumnIcon, IdIconPressOperationRelated);
                            break;
                        case ObserverType.TimeRelated:
                            dataRow.SetCellValue(StrIdColumnType, Resources.StrObserverTypeTimeRelated);
                            dataRow.SetCellValue(StrIdColumnIcon, IdIconTimeRelated);
                            break;
                        case ObserverType.WorkPieceRelated:
                            dataRow.SetCellValue(StrIdColumnType, Resources.StrObserverTypeWorkPieceRelated);
                            dataRow.SetCellValue(StrIdColumnIcon, IdIconWorkPieceRelated);
                            break;
                    }

                    // Weiter in Metadaten einstellen, ober Qualität nicht ok oder nicht verfügbar ist.
                    switch (currentObserver.Value.QualityObserver)
                    {
                        // Quality is stored as localized text; a value not listed leaves the
                        // quality cell empty.
                        case QualityObserver.IsOk:
                            dataRow.SetCellValue(StrIdColumnQualityObserver, Resources.StrQualityIsOk);
                            break;
                        case QualityObserver.IsNotOk:
                            dataRow.SetCellValue(StrIdColumnQualityObserver, Resources.StrQualityIsNotOk);
                            break;
                        case QualityObserver.IsNotAvailable:
                            dataRow.SetCellValue(StrIdColumnQualityObserver, Resources.StrQualityIsNotAvailable);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Logs with the observer name where possible so the failing row can be traced.
                    if (currentObserver != null)
                        Logger.Error(string.Concat("Error at Observer name = ", currentObserver.Definition.Name), ex);
                    else
                        Logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Wird aufgerufen, wenn das Grid das Layout initialisiert wird. 
        /// Hier kann das Aussehen der Gridspalten gestaltet werden.
        /// </summary>
        /// <param name="sender">Der Auslöser des Events.</param>
        /// <param name="e">Ereignisdaten des Ereignisses.</param>
        protected override void OnGridControlBaseInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Without event data the layout is left untouched, and the base handler is not called
            // either.
            if (e == null)
            {
                Logger.Warn("InitializeLayoutEventArgs is Null.");
                return;
            }

            // Only the first band is configured; the data source has a single flat band.
            UltraGridBand band = e.Layout.Bands[0];
            ColumnsCollection columns = band.Columns;

            // Add the ValueList containing images for the different combo box entry options
            ValueList valueList = e.Layout.ValueLists.Add("Priorities");

            // Each item's data value equals a key written to the icon column by FillData, which is
            // how a row's key is mapped to its image.
            ValueListItem valueListItem = valueList.ValueListItems.Add(
                IdIconPressOperationRelated);
            valueListItem.Appearance.Image = Resources.ObserverPressOperationRelated16;

            valueListItem = valueList.ValueListItems.Add(
                IdIconTimeRelated);
            valueListItem.Appearance.Image = Resources.ObserverTimeRelated16;

            valueListItem = valueList.ValueListItems.Add(
                IdIconWorkPieceRelated);
            valueListItem.Appearance.Image = Resources.ObserverWorkpieceRelated16;

            // DataValueAndPicture shows both the key text and its image in the cell.
            valueList.DisplayStyle = ValueListDisplayStyle.DataValueAndPicture;

            band.Columns[StrIdColumnIcon].ValueList = valueList;
            // Disabled activation keeps the icon cell from being edited or entering edit mode.
            band.Columns[StrIdColumnIcon].CellActivation = Activation.Disabled;

            // Visible order runs quality 0, icon 1, type 2, name 3, value 4, minimum 5, maximum 6,
            // then the hidden observer id 7 and axis 8.
            columns[StrIdColumnQualityObserver].Header.Caption = Resources.StrQualityObserver;
            columns[StrIdColumnQualityObserver].Header.VisiblePosition = 0;

            columns[StrIdColumnIcon].Header.Caption = Resources.StrIcon;
            columns[StrIdColumnIcon].Header.VisiblePosition = 1;

            columns[StrIdColumnType].Header.Caption = Resources.StrType;
            columns[StrIdColumnType].Header.VisiblePosition = 2;

            columns[StrIdColumnName].Header.Caption = Resources.StrObserverName;
            columns[StrIdColumnName].Header.VisiblePosition = 3;

            columns[StrIdColumnValue].Header.Caption = Resources.StrValue;
            columns[StrIdColumnValue].Header.VisiblePosition = 4;

            columns[StrIdColumnMinimum].Header.Caption = Resources.StrMinimum;
            columns[StrIdColumnMinimum].Header.VisiblePosition = 5;

            columns[StrIdColumnMaximum].Header.Caption = Resources.StrMaximum;
            columns[StrIdColumnMaximum].Header.VisiblePosition = 6;

            columns[StrIdColumnObserverId].Header.Caption = Resources.StrId;
            columns[StrIdColumnObserverId].Header.VisiblePosition = 7;
            // The observer id is kept in the row for lookups but hidden from the user.
            columns[StrIdColumnObserverId].Hidden = true;

            columns[StrIdColumnAxisId].Header.VisiblePosition = 8;
            columns[StrIdColumnAxisId].Hidden = true;

            columns[StrIdColumnIcon].CellAppearance.ImageHAlign = HAlign.Center;

            // The axis column is also registered in the base class collection ColumnsDontShow.
            ColumnsDontShow.Add(StrIdColumnAxisId);

            // Alle Spalten dürfen nicht editierbar sein.
            foreach (UltraGridColumn column in columns)
            {
                // RowSelect makes a cell click select the whole row instead of starting an edit,
                // which keeps every column read-only.
                column.CellClickAction = CellClickAction.RowSelect;
            }

            // The base handler runs last, after this class has set up its own columns.
            base.OnGridControlBaseInitializeLayout(sender, e);
        }

        /// <summary>
        /// Gibt den log4net-Logger zurück.
        /// </summary>
        private static ILog Logger { get; set; }

        /// <summary>
        /// Schaltet Datenquellen-Spalten frei.
        /// </summary>
        private void InitControl()
        {
            // Ergebnis Eigenschaften
            DataSourceGrid.Band.Columns.Add(StrIdColumnAxisId, typeof (int));
            // Axis and observer id are typed int; the other columns are strings, since FillData
            // writes already formatted text into them.
            DataSourceGrid.Band.Columns.Add(StrIdColumnName, typeof (string));
            DataSourceGrid.Band.Columns.Add(StrIdColumnValue, typeof (string));
            DataSourceGrid.Band.Columns.Add(StrIdColumnMinimum, typeof (string));
            DataSourceGrid.Band.Columns.Add(StrIdColumnMaximum, typeof (string));
            DataSourceGrid.Band.Columns.Add(StrIdColumnQualityObserver, typeof (string));
            DataSourceGrid.Band.Columns.Add(StrIdColumnIcon, typeof (string));
            DataSourceGrid.Band.Columns.Add(StrIdColumnType, typeof (string));
            DataSourceGrid.Band.Columns.Add(StrIdColumnObserverId, typeof (int));
        }
    }
}
