/*
 * Shows the press controllers stored in the database as rows of an in-memory DataTable bound to an
 * UltraGrid. Edits are staged as Added, Changed and Removed marks on those rows, and
 * SaveControllerConfiguration writes the marked rows back through the press-control configuration
 * service. Grid and button events update the marks and call SetSelection and EnableButtons. OK and
 * Apply run save, service restart and import-status reset in that order.
 * ReadControllerConfiguration clears and rebuilds the table, and after Apply two timers repeat
 * that read every second for about fifteen seconds.
 */
using System;
using System.Linq;
using System.Collections;
using System.Data;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.Properties;
using EvmeVan.Db.Frontend.Utility;
using EvmeVan.Db.Services;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.EntityModel;

namespace EvmeVan.Db.Frontend.UI.Dialog
{
    /// <summary>
    /// Class denotes a specialized "dialog" form to administrate the production
    /// lines (presses) which should be controlled by the workstation. The forms
    /// used to number the production lines registered to the system, to determinate
    /// which production lines are currently be observed. Furthermore it allows
    /// to register further production lines and to initiate their observation.
    /// </summary>
    public class ControllerAdministration : Form
    {
        /// <summary>
        /// Column keys shared by the DataTable built in InitializeDataSource, the grid layout code
        /// and every handler. A key must match exactly wherever it is used, so renaming one means
        /// changing every lookup that uses it.
        /// </summary>
        private const string ColumnAcquisitionStatus = "AcquisitionStatus";
        private const string ColumnAdded = "Added";
        private const string ColumnChanged = "Changed";
        private const string ColumnConnection = "Connection";
        private const string ColumnControllerName = "ControllerName";
        /// <summary>
        /// Flag holds the connection state read from the status service. OnInitializeRow turns it
        /// into the icon and text shown in the Connection column.
        /// </summary>
        private const string ColumnFlag = "Flag";
        /// <summary>
        /// ConnectFlags holds the auto-import setting. It is read from IsPressCycleStartEnabled and
        /// written through the Enable/DisableAutoImport calls in SaveControllerConfiguration.
        /// </summary>
        private const string ColumnConnectFlags = "ConnectFlags";
        /// <summary>
        /// ReadFromDatabase decides whether Remove only marks a row or deletes it outright, and
        /// whether adding the name again marks the row Changed or Added.
        /// </summary>
        private const string ColumnReadFromDatabase = "ReadFromDatabase";
        private const string ColumnRemoved = "Removed";
        /// <summary>
        /// Status is a grid column defined in InitializeComponent, not a DataTable column; it only
        /// carries the row-state icon set in OnInitializeRow.
        /// </summary>
        private const string ColumnStatus = "Status";
        private const string TableRegisteredController = "RegisteredController";
        /// <summary>
        /// True from Apply until timer2 fires. While it is set, AfterCellUpdate and OnInitializeRow
        /// skip EnableButtons, so the rereads during that phase do not re-enable the Refresh button
        /// early.
        /// </summary>
        bool bAutoRefreshIsActive = false;
        /// <summary>
        /// Auxiliary string to store information about appearance.
        /// </summary>
        private readonly Infragistics.Win.Appearance _connectionAppearanceActive;

        /// <summary>
        /// Auxiliary string to store information about appearance.
        /// </summary>
        private readonly Infragistics.Win.Appearance _connectionAppearanceInActive;

        /// <summary>
        /// A reference on the set of controller kept by the administration manager.
        /// </summary>
        private DataTable _registeredControllerData;

        /// <summary>
        /// Auxiliary string to store information about appearance.
        /// </summary>
        private readonly Infragistics.Win.Appearance _rowAppearanceAdded;

        /// <summary>
        /// Auxiliary string to store information about appearance.
        /// </summary>
        private readonly Infragistics.Win.Appearance _rowAppearanceChanged;

        /// <summary>
        /// Auxiliary string to store information about appearance.
        /// </summary>
        private readonly Infragistics.Win.Appearance _rowAppearanceRemoved;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraGroupBox _groupRegisteredController;
        private Infragistics.Win.Misc.UltraGroupBox _groupAddRemoveController;
        private UltraGrid _gridController;
        private UltraTextEditor _editControllerName;
        private Infragistics.Win.Misc.UltraLabel _labelControllerName;
        private Infragistics.Win.Misc.UltraButton _buttonRemoveController;
        private Infragistics.Win.Misc.UltraButton _buttonAddController;
        private Infragistics.Win.Misc.UltraButton _buttonCheckConnection;
        private Infragistics.Win.Misc.UltraButton _buttonCancelClose;
        private Infragistics.Win.Misc.UltraButton _buttonOK;
        private Infragistics.Win.Misc.UltraButton _buttonApply;
        private Infragistics.Win.Misc.UltraButton _buttonRefresh;
        private Infragistics.Win.Misc.UltraButton _buttonStopDataAcquisition;
        private Infragistics.Win.Misc.UltraButton _buttonStartDataAcquisition;
        /// <summary>
        /// Rereads the configuration once a second. Only OnClickApply starts it, and each tick
        /// stops it for the duration of the read.
        /// </summary>
        private Timer timer1;
        /// <summary>
        /// Fires once, fifteen seconds after Apply, and ends the timer1 reread phase by stopping
        /// both timers.
        /// </summary>
        private Timer timer2;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerAdministration"/> class.
        /// </summary>
        /// <param name="globalConfigurationService">
        /// A reference on the configuration service for all global parameters.
        /// </param>
        /// <param name="databaseConfigurationService">
        /// A reference on the configuration service for general database parameters.
        /// </param>
        /// <param name="pressControlConfigurationService">
        /// A reference on the configuration service for production line related administration.
        /// </param>
        /// <param name="readOnly">
        /// A reference on the display mode thay may be "Administration" or "ReadOnly".
        /// </param>
        public ControllerAdministration(IGlobalConfigurationService globalConfigurationService, IDatabaseConfigurationService databaseConfigurationService, IPressControlConfigurationService pressControlConfigurationService, bool readOnly)
        {
            // The five appearances are built once and shared. OnInitializeRow assigns the same
            // instance to many cells, so changing a property on one of them changes every cell
            // that uses it.
            Infragistics.Win.Appearance connectionAppearanceActive = new Infragistics.Win.Appearance();
            connectionAppearanceActive.Image = Properties.Resources.ZentanorConnected16;
            _connectionAppearanceActive = connectionAppearanceActive;

            Infragistics.Win.Appearance connectionAppearanceInActive = new Infragistics.Win.Appearance();
            connectionAppearanceInActive.Image = Properties.Resources.ZentanorDisconnected16;
            _connectionAppearanceInActive = connectionAppearanceInActive;

            Infragistics.Win.Appearance rowAppearanceAdded = new Infragistics.Win.Appearance();
            rowAppearanceAdded.Image = Properties.Resources.RowAdded;
            _rowAppearanceAdded = rowAppearanceAdded;

            Infragistics.Win.Appearance rowAppearanceChanged = new Infragistics.Win.Appearance();
            rowAppearanceChanged.Image = Properties.Resources.RowChanged;
            _rowAppearanceChanged = rowAppearanceChanged;

            Infragistics.Win.Appearance rowAppearanceRemoved = new Infragistics.Win.Appearance();
            rowAppearanceRemoved.Image = Properties.Resources.RowRemoved;
            _rowAppearanceRemoved = rowAppearanceRemoved;

            // The services must be stored before ReadControllerConfiguration runs at the end of
            // the constructor, because it uses all three.
            GlobalConfigurationService = globalConfigurationService;
            DatabaseConfigurationService = databaseConfigurationService;
            PressControlConfigurationService = pressControlConfigurationService;
            DisplayModeReadOnly = readOnly;
            // In administration mode this starts false, so the first close with pending marks asks
            // the user before closing.
            DiscardChanges = readOnly; // == true, if readOnly == true

            // Creates every control and the timers. All grid, button and timer access below
            // depends on it having run first.
            InitializeComponent();

            // Attached before InitializeDataSource binds the table, so the handler also sees the
            // layout initialization caused by binding.
            _gridController.InitializeLayout += new InitializeLayoutEventHandler(OnInitializeLayoutGridController);

            // make connection between controller information kept by the administration manager 
            // and the UltraWinGrid displaying the controller information.
            InitializeDataSource();

            // display ascending and descending sort indicators
            _gridController.DrawFilter = new SortIndicatorDrawFilter(Properties.Resources.ZentanorSortAscend16, Properties.Resources.ZentanorSortDescend16);

            // fills all forms text items with language depended content.
            InitializeContentText();

            // prepares the form for normal mode administration access or eversed to client display
            SetupDisplayMode();

            // establishes the configuration read from database
            ReadControllerConfiguration();
            // The table has just been read, so no marks are pending and Refresh starts enabled.
            EnableButtons();
            // The start and stop acquisition buttons are hidden in both display modes.
            _buttonStartDataAcquisition.Visible = false;
            _buttonStopDataAcquisition.Visible = false;

            // Interval set to 1000ms
            timer1.Interval = 1000;

            // Interval set to 15sec
            timer2.Interval = 15000;
        }

        /// <summary>
        /// Occurs as soon as the iGrid intextializes its layout.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="e">
        /// Reference the reason why the initialziation take place.
        /// </param>
        private void OnInitializeLayoutGridController(object sender, InitializeLayoutEventArgs e)
        {
            // Guards the dereference of e.Layout below; a null argument is reported as
            // ArgumentNullException rather than a NullReferenceException.
            if (null == e)
            {
                throw new ArgumentNullException("e");
            }

            // Extend the last column to fill the remaining width of the grid
            e.Layout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
        }

        /// <summary>
        /// Returns true only when the USERDNSDOMAIN environment variable equals one fixed domain
        /// string exactly and the name starts with "MM" by ordinal comparison. For example, "MM01"
        /// gives true on that domain, while "mm01" or any name on another domain gives false. The
        /// result skips the ping in OnClickCheckConnection and is passed to RegisterPressControl as
        /// its second argument.
        /// </summary>
        private static bool IsmmSimulation(string pressControlName)
        {
            // Stays empty when the variable is absent, so the domain comparison fails and the
            // method returns false.
            string domain = string.Empty;

            // Reads the process environment on every call, so a change to the variable takes
            // effect at the next check or save.
            IDictionary environmentVariables = Environment.GetEnvironmentVariables();
            if (environmentVariables.Contains("USERDNSDOMAIN"))
            {
                domain = (string)environmentVariables["USERDNSDOMAIN"];
            }
            if ("CORP.DEVHOST.EXAMPLE".Equals(domain) && !string.IsNullOrEmpty(pressControlName) && pressControlName.StartsWith("MM", StringComparison.Ordinal))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Occurs if an existing cell was up dated.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="eventArguments">
        /// Reference the information which cell was updated.
        /// </param>
        private void AfterCellUpdate(object sender, CellEventArgs eventArguments)
        {
            // Any null part of the event data skips the marking, but EnableButtons still runs
            // below.
            if (eventArguments != null)
            {
                if (eventArguments.Cell != null)
                {
                    // Only the acquisition and auto-import checkbox columns mark a row Changed. An
                    // Added row may also become Changed, which is harmless because
                    // SaveControllerConfiguration checks Added first.
                    if (ColumnAcquisitionStatus.Equals(eventArguments.Cell.Column.Key))
                    {
                        if (eventArguments.Cell.Row != null)
                        {
                            // Removed rows are left unmarked. SaveControllerConfiguration tests
                            // Changed before Removed, so a Changed mark here would turn the
                            // unregister into a flag update.
                            if (!(bool)((DataRowView)eventArguments.Cell.Row.ListObject).Row[ColumnRemoved])
                            {
                                ((DataRowView)eventArguments.Cell.Row.ListObject).Row[ColumnChanged] = (object)true;

                                // A user edit cancels the auto-refresh timers, because the next
                                // ReadControllerConfiguration would clear the table and drop the
                                // new mark.
                                StopRefresh();
                            }
                        }
                    }

                    if (ColumnConnectFlags.Equals(eventArguments.Cell.Column.Key))
                    {
                        if (eventArguments.Cell.Row != null)
                        {
                            if (!(bool)((DataRowView)eventArguments.Cell.Row.ListObject).Row[ColumnRemoved])
                            {
                                ((DataRowView)eventArguments.Cell.Row.ListObject).Row[ColumnChanged] = (object)true;

                                StopRefresh();
                            }
                        }
                    }
                    // Commits the grid's pending values into the DataTable so that ChangesToSave
                    // sees the new flag.
                    _gridController.UpdateData();
                }
            }
            // During the post-Apply reread phase the Refresh button stays disabled until timer2
            // ends that phase.
            if (bAutoRefreshIsActive == false)
            {
                EnableButtons();
            }
        }
        /// <summary>
        /// Stops both timers, so the fifteen-second tick that re-enables Refresh and clears
        /// bAutoRefreshIsActive does not run either.
        /// </summary>
        private void StopRefresh()
        {
            timer1.Stop();
            timer2.Stop();
        }

        /// <summary>
        /// Occurs as soon as another row or cell is selected via the GUI.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="eventArguments">
        /// Reference the information which row is currently selected.
        /// </param>
        private void AfterSelectChange(object sender, AfterSelectChangeEventArgs eventArguments)
        {
            // Copying the selected name into the editor raises OnValueChangedControllerName, which
            // then sets the Add, Remove and Check buttons for that name.
            SetSelection(sender);
            StopRefresh();
            EnableButtons();
        }
        
        /// <summary>
        /// Occurs if airthmetical or layout manipulation appears.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="eventArguments">
        /// Reference the kind of layout manipulation.
        /// </param>
        /// <remarks>
        /// This routine prevents sorting, filtering and group by operations. In case of the pushbuttons
        /// column the RowSelectorHeaderClick is forwarded to select the whole row.
        /// </remarks>
        private void BeforePerformActionOnGrid(object sender, BeforeUltraGridPerformActionEventArgs eventArguments)
        {
            // The sender is cast directly, so this handler must only be attached to an UltraGrid.
            UltraGrid currentGrid = (UltraGrid)sender;

            // Suppresses all grid events while the cases below perform nested actions and change
            // values, so this handler is not re-entered by its own calls.
            currentGrid.EventManager.SetEnabled(GridEventIds.Any, false);
            try
            {
                switch (eventArguments.UltraGridAction)
                {
                    // Leaving edit mode is always cancelled. In administration mode the active
                    // acquisition cell is first inverted, for example true to false, and
                    // committed.
                    case UltraGridAction.ExitEditMode:
                        if (!DisplayModeReadOnly)
                        {
                            if (currentGrid.ActiveCell != null && currentGrid.ActiveCell.Column != null && ColumnAcquisitionStatus.Equals(currentGrid.ActiveCell.Column.Key))
                            {
                                if (currentGrid.ActiveCell.Value != null)
                                {
                                    currentGrid.ActiveCell.Value = !(bool)currentGrid.ActiveCell.Value;
                                    currentGrid.UpdateData();
                                    // The grid's events are off, so the row is marked here.
                                    AfterCellUpdate(currentGrid, new CellEventArgs(currentGrid.ActiveCell));
                                }
                            }
                        }
                        eventArguments.Cancel = true;
                        break;

                    // A click selects rows (CellClickAction.RowSelect), so the selection is
                    // cancelled and instead the active row's acquisition flag is toggled. In
                    // read-only mode the selection is cancelled and nothing changes.
                    case UltraGridAction.SelectRow:
                        if (!DisplayModeReadOnly)
                        {
                            if (currentGrid.ActiveRow != null && currentGrid.ActiveRow.Cells[ColumnAcquisitionStatus] != null)
                            {
                                currentGrid.ActiveRow.Cells[ColumnAcquisitionStatus].Value = !(bool)currentGrid.ActiveRow.Cells[ColumnAcquisitionStatus].Value;
                                currentGrid.UpdateData();
                                AfterCellUpdate(currentGrid, new CellEventArgs(currentGrid.ActiveRow.Cells[ColumnAcquisitionStatus]));
                            }
                        }
                        eventArguments.Cancel = true;
                        break;

                    // Tries ToggleRowSelection first and uses ToggleBandCheckbox only when that
                    // action reports false. Because events are disabled, neither nested action
                    // re-enters this handler.
                    case UltraGridAction.RowSelectorHeaderClick:
                        if (!currentGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ToggleRowSelection))
                        {
                            currentGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ToggleBandCheckbox);
                        }
                        eventArguments.Cancel = true;
                        break;

                    // HeaderClickAction is SortMulti in the designer, so header clicks arrive
                    // here. Cancelling them keeps the rows in the order they were read.
                    case UltraGridAction.SortMulti:
                    case UltraGridAction.SortSingle:
                        eventArguments.Cancel = true;
                        break;
                    // All other actions proceed unchanged.
                    default:
                        break;
                }
            }
            finally
            {
                // Re-enables grid events in finally, so an exception in a case above cannot leave
                // the grid silent.
                currentGrid.EventManager.SetEnabled(GridEventIds.Any, true);
            }
        }

        /// <summary>
        /// Returns the status information whether any modifications has been taken place within 
        /// one of the editors or not.
        /// </summary>
        /// <returns>
        /// True if any changes has been made in one of the editors hosted by the dialog.
        /// </returns>
        private bool ChangesToSave()
        {
            // True as soon as any row carries Added, Changed or Removed. A fresh read sets all
            // three false and gives false; adding a new name gives true. A name added and then
            // removed in the same session is deleted from the table, so it leaves no change
            // behind.
            if (_registeredControllerData != null)
            {
                return _registeredControllerData.Rows.Cast<DataRow>().Any(dataRow => (bool)dataRow[ColumnAdded] || (bool)dataRow[ColumnChanged] || (bool)dataRow[ColumnRemoved]);
            }
            return false;
        }

        /// <summary>
        /// Asks whether pending changes may be discarded and returns whether the dialog may be closed.
        /// </summary>
        /// <returns>
        /// True if the dialog may be closed.
        /// </returns>
        private bool CloseDialog()
        {
            // DiscardChanges is set before asking, so a close with no pending marks passes
            // silently and later closes are not asked again. It reverts to false only when the
            // user answers No.
            if (!DiscardChanges && !DisplayModeReadOnly && _registeredControllerData != null)
            {
                DiscardChanges = true;
                if (ChangesToSave())
                {
                    DialogResult answer = ModalMessageBox.AskYesNoQuestion(this, Resources.M_ControllerAdminDiscardChanges, Resources.ControllerAdminTitle, true, false);
                    if (answer == DialogResult.No)
                    {
                        DiscardChanges = false;
                    }
                }
            }
            // OnClickCancelClose uses false here to cancel the FormClosing event.
            return DiscardChanges;
        }

        /// <summary>
        /// Gets/sets the reference on the configuration service for general database
        /// parameters.
        /// </summary>
        private IDatabaseConfigurationService DatabaseConfigurationService { get; set; }

        /// <summary>
        /// Gets/sets the reference on the configuration service for all global parameters.
        /// </summary>
        private IGlobalConfigurationService GlobalConfigurationService { get; set; }

        /// <summary>
        /// Every use is bracketed by Initialize and Terminate, in ReadControllerConfiguration and
        /// SaveControllerConfiguration.
        /// </summary>
        private IPressControlConfigurationService PressControlConfigurationService { get; set; }

        /// <summary>
        /// Once true, closing proceeds without a prompt. The constructor sets it in read-only mode,
        /// OK sets it after saving, and CloseDialog sets it.
        /// </summary>
        private bool DiscardChanges
        {
            get;
            set;
        }

        /// <summary>
        /// Fixed at construction. SetupDisplayMode, the grid action handler, CloseDialog, the help
        /// key and the cancel button text all read it.
        /// </summary>
        private bool DisplayModeReadOnly
        {
            get;
            set;
        }

        /// <summary>
        /// Enables the refresh button only if there are no pending changes.
        /// </summary>
        private void EnableButtons()
        {
            // Refresh is disabled while marks are pending, because ReadControllerConfiguration
            // clears the table and would silently drop them.
            bool changesToSave = ChangesToSave();
            _buttonRefresh.Enabled = !changesToSave;
        }

        /// <summary>
        /// Initializes the context related text of the dialog and the text of its controls.
        /// </summary>
        private void InitializeContentText()
        {
            // Captions set here by column key replace the placeholder captions written in
            // InitializeComponent.
            Text = Resources.ControllerAdminTitle;
            Icon = Properties.Resources.Logo161;

            // Registered Controller Groupbox
            _groupRegisteredController.Text = Resources.ControllerAdminRegisteredController;

            _gridController.DisplayLayout.Bands[0].Columns[ColumnControllerName].Header.Caption = Resources.ControllerAdminControllerName;
            _gridController.DisplayLayout.Bands[0].Columns[ColumnAcquisitionStatus].Header.Caption = Resources.ControllerAdminAcquisitionStatus;
            _gridController.DisplayLayout.Bands[0].Columns[ColumnConnection].Header.Caption = Resources.ControllerAdminConnection;
            _gridController.DisplayLayout.Bands[0].Columns[ColumnConnectFlags].Header.Caption = Resources.ControllerAdminImportActivated;

            _buttonRefresh.Text = Resources.ButtonRefresh;

            // Add/Remove Controller Groupbox
            _groupAddRemoveController.Text = Resources.ControllerAdminAddRemoveController;

            _labelControllerName.Text = Resources.ControllerAdminControllerName;

            _buttonCheckConnection.Text = Resources.ControllerAdminCheckConnection;
            // The three editing buttons start disabled; OnValueChangedControllerName enables them
            // once a name is typed or selected.
            _buttonCheckConnection.Enabled = false;

            _buttonAddController.Text = Resources.ControllerAdminAddController;
            _buttonAddController.Enabled = false;

            _buttonRemoveController.Text = Resources.ControllerAdminRemoveController;
            _buttonRemoveController.Enabled = false;

            // Dialog Buttons
            _buttonOK.Text = Resources.ButtonOK;
            // In read-only mode this is the only dialog button left visible, so it reads Close
            // instead of Cancel.
            _buttonCancelClose.Text = DisplayModeReadOnly ? Resources.ButtonClose : Resources.ButtonCancel;
            _buttonApply.Text = Resources.ButtonApply;

            // Handles F1 and the title-bar help button enabled by HelpButton.
            HelpRequested += new HelpEventHandler(OnControllerAdministrationHelpRequested);
        }

        /// <summary>
        /// Initializes the data source of UltraWinGrid which displaying/kept the
        /// controller information.
        /// </summary>
        private void InitializeDataSource()
        {
            // The table is built only on the first call; later calls only rebind it. The column
            // order matters, because ReadControllerConfiguration adds rows as positional object
            // arrays.
            if (_registeredControllerData == null)
            {
                _registeredControllerData = new DataTable(TableRegisteredController);
                // The invariant locale keeps string handling in the table independent of the
                // workstation culture.
                _registeredControllerData.Locale = System.Globalization.CultureInfo.InvariantCulture;

                _registeredControllerData.Columns.Add(ColumnControllerName, typeof(string));
                _registeredControllerData.Columns.Add(ColumnAcquisitionStatus, typeof(bool));
                _registeredControllerData.Columns.Add(ColumnConnection, typeof(string));
                _registeredControllerData.Columns.Add(ColumnFlag, typeof(bool));
                _registeredControllerData.Columns.Add(ColumnAdded, typeof(bool));
                _registeredControllerData.Columns.Add(ColumnChanged, typeof(bool));
                _registeredControllerData.Columns.Add(ColumnRemoved, typeof(bool));
                _registeredControllerData.Columns.Add(ColumnReadFromDatabase, typeof(bool));
                _registeredControllerData.Columns.Add(ColumnConnectFlags, typeof(bool));

                // The name key makes Rows.Find work and makes Rows.Add reject a duplicate name
                // with a ConstraintException. With CaseSensitive left at its default of false,
                // "press1" finds a row named "PRESS1".
                _registeredControllerData.PrimaryKey = new DataColumn[] { _registeredControllerData.Columns[ColumnControllerName] };
            }
            // Binding raises the grid's layout and row initialization, which is why the
            // InitializeLayout handler is attached first.
            _gridController.DataSource = _registeredControllerData;
        }

        /// <summary>
        /// Occurs as soon as text-based changes has been identified on the contend of an editor.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="cellEventArgs">
        /// References the details on the cell changed.
        /// </param>
        private void OnCellChange(object sender, CellEventArgs cellEventArgs)
        {
            // Runs while a cell is still being edited. It parses the displayed text of both
            // checkbox cells and writes it back as the value, so the toggle is committed at once
            // rather than when the cell loses focus.
            try
            {
                // bool.Parse accepts "True" or "false" in any case. Any other text throws
                // FormatException and null throws ArgumentNullException; both are swallowed below,
                // leaving the cell unchanged.
                bool tempData = bool.Parse(cellEventArgs.Cell.Row.Cells[ColumnAcquisitionStatus].Text);
                cellEventArgs.Cell.Row.Cells[ColumnAcquisitionStatus].Value = tempData;

                bool tempConnectFlags = bool.Parse(cellEventArgs.Cell.Row.Cells[ColumnConnectFlags].Text);
                cellEventArgs.Cell.Row.Cells[ColumnConnectFlags].Value = tempConnectFlags;

                _gridController.UpdateData();
            }
            catch (ArgumentNullException)
            {
            }
            catch (FormatException)
            {
            }
        }

        /// <summary>
        /// Occurs as soon as the Add button was activated.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="e">
        /// Kept none relevant information.
        /// </param>
        private void OnClickAdd(object sender, EventArgs e)
        {
            // Handles three cases. An unknown name becomes a new row marked Added. A row that came
            // from the database and was marked Removed is restored as Changed. Any other found row
            // is set back to Added. The Add button is only enabled for unknown or removed names.
            if (_editControllerName != null)
            {
                string name = _editControllerName.Text;
                if (!string.IsNullOrEmpty(name))
                {
                    DataRow controllerData = _registeredControllerData.Rows.Find(name);
                    if (controllerData == null)
                    {
                        controllerData = _registeredControllerData.NewRow();

                        controllerData[ColumnControllerName] = name;
                        // New controllers start with acquisition and auto-import off and are
                        // switched on through the grid checkboxes.
                        controllerData[ColumnAcquisitionStatus] = false;
                        // Flag false makes OnInitializeRow replace this empty text with the
                        // inactive connection text and icon.
                        controllerData[ColumnConnection] = string.Empty;
                        controllerData[ColumnFlag] = false;
                        controllerData[ColumnAdded] = true;
                        controllerData[ColumnChanged] = false;
                        controllerData[ColumnRemoved] = false;
                        controllerData[ColumnReadFromDatabase] = false;
                        controllerData[ColumnConnectFlags] = false;
                        _registeredControllerData.Rows.Add(controllerData);
                    }
                    else
                    {
                        // Example: database row P1 is removed and then added again, giving Added
                        // false, Removed false and Changed true. Saving then reapplies its flags
                        // instead of unregistering or registering it.
                        if ((bool)controllerData[ColumnReadFromDatabase])
                        {
                            controllerData[ColumnAdded] = false;
                            controllerData[ColumnRemoved] = false;
                            controllerData[ColumnChanged] = true;
                        }
                        else
                        {
                            // Rows not read from the database are registered on save, so they keep
                            // the Added mark.
                            controllerData[ColumnAdded] = true;
                            controllerData[ColumnRemoved] = false;
                            controllerData[ColumnChanged] = false;
                        }
                    }
                    // With no row selected, SetSelection below empties the editor, which in turn
                    // disables the editing buttons.
                    _gridController.Selected.Rows.Clear();
                }
            }
            SetSelection(_gridController);
            EnableButtons();
        }

        /// <summary>
        /// Occurs as soon as the Apply button was activated.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="e">
        /// Kept none relevant information.
        /// </param>
        private void OnClickApply(object sender, EventArgs e)
        {
            // apply administration changes
            if (ChangesToSave())
            {
                // Set first so that the handlers triggered by the reread below leave Refresh
                // disabled.
                bAutoRefreshIsActive = true;
                _buttonRefresh.Enabled = false;
                Cursor = Cursors.WaitCursor;
                // The order is fixed: write the staged rows, restart the acquisition service,
                // reset the import status, then reread so that all marks are cleared.
                SaveControllerConfiguration();
                // Blocks the UI thread for the given milliseconds between the steps.
                System.Threading.Thread.Sleep(100);
                RestartDataAcquisition();
                System.Threading.Thread.Sleep(250);
                ResetAndSave_ImportActivatedStatus();
                ReadControllerConfiguration();
                // Starts the reread phase, in which timer1 repeats ReadControllerConfiguration
                // every second to pick up fresh status information until timer2 ends it.
                timer1.Start();
                timer2.Start();
                // With no pending changes Apply does nothing, and the timers are not started.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Occurs as soon as the Cancel/Close button was activated.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="formClosingEvent">
        /// Kept none relevant information.
        /// </param>
        private void OnClickCancelClose(object sender, FormClosingEventArgs formClosingEvent)
        {
            // Handles every way of closing, including the title-bar button, Escape through
            // CancelButton, and the Close call in OnClickOk. It cancels the close when CloseDialog
            // returns false.
            formClosingEvent.Cancel = !CloseDialog();
        }

        /// <summary>
        /// Occurs as soon as the Cancel/Close button was activated.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="e">
        /// Kept none relevant information.
        /// </param>
        private void OnClickCancelClose(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the discard prompt runs in the FormClosing overload
            // rather than here.
            Close();
        }

        /// <summary>
        /// Occurs as soon as the check connection button was activated.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="e">
        /// Kept none relevant information.
        /// </param>
        private void OnClickCheckConnection(object sender, EventArgs e)
        {
            // Add is enabled only when the name answers a ping, or the ping is skipped for empty
            // and IsmmSimulation names, and the name is not already an active row. Example: a new
            // reachable name enables Add, a timeout disables it, and a reachable name of an active
            // row still disables it.
            Cursor = Cursors.WaitCursor;
            bool releaseAddButton = true;
            string controller = _editControllerName.Text;
            if (!string.IsNullOrEmpty(controller) && !IsmmSimulation(controller))
            {
                // perform ping to test network connection
                Ping ping = new Ping();
                PingReply reply = null;
                try
                {
                    // Ping.Send resolves the host name and waits for one echo reply. Resolution
                    // and network errors throw; they are swallowed, and the null reply then counts
                    // as unreachable.
                    reply = ping.Send(controller);
                }
                catch (Exception)
                {
                    // can occure if client is isolated from network
                }
                ping.Dispose();

                // Only IPStatus.Success counts; TimedOut or any other status shows the
                // no-connection message.
                if (reply != null && reply.Status == IPStatus.Success)
                {
                    string message = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.M_ControllerAdminConnectionFound, controller);
                    ModalMessageBox.ShowInfoMessage(this, message, Resources.ControllerAdminTitle);
                }
                else
                {
                    string message = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.M_ControllerAdminNoConnectionFound, controller);
                    ModalMessageBox.ShowInfoMessage(this, message, Resources.ControllerAdminTitle);
                    releaseAddButton = false;
                }
            }
            if (releaseAddButton == true)
            {
                // A row marked Removed may be added again, so only a row that is still active
                // blocks the Add button.
                DataRow controllerData = _registeredControllerData.Rows.Find(controller);
                if (controllerData != null)
                {
                    if (!(bool)controllerData[ColumnRemoved])
                    {
                        releaseAddButton = false;
                    }
                }
            }
            _buttonAddController.Enabled = releaseAddButton;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Occurs as soon as the OK button was activated.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="e">
        /// Kept none relevant information.
        /// </param>
        private void OnClickOk(object sender, EventArgs e)
        {
            // save the changes permanently, if necessary
            if (ChangesToSave())
            {
                // Runs the same steps as Apply, but without the pauses, the reread or the timers.
                SaveControllerConfiguration();
                RestartDataAcquisition();
                ResetAndSave_ImportActivatedStatus();
                // Lets the FormClosing handler close without prompting. When nothing changed,
                // CloseDialog finds no marks and closes anyway.
                DiscardChanges = true;
            }

            // close the form at least
            Close();
        }

        /// <summary>
        /// Occurs as soon as the Refreh button was activated.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="e">
        /// Kept none relevant information.
        /// </param>
        private void OnClickRefresh(object sender, EventArgs e)
        {
            // Discards any marks. This is only reachable when EnableButtons has left Refresh
            // enabled, that is when no marks are pending.
            ReadControllerConfiguration();
        }
        
        /// <summary>
        /// Occurs as soon as the Remove button was activated.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="e">
        /// Kept none relevant information.
        /// </param>
        private void OnClickRemove(object sender, EventArgs e)
        {
            // A row from the database is only marked Removed, so that save unregisters it. A row
            // added in this session is deleted outright, so nothing is sent for it.
            if (_editControllerName != null)
            {
                string name = _editControllerName.Text;
                if (!string.IsNullOrEmpty(name))
                {
                    DataRow controllerData = _registeredControllerData.Rows.Find(name);
                    if (controllerData != null)
                    {
                        if ((bool)controllerData[ColumnReadFromDatabase])
                        {
                            controllerData[ColumnRemoved] = true;
                            // Clearing Changed matters because SaveControllerConfiguration tests
                            // Changed before Removed and would otherwise update the row instead of
                            // unregistering it.
                            controllerData[ColumnChanged] = false;
                        }
                        else
                        {
                            _registeredControllerData.Rows.Remove(controllerData);
                        }
                        // Emptying the editor triggers OnValueChangedControllerName, which
                        // disables all three editing buttons.
                        _editControllerName.Text = string.Empty;
                        _gridController.Selected.Rows.Clear();
                    }
                }
            }
            EnableButtons();
        }

        /// <summary>
        /// Occurs as soon as the user wants to get the online help to the application.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="e">
        /// References the details on the online help request.
        /// </param>
        private void OnControllerAdministrationHelpRequested(object sender, HelpEventArgs e)
        {
            // Read-only mode opens a different help topic. Handled stops the request from being
            // passed on to a parent control.
            OnlineHelp.OpenHelp(this, DisplayModeReadOnly ? OnlineHelpKey.DialogsControllerConnectionStatus : OnlineHelpKey.DialogsControllerManage);
            e.Handled = true;
        }

        /// <summary>
        /// Occurs as soon as a row is to be initialized.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="eventArguments">
        /// Referencing the row to be initialized.
        /// </param>
        private void OnInitializeRow(object sender, InitializeRowEventArgs eventArguments)
        {
            // Runs for each row when it is bound or reset, so the connection text and status icon
            // are rebuilt from the flags after every read or change.
            if (eventArguments != null)
            {
                if (eventArguments.Row != null)
                {
                    if (eventArguments.Row.Cells != null)
                    {
                        // Rows with fewer than four cells are left undecorated.
                        if (eventArguments.Row.Cells.Count >= 4)
                        {
                            UltraGridCell controllerName = eventArguments.Row.Cells[ColumnControllerName];
                            UltraGridCell connectionFlag = eventArguments.Row.Cells[ColumnConnection];
                            UltraGridCell flag = eventArguments.Row.Cells[ColumnFlag];

                            controllerName.Appearance.Image = Properties.Resources.ZentanorSymbol16;
                            // Example: Flag true shows the active icon and text, and false shows
                            // the inactive ones. The shown text is written into the Connection
                            // cell itself.
                            if ((bool)flag.Value)
                            {
                                connectionFlag.Appearance = _connectionAppearanceActive;
                                connectionFlag.Value = Resources.ControllerAdminConnectionActive;
                            }
                            else
                            {
                                connectionFlag.Appearance = _connectionAppearanceInActive;
                                connectionFlag.Value = Resources.ControllerAdminConnectionInActive;
                            }

                            // Icon priority is Removed, then Added, then Changed. A row that is
                            // both Added and Changed shows the Added icon, and a row with no mark
                            // shows none.
                            if ((bool)eventArguments.Row.Cells[ColumnRemoved].Value)
                            {
                                eventArguments.Row.Cells[ColumnStatus].Appearance = _rowAppearanceRemoved;
                            }
                            else
                            {
                                if ((bool)eventArguments.Row.Cells[ColumnAdded].Value)
                                {
                                    eventArguments.Row.Cells[ColumnStatus].Appearance = _rowAppearanceAdded;
                                }
                                else
                                {
                                    if ((bool)eventArguments.Row.Cells[ColumnChanged].Value)
                                    {
                                        eventArguments.Row.Cells[ColumnStatus].Appearance = _rowAppearanceChanged;
                                    }
                                    else
                                    {
                                        eventArguments.Row.Cells[ColumnStatus].Appearance = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Skipped during the post-Apply reread phase, for the same reason as in
            // AfterCellUpdate.
            if (bAutoRefreshIsActive == false)
            {
                EnableButtons();
            }
        }

        /// <summary>
        /// Occurs as soon as the dialog is shown.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="e">
        /// Kept none relevant information.
        /// </param>
        private void OnShownDialog(object sender, EventArgs e)
        {
            // Starts keyboard focus on OK, which is also the AcceptButton, rather than on the grid
            // or the editor.
            _buttonOK.Focus();
        }

        /// <summary>
        /// Occurs as soon as the the contend of an editor has changed.
        /// </summary>
        /// <param name="sender">
        /// References the sender.
        /// </param>
        /// <param name="e">
        /// Kept none relevant information.
        /// </param>
        private void OnValueChangedControllerName(object sender, EventArgs e)
        {
            // Maps the typed name to button states. An empty name disables everything. An unknown
            // name enables only Check, and Add waits for a successful check. An active row enables
            // Remove, while a removed row enables Add. The lookup ignores case.
            UltraTextEditor editor = sender as UltraTextEditor;
            if (editor != null)
            {
                string controller = editor.Text;
                if (string.IsNullOrEmpty(controller))
                {
                    _buttonCheckConnection.Enabled = false;
                    _buttonAddController.Enabled = false;
                    _buttonRemoveController.Enabled = false;
                }
                else
                {
                    DataRow controllerData = _registeredControllerData.Rows.Find(controller);
                    if (controllerData == null)
                    {
                        _buttonCheckConnection.Enabled = true;
                        _buttonAddController.Enabled = false;
                        _buttonRemoveController.Enabled = false;
                    }
                    else
                    {
                        _buttonCheckConnection.Enabled = true;
                        // Here releaseButton means the row is still active, so it enables Remove
                        // and its inverse enables Add.
                        bool releaseButton = true;
                        if ((bool)controllerData[ColumnRemoved])
                        {
                            releaseButton = false;
                        }
                        _buttonAddController.Enabled = !releaseButton;
                        _buttonRemoveController.Enabled = releaseButton;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the configuration information about all production lines (presses), kept by the database.
        /// </summary>
        private void ReadControllerConfiguration()
        {
            string auxData = GlobalConfigurationService.DataAcquisitionAuxiliaryStorageFolderPath;

            // Drops every row, including any staged marks; callers keep Refresh disabled while
            // marks are pending for this reason.
            _registeredControllerData.Clear();
            IDatabaseAdministration databaseAdministration = DatabaseConfigurationService.RequestAdministrationAccessToDatabase();
            // Initialize must precede reading CurrentPressControlConfiguration and is paired with
            // Terminate at the end of the method.
            PressControlConfigurationService.Initialize(databaseAdministration);
            PressControlConfiguration currentConfiguration = PressControlConfigurationService.CurrentPressControlConfiguration;
            if (currentConfiguration != null)
            {
                // throws none null related exception, since parameters are checked already
                foreach (PressControlConfigurationEntry entry in currentConfiguration.Entries)
                {
                    // A missing status entry is shown as not connected.
                    ConnectionStateStatusEntry connectionStateStatusEntry = (ConnectionStateStatusEntry)PressControlConfigurationService.GetStatusInfoForPressControl(entry.PressControl);
                    bool isConnected = false;
                    if (connectionStateStatusEntry != null)
                    {
                        isConnected = connectionStateStatusEntry.IsConnected;
                    }
                    bool importFlag = entry.IsPressCycleStartEnabled;
                    // The values follow the column order from InitializeDataSource: name,
                    // acquisition, empty connection text, Flag, three cleared marks,
                    // ReadFromDatabase true and ConnectFlags last. A duplicate controller name
                    // would violate the primary key.
                    _registeredControllerData.Rows.Add(new object[] { entry.PressControl, entry.IsDataAcquisitionEnabled, string.Empty, isConnected, false, false, false, true, importFlag });
                }
            }
            PressControlConfigurationService.Terminate();
            _gridController.UpdateData();
            // Puts the name of any row still selected, or an empty string, into the editor, which
            // updates the editing buttons.
            SetSelection(_gridController);
        }

        /// <summary>
        /// Sends a Restart command to the service. Failures are shown as an error box and not
        /// rethrown, so OK and Apply go on with their next step. A null GlobalConfigurationService
        /// skips the command without any message.
        /// </summary>
        private void RestartDataAcquisition()
        {
            if (GlobalConfigurationService != null)
            {
                IWindowsServiceManager winServiceManager = GlobalConfigurationService.WindowsServiceManager;
                if (winServiceManager != null)
                {
                    try
                    {
                        winServiceManager.SendCommandToService(WinServiceCommandCode.Restart);
                    }
                    catch (Exception exception)
                    {
                        string message = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.E_CannotControlWinService, exception.Message);
                        ModalMessageBox.ShowErrorMessage(this, message, Resources.ControllerAdminTitle);
                    }
                }
                else
                {
                    ModalMessageBox.ShowErrorMessage(this, Resources.E_CannotAccessWinService, Resources.ControllerAdminTitle);
                }
            }
        }

        /// <summary>
        /// Loads the current configuration straight from the administration access, sets
        /// import_activated_status false on every entry, and saves it back. Callers run this after
        /// the service restart.
        /// </summary>
        private void ResetAndSave_ImportActivatedStatus()
        {
            IDatabaseAdministration databaseAdministration = DatabaseConfigurationService.RequestAdministrationAccessToDatabase();

            PressControlConfiguration currentConfiguration = databaseAdministration.LoadCurrentPressControlConfiguration();
            if (null != currentConfiguration)
            {
                foreach (PressControlConfigurationEntry entry in currentConfiguration.Entries)
                {
                    entry.import_activated_status = false;
                }
            }
            databaseAdministration.SaveCurrentPressControlConfiguration(currentConfiguration);
            currentConfiguration = null;
            databaseAdministration = null;
        }
        
        /// <summary>
        /// Saves all changes to the database.
        /// </summary>
        private void SaveControllerConfiguration()
        {
            // Handles each row by priority: Added registers and then sets both flags, Changed only
            // sets both flags, Removed unregisters, and an unmarked row is skipped. Example: Added
            // row A with acquisition true and import false gives RegisterPressControl,
            // EnableDataAcquisition and DisableAutoImport.
            if (_registeredControllerData != null)
            {
                IDatabaseAdministration databaseAdministration = DatabaseConfigurationService.RequestAdministrationAccessToDatabase();
                PressControlConfigurationService.Initialize(databaseAdministration);
                foreach (DataRow row in _registeredControllerData.Rows)
                {
                    string pressControlName = (string)row[ColumnControllerName];
                    // The simulation argument is recomputed at save time from the name and the
                    // current environment.
                    bool isPressSimulation = IsmmSimulation(pressControlName);
                    bool isDataAcquisitionEnabled = (bool)row[ColumnAcquisitionStatus];
                    bool isAutoImportEnabled = (bool)row[ColumnConnectFlags];
                    // A new PressControl is built from the name for every row; the service calls
                    // identify the controller by it.
                    PressControl pressControl = new PressControl(pressControlName);
                    if ((bool)row[ColumnAdded])
                    {
                        PressControlConfigurationService.RegisterPressControl(pressControl, isPressSimulation, false);
                        if (isDataAcquisitionEnabled == true)
                            PressControlConfigurationService.EnableDataAcquisitionForPressControl(pressControl);
                        else
                            PressControlConfigurationService.DisableDataAcquisitionForPressControl(pressControl);
                        if (isAutoImportEnabled == true)
                            PressControlConfigurationService.EnableAutoImportForPressControl(pressControl);
                        else
                            PressControlConfigurationService.DisableAutoImportForPressControl(pressControl);
                    }
                    else
                    {
                        if ((bool)row[ColumnChanged])
                        {
                            if (isDataAcquisitionEnabled == true)
                                PressControlConfigurationService.EnableDataAcquisitionForPressControl(pressControl);
                            else
                                PressControlConfigurationService.DisableDataAcquisitionForPressControl(pressControl);
                            if (isAutoImportEnabled == true)
                                PressControlConfigurationService.EnableAutoImportForPressControl(pressControl);
                            else
                                PressControlConfigurationService.DisableAutoImportForPressControl(pressControl);
                        }
                        else
                        {
                            if ((bool)row[ColumnRemoved])
                            {
                                PressControlConfigurationService.UnregisterPressControl(pressControl);
                            }
                        }
                    }
                }
                // Paired with the Initialize call above; the marks in the table are not cleared
                // here.
                PressControlConfigurationService.Terminate();
            }
        }

        /// <summary>
        /// Selects a given row and/or column within the given DataGridView object, 
        /// and sets the associated editControlName.
        /// </summary>
        /// <param name="sender">
        /// Referenced the control to set the current selection for. 
        /// </param>
        private void SetSelection(object sender)
        {
            // Only the first selected row is used; the designer allows single row selection.
            // Writing the editor text raises OnValueChangedControllerName.
            UltraGrid grid = sender as UltraGrid;
            if (grid != null)
            {
                string selectedControllerName = string.Empty;
                if (grid.Selected.Rows.Count > 0 && grid.Selected.Rows[0].Cells != null && grid.Selected.Rows[0].Cells[ColumnControllerName] != null)
                {
                    selectedControllerName = (string)grid.Selected.Rows[0].Cells[ColumnControllerName].Value;
                }
                _editControllerName.Text = selectedControllerName;
            }
        }

        /// <summary>
        /// Establishes the display mode wich is "Administration" or "ReadOnly".
        /// </summary>
        private void SetupDisplayMode()
        {
            //setup the grid such a way that only rows are selected and required cells contains entry fields.	
            _gridController.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            // Only rows are selectable, and the name, connection and changed columns are never
            // editable in either mode.
            _gridController.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            _gridController.DisplayLayout.Override.SelectTypeGroupByRow = SelectType.None;
            _gridController.DisplayLayout.Bands[0].Columns[ColumnChanged].CellActivation = Activation.Disabled;
            _gridController.DisplayLayout.Bands[0].Columns[ColumnControllerName].CellActivation = Activation.Disabled;
            _gridController.DisplayLayout.Bands[0].Columns[ColumnConnection].CellActivation = Activation.Disabled;

            if (DisplayModeReadOnly)
            {
                // Captured before the layout is resized and written back afterwards, so the
                // acquisition column keeps its width.
                int currentWidth = _gridController.DisplayLayout.Bands[0].Columns[ColumnAcquisitionStatus].Width;
                Text = Resources.ControllerAdminTitleClient;
                _gridController.DisplayLayout.Override.SelectTypeRow = SelectType.None;
                _gridController.DisplayLayout.Bands[0].Columns[ColumnAcquisitionStatus].CellActivation = Activation.Disabled;
                _gridController.DisplayLayout.Bands[0].Columns[ColumnAcquisitionStatus].Header.CheckBoxSynchronization = HeaderCheckBoxSynchronization.None;
                _gridController.DisplayLayout.Bands[0].Columns[ColumnAcquisitionStatus].Header.CheckBoxVisibility = HeaderCheckBoxVisibility.Never;
                _gridController.DisplayLayout.Bands[0].Columns[ColumnConnectFlags].CellActivation = Activation.Disabled;
                _gridController.DisplayLayout.Bands[0].Columns[ColumnConnectFlags].Header.CheckBoxSynchronization = HeaderCheckBoxSynchronization.None;
                _gridController.DisplayLayout.Bands[0].Columns[ColumnConnectFlags].Header.CheckBoxVisibility = HeaderCheckBoxVisibility.Never;

                // The height of the hidden group is handed to the grid group and removed from the
                // form. Example: a 120-pixel group lowers MinimumSize.Height and Height by 120 and
                // grows the grid group by 120.
                int spaceDifference = _groupAddRemoveController.Height;
                _groupAddRemoveController.Hide();
                _buttonOK.Hide();
                _buttonApply.Hide();
                // The Close button takes the position of the hidden Apply button.
                _buttonCancelClose.Location = new System.Drawing.Point(_buttonApply.Location.X, _buttonApply.Location.Y);

                // MinimumSize is lowered before Height, because a smaller height would otherwise
                // be clamped to the old minimum.
                this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, this.MinimumSize.Height - spaceDifference);

                _groupRegisteredController.Height += spaceDifference;
                Height -= spaceDifference;

                _gridController.DisplayLayout.Bands[0].Columns[ColumnAcquisitionStatus].Width = currentWidth;
            }
            else
            {
                // Overrides the grid-wide RowSelect click action from the designer, so clicks on
                // the two checkbox columns enter editing.
                _gridController.DisplayLayout.Bands[0].Columns[ColumnAcquisitionStatus].CellClickAction = CellClickAction.Edit;
                _gridController.DisplayLayout.Bands[0].Columns[ColumnConnectFlags].CellClickAction = CellClickAction.Edit;
            }
        }

        /// <summary>
        /// Shows a notice, saves the staged rows and sends the FxDataAcquisition_Restart command;
        /// Refresh is enabled only when that send succeeds. It then rereads the table before
        /// resetting the import status, the reverse of the order used by Apply.
        /// </summary>
        private void _buttonStopDataAcquisition_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Restart data acquisition for one press control");
            SaveControllerConfiguration();
            if (GlobalConfigurationService != null)
            {
                IWindowsServiceManager winServiceManager = GlobalConfigurationService.WindowsServiceManager;
                if (winServiceManager != null)
                {
                    try
                    {
                        winServiceManager.SendCommandToService(WinServiceCommandCode.FxDataAcquisition_Restart);
                        _buttonRefresh.Enabled = true;
                    }
                    catch (Exception exception)
                    {
                        string message = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.E_CannotControlWinService, exception.Message);
                        ModalMessageBox.ShowErrorMessage(this, message, Resources.ControllerAdminTitle);
                    }
                }
                else
                {
                    ModalMessageBox.ShowErrorMessage(this, Resources.E_CannotAccessWinService, Resources.ControllerAdminTitle);
                }
            }
            ReadControllerConfiguration();
            ResetAndSave_ImportActivatedStatus();
        }

        /// <summary>
        /// Shows a notice and only sends the FxDataAcquisition_Start command; staged rows are
        /// neither saved nor reread.
        /// </summary>
        private void _buttonStartDataAcquisition_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Start data acquisition");
            if (GlobalConfigurationService != null)
            {
                IWindowsServiceManager winServiceManager = GlobalConfigurationService.WindowsServiceManager;
                if (winServiceManager != null)
                {
                    try
                    {
                        winServiceManager.SendCommandToService(WinServiceCommandCode.FxDataAcquisition_Start);
                    }
                    catch (Exception exception)
                    {
                        string message = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.E_CannotControlWinService, exception.Message);
                        ModalMessageBox.ShowErrorMessage(this, message, Resources.ControllerAdminTitle);
                    }
                }
                else
                {
                    ModalMessageBox.ShowErrorMessage(this, Resources.E_CannotAccessWinService, Resources.ControllerAdminTitle);
                }
            }
        }

        /// <summary>
        /// Stops itself while the blocking read and the 250 ms pause run, so the next tick is timed
        /// from the end of this read.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            ReadControllerConfiguration();
            System.Threading.Thread.Sleep(250);
            timer1.Start();
        }

        /// <summary>
        /// Fires once and ends the reread phase: it stops both timers, enables Refresh regardless
        /// of pending marks, and lets the row handlers call EnableButtons again.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            timer2.Stop();
            _buttonRefresh.Enabled = true;
            bAutoRefreshIsActive = false;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components owns both timers, which were created with it, so disposing it also stops
            // and releases them.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerAdministration));
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ControllerName");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AcquisitionStatus", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.None, false);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Connection");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn Flag = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Flag");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Status", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Added", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Removed", 2);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Changed", 3);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReadFromDatabase", 4);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ConnectFlags", 5);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            this._groupRegisteredController = new Infragistics.Win.Misc.UltraGroupBox();
            this._buttonRefresh = new Infragistics.Win.Misc.UltraButton();
            this._gridController = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._groupAddRemoveController = new Infragistics.Win.Misc.UltraGroupBox();
            this._editControllerName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._labelControllerName = new Infragistics.Win.Misc.UltraLabel();
            this._buttonRemoveController = new Infragistics.Win.Misc.UltraButton();
            this._buttonAddController = new Infragistics.Win.Misc.UltraButton();
            this._buttonCheckConnection = new Infragistics.Win.Misc.UltraButton();
            this._buttonCancelClose = new Infragistics.Win.Misc.UltraButton();
            this._buttonOK = new Infragistics.Win.Misc.UltraButton();
            this._buttonApply = new Infragistics.Win.Misc.UltraButton();
            this._buttonStopDataAcquisition = new Infragistics.Win.Misc.UltraButton();
            this._buttonStartDataAcquisition = new Infragistics.Win.Misc.UltraButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._groupRegisteredController)).BeginInit();
            this._groupRegisteredController.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupAddRemoveController)).BeginInit();
            this._groupAddRemoveController.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._editControllerName)).BeginInit();
            this.SuspendLayout();
            // 
            // _groupRegisteredController
            // 
            resources.ApplyResources(this._groupRegisteredController, "_groupRegisteredController");
            this._groupRegisteredController.Controls.Add(this._buttonRefresh);
            this._groupRegisteredController.Controls.Add(this._gridController);
            this._groupRegisteredController.Name = "_groupRegisteredController";
            // 
            // _buttonRefresh
            // 
            resources.ApplyResources(this._buttonRefresh, "_buttonRefresh");
            this._buttonRefresh.Name = "_buttonRefresh";
            this._buttonRefresh.Click += new System.EventHandler(this.OnClickRefresh);
            // 
            // _gridController
            // 
            resources.ApplyResources(this._gridController, "_gridController");
            ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            resources.ApplyResources(appearance1, "appearance1");
            ultraGridColumn1.Header.Appearance = appearance1;
            ultraGridColumn1.Header.Caption = Resources.StrQualityIsNotAvailable;
            ultraGridColumn1.Header.VisiblePosition = 1;
            ultraGridColumn1.Width = 170;
            resources.ApplyResources(ultraGridColumn1.Header, "ultraGridColumn1.Header");
            ultraGridColumn1.ForceApplyResources = "Header";
            ultraGridColumn2.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            resources.ApplyResources(appearance2, "appearance2");
            ultraGridColumn2.Header.Appearance = appearance2;
            ultraGridColumn2.Header.Caption = Resources.StrQualityIsNotAvailable;
            ultraGridColumn2.Header.VisiblePosition = 2;
            ultraGridColumn2.Width = 180;
            resources.ApplyResources(ultraGridColumn2.Header, "ultraGridColumn2.Header");
            ultraGridColumn2.ForceApplyResources = "Header";
            ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            resources.ApplyResources(appearance3, "appearance3");
            ultraGridColumn3.Header.Appearance = appearance3;
            ultraGridColumn3.Header.Caption = Resources.StrQualityIsNotAvailable;
            ultraGridColumn3.Header.VisiblePosition = 3;
            ultraGridColumn3.Width = 196;
            resources.ApplyResources(ultraGridColumn3.Header, "ultraGridColumn3.Header");
            ultraGridColumn3.ForceApplyResources = "Header";
            Flag.Header.Caption = Resources.StrQualityIsNotAvailable;
            Flag.Header.VisiblePosition = 4;
            Flag.Hidden = true;
            resources.ApplyResources(Flag.Header, "ultraGridColumn4.Header");
            Flag.ForceApplyResources = "Header";
            ultraGridColumn4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn4.Header.Caption = Resources.StrQualityIsNotAvailable;
            ultraGridColumn4.Header.VisiblePosition = 0;
            ultraGridColumn4.MaxWidth = 16;
            ultraGridColumn4.MinWidth = 16;
            ultraGridColumn4.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
            ultraGridColumn4.Width = 16;
            resources.ApplyResources(ultraGridColumn4.Header, "ultraGridColumn5.Header");
            ultraGridColumn4.ForceApplyResources = "Header";
            ultraGridColumn5.DataType = typeof(bool);
            ultraGridColumn5.DefaultCellValue = false;
            ultraGridColumn5.Header.Caption = Resources.StrQualityIsNotAvailable;
            ultraGridColumn5.Header.VisiblePosition = 5;
            ultraGridColumn5.Hidden = true;
            resources.ApplyResources(ultraGridColumn5.Header, "ultraGridColumn6.Header");
            ultraGridColumn5.ForceApplyResources = "Header";
            ultraGridColumn6.DataType = typeof(bool);
            ultraGridColumn6.DefaultCellValue = false;
            ultraGridColumn6.Header.Caption = Resources.StrQualityIsNotAvailable;
            ultraGridColumn6.Header.VisiblePosition = 6;
            ultraGridColumn6.Hidden = true;
            resources.ApplyResources(ultraGridColumn6.Header, "ultraGridColumn7.Header");
            ultraGridColumn6.ForceApplyResources = "Header";
            ultraGridColumn7.DataType = typeof(bool);
            ultraGridColumn7.DefaultCellValue = false;
            ultraGridColumn7.Header.Caption = Resources.StrQualityIsNotAvailable;
            ultraGridColumn7.Header.VisiblePosition = 7;
            ultraGridColumn7.Hidden = true;
            resources.ApplyResources(ultraGridColumn7.Header, "ultraGridColumn8.Header");
            ultraGridColumn7.ForceApplyResources = "Header";
            ultraGridColumn8.DataType = typeof(bool);
            ultraGridColumn8.Header.Caption = Resources.StrQualityIsNotAvailable;
            ultraGridColumn8.Header.VisiblePosition = 8;
            ultraGridColumn8.Hidden = true;
            resources.ApplyResources(ultraGridColumn8.Header, "ultraGridColumn9.Header");
            ultraGridColumn8.ForceApplyResources = "Header";
            ultraGridColumn9.Header.Caption = Resources.StrQualityIsNotAvailable;
            ultraGridColumn9.Header.VisiblePosition = 9;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            Flag,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9});
            this._gridController.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this._gridController.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance4.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance4.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderColor = System.Drawing.SystemColors.Window;
            this._gridController.DisplayLayout.GroupByBox.Appearance = appearance4;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this._gridController.DisplayLayout.GroupByBox.BandLabelAppearance = appearance5;
            this._gridController.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._gridController.DisplayLayout.GroupByBox.Hidden = true;
            appearance6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance6.BackColor2 = System.Drawing.SystemColors.Control;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            this._gridController.DisplayLayout.GroupByBox.PromptAppearance = appearance6;
            this._gridController.DisplayLayout.MaxColScrollRegions = 1;
            this._gridController.DisplayLayout.MaxRowScrollRegions = 1;
            this._gridController.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this._gridController.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this._gridController.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._gridController.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._gridController.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this._gridController.DisplayLayout.Override.CellPadding = 0;
            resources.ApplyResources(appearance7, "appearance7");
            this._gridController.DisplayLayout.Override.HeaderAppearance = appearance7;
            this._gridController.DisplayLayout.Override.HeaderCheckBoxVisibility = Infragistics.Win.UltraWinGrid.HeaderCheckBoxVisibility.WhenUsingCheckEditor;
            this._gridController.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this._gridController.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this._gridController.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this._gridController.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._gridController.Name = "_gridController";
            this._gridController.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.AfterCellUpdate);
            this._gridController.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.OnInitializeRow);
            this._gridController.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.OnCellChange);
            this._gridController.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.AfterSelectChange);
            this._gridController.BeforePerformAction += new Infragistics.Win.UltraWinGrid.BeforeUltraGridPerformActionEventHandler(this.BeforePerformActionOnGrid);
            // 
            // _groupAddRemoveController
            // 
            resources.ApplyResources(this._groupAddRemoveController, "_groupAddRemoveController");
            this._groupAddRemoveController.Controls.Add(this._editControllerName);
            this._groupAddRemoveController.Controls.Add(this._labelControllerName);
            this._groupAddRemoveController.Controls.Add(this._buttonRemoveController);
            this._groupAddRemoveController.Controls.Add(this._buttonAddController);
            this._groupAddRemoveController.Controls.Add(this._buttonCheckConnection);
            this._groupAddRemoveController.Name = "_groupAddRemoveController";
            // 
            // _editControllerName
            // 
            resources.ApplyResources(this._editControllerName, "_editControllerName");
            this._editControllerName.Name = "_editControllerName";
            this._editControllerName.ValueChanged += new System.EventHandler(this.OnValueChangedControllerName);
            // 
            // _labelControllerName
            // 
            resources.ApplyResources(this._labelControllerName, "_labelControllerName");
            this._labelControllerName.Name = "_labelControllerName";
            // 
            // _buttonRemoveController
            // 
            resources.ApplyResources(this._buttonRemoveController, "_buttonRemoveController");
            this._buttonRemoveController.Name = "_buttonRemoveController";
            this._buttonRemoveController.Click += new System.EventHandler(this.OnClickRemove);
            // 
            // _buttonAddController
            // 
            resources.ApplyResources(this._buttonAddController, "_buttonAddController");
            this._buttonAddController.Name = "_buttonAddController";
            this._buttonAddController.Click += new System.EventHandler(this.OnClickAdd);
            // 
            // _buttonCheckConnection
            // 
            resources.ApplyResources(this._buttonCheckConnection, "_buttonCheckConnection");
            this._buttonCheckConnection.Name = "_buttonCheckConnection";
            this._buttonCheckConnection.Click += new System.EventHandler(this.OnClickCheckConnection);
            // 
            // _buttonCancelClose
            // 
            resources.ApplyResources(this._buttonCancelClose, "_buttonCancelClose");
            this._buttonCancelClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancelClose.Name = "_buttonCancelClose";
            this._buttonCancelClose.Click += new System.EventHandler(this.OnClickCancelClose);
            // 
            // _buttonOK
            // 
            resources.ApplyResources(this._buttonOK, "_buttonOK");
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Click += new System.EventHandler(this.OnClickOk);
            // 
            // _buttonApply
            // 
            resources.ApplyResources(this._buttonApply, "_buttonApply");
            this._buttonApply.Name = "_buttonApply";
            this._buttonApply.Click += new System.EventHandler(this.OnClickApply);
            // 
            // _buttonStopDataAcquisition
            // 
            resources.ApplyResources(this._buttonStopDataAcquisition, "_buttonStopDataAcquisition");
            this._buttonStopDataAcquisition.Name = "_buttonStopDataAcquisition";
            this._buttonStopDataAcquisition.Click += new System.EventHandler(this._buttonStopDataAcquisition_Click);
            // 
            // _buttonStartDataAcquisition
            // 
            resources.ApplyResources(this._buttonStartDataAcquisition, "_buttonStartDataAcquisition");
            this._buttonStartDataAcquisition.Name = "_buttonStartDataAcquisition";
            this._buttonStartDataAcquisition.Click += new System.EventHandler(this._buttonStartDataAcquisition_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // ControllerAdministration
            // 
            this.AcceptButton = this._buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._buttonCancelClose;
            this.Controls.Add(this._buttonStartDataAcquisition);
            this.Controls.Add(this._buttonStopDataAcquisition);
            this.Controls.Add(this._buttonApply);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._buttonCancelClose);
            this.Controls.Add(this._groupAddRemoveController);
            this.Controls.Add(this._groupRegisteredController);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ControllerAdministration";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClickCancelClose);
            this.Shown += new System.EventHandler(this.OnShownDialog);
            ((System.ComponentModel.ISupportInitialize)(this._groupRegisteredController)).EndInit();
            this._groupRegisteredController.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._gridController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupAddRemoveController)).EndInit();
            this._groupAddRemoveController.ResumeLayout(false);
            this._groupAddRemoveController.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._editControllerName)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
