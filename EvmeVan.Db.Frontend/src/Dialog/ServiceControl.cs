/*
 * Shows the name, type and state of the Windows service and enables Start or Stop to match what
 * the service allows. All work goes through the WindowsServiceManager taken from the global
 * configuration service. Each handler first clears the status box, does its work, and then
 * refreshes the labels and the button states. Errors are caught in each handler, shown in the
 * status box and logged rather than passed on. The refresh runs once during construction, so the
 * dialog opens with current data.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using log4net;

using EvmeVan.Db.Services.Configuration;

namespace EvmeVan.Db.Frontend.UI.Dialog
{
    /// <summary>
    /// Dialog is used to display and control the
    /// Windows Service
    /// </summary>
    public partial class ServiceControl : Form
    {
        /// <summary>
        /// Member property to store the window service manager.
        /// </summary>
        private WindowsServiceManager ZentanorDbServiceManager
        {
            // Null when the configured manager is not a WindowsServiceManager; every handler then
            // skips its service calls.
            get;
            set;
        }

        /// <summary>
        /// Member property to store the global configuration service.
        /// </summary>
        private IGlobalConfigurationService GlobalConfigurationService
        {
            get;
            set;
        }

        /// <summary>
        /// Handle the exception.
        /// </summary>
        /// <param name="ex"></param>
        private void HandleException(Exception ex)
        {
            // Builds the text from the message plus the first inner exception's message on a new
            // line; deeper inner exceptions are not shown. Example: an outer "Start failed"
            // wrapping "Access denied" appears as two lines.
            string ExceptionText = ex.Message;
            if (ex.InnerException != null)
            {
                ExceptionText = ExceptionText + "\n" + ex.InnerException.Message;
            }

            this._textBoxStatus.Text = ExceptionText;

            // Every caught error is logged at Fatal level with the full exception, while the
            // status box shows only the messages.
            Logger.Fatal(ex);
        }

        /// <summary>
        /// Member property to store the logger.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        private ILog Logger
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor initializes the dialog and displays the current windows service info
        /// </summary>
        public ServiceControl(Services.Configuration.IGlobalConfigurationService globalConfigurationService)
        {
            InitializeComponent();
            // Must be set before the first refresh below, since that refresh's error handler
            // writes to the logger.
            Logger = log4net.LogManager.GetLogger(typeof(ServiceControl));
            GlobalConfigurationService = globalConfigurationService;
            // The as cast leaves the manager null if the service returns another type; the dialog
            // then keeps the designer placeholders and disables both buttons.
            ZentanorDbServiceManager = GlobalConfigurationService.WindowsServiceManager as WindowsServiceManager;
            // Called with a null sender, which the handler does not use.
            OnClickButtonRefreshServiceInfo(null, EventArgs.Empty);
            this.Text = "Windows service";
        }

        #region Event handler

        /// <summary>
        /// The functions responsible for starting the windows service.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void _buttonStartService_Click(object sender, EventArgs e)
        {
            // Saved so the finally block restores the cursor after the wait cursor, also when the
            // start fails.
            Cursor OldCursor = this.Cursor;
            try
            {
                //Clear messages
                this._textBoxStatus.Text = null;

                if (this.ZentanorDbServiceManager != null)
                {
                    this.Cursor = Cursors.WaitCursor;

                    // If this throws, the refresh below is skipped, so the labels and buttons keep
                    // their previous state and the error shows in the status box.
                    ZentanorDbServiceManager.StartService();

                    //Refresh static and dynamic configuration
                    OnClickButtonRefreshServiceInfo(sender, e);
                }
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
            finally
            {
                this.Cursor = OldCursor;
            }
        }

        /// <summary>
        /// The function is executed when the button is clicked to stop the
        /// windows service.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void _buttonStopService_Click(object sender, EventArgs e)
        {
            Cursor OldCursor = this.Cursor;
            try
            {
                //Clear messages
                this._textBoxStatus.Text = null;

                if (this.ZentanorDbServiceManager != null)
                {
                    this.Cursor = Cursors.WaitCursor;

                    // A failed stop likewise skips the refresh, leaving the old state on screen
                    // with the error in the status box.
                    ZentanorDbServiceManager.StopService();

                    //Refresh static and dynamic configuration
                    OnClickButtonRefreshServiceInfo(sender, e);
                }
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
            finally
            {
                this.Cursor = OldCursor;
            }
        }

        /// <summary>
        /// The click event of the refresh button updates the button states
        /// and the current windows service configuration.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void OnClickButtonRefreshServiceInfo(Object sender, EventArgs e)
        {
            // The button states are updated even when the manager is null, which disables both
            // buttons.
            try
            {
                //Clear status messages
                this._textBoxStatus.Text = null;

                //Refresh displayed windows service configuration.
                if (this.ZentanorDbServiceManager != null)
                {
                    // The displayed name is fixed text, not read from the manager.
                    this._labelServiceName.Text = "PRCFX Service";
                    this._labelServiceType.Text = ZentanorDbServiceManager.DetermineServiceTypeName();
                    this._labelServiceState.Text = ZentanorDbServiceManager.DetermineCurrentServiceState();
                }

                //Update button states
                UpdateButtonStates();
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }
        #endregion Event handler

        #region Helper functions

        /// <summary>
        /// The helper function determines the current windows service state
        /// and updates the button state accordingly.
        /// </summary>
        private void UpdateButtonStates()
        {
            Cursor OldCursor = this.Cursor;
            try
            {
                //Update the button states based on the windows service configuration
                //Start or stop is defined by the windows service state
                if (this.ZentanorDbServiceManager != null &&
                    ZentanorDbServiceManager.CanStopService())
                {
                    // Stop takes precedence: when the service can be stopped, only Stop is
                    // enabled, whatever CanStartService would return.
                    this._buttonStartWinService.Enabled = false;
                    this._buttonStopWinService.Enabled = true;
                }
                else if (this.ZentanorDbServiceManager != null &&
                         ZentanorDbServiceManager.CanStartService())
                {
                    // Reached only when stopping is not possible and starting is.
                    this._buttonStartWinService.Enabled = true;
                    this._buttonStopWinService.Enabled = false;
                }
                else
                {
                    // Covers a null manager and a service that can neither start nor stop.
                    this._buttonStartWinService.Enabled = false;
                    this._buttonStopWinService.Enabled = false;
                }

            }
            catch (Exception exception)
            {
                // A failing query leaves the buttons as they were.
                HandleException(exception);
            }
            finally
            {
                this.Cursor = OldCursor;
            }
        }
        #endregion Helper functions


        #region Overriden Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs on both paths; only the designer components depend on disposing
            // being true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Overriden Methods
    }
}
