using System.ServiceProcess;

namespace EvmeVan.Db.WinService
{
    /// <summary>
    /// Main service.
    /// </summary>
    sealed partial class ServiceMain
    {
        /// <summary>
        /// Defines the service timer.
        /// </summary>
        private System.Timers.Timer _serviceTimerDatabaseCheck;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._serviceTimerDatabaseCheck = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this._serviceTimerDatabaseCheck)).BeginInit();
            this._serviceTimerDatabaseCheck.Interval = 1000;
            this._serviceTimerDatabaseCheck.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTickDatabaseCheck);
            // 
            // ServiceMain
            // 
            this.CanHandlePowerEvent = true;
            this.CanHandleSessionChangeEvent = true;
            this.CanShutdown = true;
            this.ServiceName = "PRCFX Service";
            ((System.ComponentModel.ISupportInitialize)(this._serviceTimerDatabaseCheck)).EndInit();
        }

        #endregion
    }
}
