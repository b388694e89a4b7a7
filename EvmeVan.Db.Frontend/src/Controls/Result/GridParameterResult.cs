/*
 * Shows the parameters of press result packages in an UltraGrid, one row per parameter, with an
 * icon that tells whether the parameter belongs to an axis. The constructor adds icon, axis id,
 * id, name, value, minimum and maximum columns to the data source that the base constructor
 * already bound. The layout handler sets captions, positions and the icon value list, then lets
 * the base handler hide the internal columns. Public FillData takes either one result, clearing
 * the grid by default, or result histories, which clear once and then append result by result
 * through the private array overload.
 */
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessResult;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.Db.Frontend.Properties;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using log4net;
using System;
using System.ComponentModel;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
    /// <summary>
    /// Control for Parameter result presentation in grid.
    /// </summary>
    [ToolboxItem(true)]
    internal class GridParameterResult : GridControlTabResultBase
    {
        /// <summary>
        /// Constant for adressing the correct image in the Imagelist.
        /// </summary>
        private const string IdIconParameterAxis = "ParameterAxis";
        /// <summary>
        /// Constant for adressing the correct image in the Imagelist.
        /// </summary>
        private const string IdIconParameterNoAxis = "ParameterNoAxis";
        /// <summary>
        /// Constant for Icon column heading.
        /// </summary>
        private const string StrIdColumnIcon = "icon";
        /// <summary>
        /// Constant for ID column heading.
        /// </summary>
        private const string StrIdColumnId = "id";
        /// <summary>
        /// Constant for maximum limit column heading.
        /// </summary>
        private const string StrIdColumnMaximum = "maximum";
        /// <summary>
        /// Constant for minimum limit column heading.
        /// </summary>
        private const string StrIdColumnMinimum = "minimum";
        /// <summary>
        /// Constant for name column heading.
        /// </summary>
        private const string StrIdColumnName = "name";
        /// <summary>
        /// Constant for value column heading.
        /// </summary>
        private const string StrIdColumnValue = "value";

        /// <summary>
        /// Each class in the hierarchy keeps its own private Logger, so log entries carry the name
        /// of the concrete control.
        /// </summary>
        static GridParameterResult()
        {
            Logger = LogManager.GetLogger(typeof(GridParameterResult));
        }

        /// <summary>
        /// Initializes a new <see cref="GridParameterResult"/> class.
        /// </summary>
        public GridParameterResult()
        {
            // Runs after the base constructor, which has already bound the data source and added
            // the guid and controller-name columns; these columns extend that same band.
            InitControl();
        }
        /// <summary>
        /// Fills the Grid with data from the PressControlResultHistory objects
        /// </summary>
        /// <param name="pressControlResultHistory">Parameter results.</param>
        public void FillData(PressControlResultHistory[] pressControlResultHistory)
        {
            // Rows are cleared before the null check, so passing null empties the grid.
            DataSourceGrid.Rows.Clear();

            if (pressControlResultHistory == null)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Parameter is Null.");
                }
                return;
            }
            foreach (var pcrh in pressControlResultHistory)
            {
                // Each history's results are appended after the rows of earlier histories; Result
                // is replaced on each pass, so afterwards it holds only the last history's array.
                ProcessResultBase[] results = pcrh.GetProcessResults();
                // The array argument binds to the private overload, because an array is not a
                // ProcessResultBase.
                FillData(results);
            }
        }
        /// <summary>
        /// Fills the Grid with data from the ProcessResult objects
        /// </summary>
        public void FillData(ProcessResultBase processResultBase, bool clearExistingResults = true)
        {
            // Passing false appends rows to what the grid already shows; the private array
            // overload relies on this to combine several results.
            if (clearExistingResults)
            {
                //clear Grid
                Logger.Debug("Clear Grid datasource before filling it.");
                ClearGrid();
            }

            // With clearing on, a null result leaves the grid empty; with clearing off, earlier
            // rows stay.
            if (processResultBase == null)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Parameter is Nullable.");
                }
                return;
            }

            // Only a PressResultPackage yields rows; any other result type adds nothing beyond the
            // optional clear.
            var pressResultPackage = processResultBase as PressResultPackage;
            if (pressResultPackage != null)
            {
                //Fill Parameters with AxisID
                foreach (var parameter in pressResultPackage.GetRelatedParameters())
                {
                    // Each parameter has its own try block, so one failing parameter is logged and
                    // the rest are still added; a row created before the failure stays, holding
                    // only the cells set so far.
                    try
                    {
                        // add new row
                        UltraDataRow row = DataSourceGrid.Rows.Add();
                        // The tag links the row back to the result that produced it, and every row
                        // of one package shares the same tag.
                        row.Tag = processResultBase;

                        //cell values
                        row.SetCellValue(StrIdColumnIcon, IdIconParameterAxis);
                        row.SetCellValue(StrIdObjectGuid, processResultBase.InstanceId);
                        // Axis rows store the zero-based axis number, which SetFilter in the base
                        // class matches with a Contains condition.
                        row.SetCellValue(StrIdColumnAxisId, pressResultPackage.Axis.ZeroBasedNumber);
                        row.SetCellValue(StrIdColumnId, parameter.Id);
                        row.SetCellValue(StrIdColumnName, parameter.Definition.Name);
                        // Choice parameters show the matching choice text instead of the raw value
                        // and leave minimum and maximum empty.
                        var choiceParameterDefinition = parameter.Definition as ChoiceParameterDefinition;
                        if (choiceParameterDefinition == null)
                        {
                            // Example: a value of 12.5 with unit mm gives the cell text "12.5 mm";
                            // minimum and maximum are built the same way.
                            row.SetCellValue(StrIdColumnValue, parameter.Value.Value + " " + parameter.Definition.DimensionUnit);
                            row.SetCellValue(StrIdColumnMinimum, parameter.Definition.MinimumValue + " " + parameter.Definition.DimensionUnit);
                            row.SetCellValue(StrIdColumnMaximum, parameter.Definition.MaximumValue + " " + parameter.Definition.DimensionUnit);
                        }
                        else
                        {
                            foreach (var kvp in choiceParameterDefinition.GetChoiceEntries())
                            {
                                // The first entry with an equal value wins; if none matches, the
                                // value cell stays empty.
                                if (kvp.ChoiceValue == parameter.Value.Value)
                                {
                                    row.SetCellValue(StrIdColumnValue, kvp.ChoiceText);
                                    break;
                                }
                            }
                        }
                        
                    }
                    catch (Exception exception)
                    {
                        // The parameter name is logged when the parameter exists, so the failing
                        // entry can be located.
                        if (parameter != null)
                        {
                            Logger.Error("Error at Parameter name = " + parameter.Definition.Name, exception);
                        }
                        else
                        {
                            Logger.Error(exception);
                        }
                    }

                }
                //Fill Parameters without AxisID
                foreach (var parameter in pressResultPackage.GetAxisIndependentRelatedParameters())
                {
                    // Axis-independent rows never set the axis id, so that cell keeps the DBNull
                    // default given to the column in InitControl and shows empty.
                    try
                    {
                        // add new row
                        UltraDataRow row = DataSourceGrid.Rows.Add();
                        row.Tag = processResultBase;

                        //cell values
                        row.SetCellValue(StrIdColumnIcon, IdIconParameterNoAxis);
                        row.SetCellValue(StrIdObjectGuid, processResultBase.InstanceId);
                        row.SetCellValue(StrIdColumnId, parameter.Id);
                        row.SetCellValue(StrIdColumnName, parameter.Definition.Name);

                        var choiceParameterDefinition = parameter.Definition as ChoiceParameterDefinition;
                        if (choiceParameterDefinition == null)
                        {
                            row.SetCellValue(StrIdColumnValue, parameter.Value.Value + " " + parameter.Definition.DimensionUnit);
                            row.SetCellValue(StrIdColumnMinimum, parameter.Definition.MinimumValue + " " + parameter.Definition.DimensionUnit);
                            row.SetCellValue(StrIdColumnMaximum, parameter.Definition.MaximumValue + " " + parameter.Definition.DimensionUnit);
                        }
                        else
                        {
                            foreach (var kvp in choiceParameterDefinition.GetChoiceEntries())
                            {
                                if (kvp.ChoiceValue == parameter.Value.Value)
                                {
                                    row.SetCellValue(StrIdColumnValue, kvp.ChoiceText);
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        if (parameter != null)
                        {
                            Logger.Error("Error at Parameter name = " + parameter.Definition.Name, exception);
                        }
                        else
                        {
                            Logger.Error(exception);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Method that is called when if initializing the was control layout
        /// </summary>
        protected override void OnGridControlBaseInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Returning here also skips the base handler, so the shared layout settings are not
            // applied either.
            if (e == null)
            {
                Logger.Warn("InitializeLayoutEventArgs is Null.");
                return;
            }

            var band = e.Layout.Bands[0];
            var columns = band.Columns;
            // The value list maps the two icon keys stored in the icon column to their images;
            // PictureOnly shows the image without the key text.
            var vlPriorities = e.Layout.ValueLists.Add("Priorities");
            var vlItem = vlPriorities.ValueListItems.Add(IdIconParameterAxis);
            vlItem.Appearance.Image = Resources.ParameterAxis16;
            vlItem = vlPriorities.ValueListItems.Add(IdIconParameterNoAxis);
            vlItem.Appearance.Image = Resources.ParameterNoAxis16;
            vlPriorities.DisplayStyle = ValueListDisplayStyle.PictureOnly;
            band.Columns[StrIdColumnIcon].ValueList = vlPriorities;
            // Disabled keeps the icon cell from being activated, so its key text cannot be edited.
            band.Columns[StrIdColumnIcon].CellActivation = Activation.Disabled;

            // Positions run from 0 for axis id to 6 for maximum; the id column is hidden but still
            // holds its value in each row.
            columns[StrIdColumnAxisId].Header.VisiblePosition = 0;
            columns[StrIdColumnIcon].Header.Caption = Resources.StrIcon;
            columns[StrIdColumnIcon].Header.VisiblePosition = 1;
            columns[StrIdColumnId].Header.Caption = Resources.StrId;
            columns[StrIdColumnId].Header.VisiblePosition = 2;
            columns[StrIdColumnId].Hidden = true;
            columns[StrIdColumnName].Header.Caption = Resources.StraParameterName;
            columns[StrIdColumnName].Header.VisiblePosition = 3;
            columns[StrIdColumnValue].Header.Caption = Resources.StrValue;
            columns[StrIdColumnValue].Header.VisiblePosition = 4;
            columns[StrIdColumnMinimum].Header.Caption = Resources.StrMinimum;
            columns[StrIdColumnMinimum].Header.VisiblePosition = 5;
            columns[StrIdColumnMaximum].Header.Caption = Resources.StrMaximum;
            columns[StrIdColumnMaximum].Header.VisiblePosition = 6;

            foreach (var column in columns)
            {
                column.CellClickAction = CellClickAction.EditAndSelectText;
            }
            columns[StrIdColumnIcon].CellAppearance.ImageHAlign = HAlign.Center;

            // The base handler runs last, so its caption for axis id and its hiding of the guid
            // and controller-name columns take effect after the settings made here.
            base.OnGridControlBaseInitializeLayout(sender, e);
        }

        private static ILog Logger { get; set; }

        /// <summary>
        /// Stores the array as Result and appends one result at a time with clearing turned off.
        /// </summary>
        private void FillData(ProcessResultBase[] results)
        {
            // A null array changes neither the grid nor Result.
            if (results == null)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Parameter is Nullable.");
                }
                return;
            }
            Result = results;
            Logger.Debug("Add multiple results to grid.");
            foreach (var processResultBase in Result)
            {
                //Do not clear grid, because other result can be in `DataSourceGrid`.
                FillData(processResultBase, false);
            }
        }

        /// <summary>
        /// Axis id is made nullable with a DBNull default so that rows of axis-independent
        /// parameters can leave it unset.
        /// </summary>
        private void InitControl()
        {
            DataSourceGrid.Band.Columns.Add(StrIdColumnIcon, typeof(string));
            var columnAxisId = DataSourceGrid.Band.Columns.Add(StrIdColumnAxisId, typeof(int));
            columnAxisId.AllowDBNull = DefaultableBoolean.True;
            columnAxisId.DefaultValue = DBNull.Value;
            DataSourceGrid.Band.Columns.Add(StrIdColumnId, typeof(int));
            DataSourceGrid.Band.Columns.Add(StrIdColumnName, typeof(string));
            DataSourceGrid.Band.Columns.Add(StrIdColumnValue, typeof(string));
            DataSourceGrid.Band.Columns.Add(StrIdColumnMinimum, typeof(string));
            DataSourceGrid.Band.Columns.Add(StrIdColumnMaximum, typeof(string));
        }
    }
}
