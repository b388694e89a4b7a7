namespace EvmeVan.Db.WinService
{
    partial class ProjectInstaller
    {
        private System.ServiceProcess.ServiceProcessInstaller prcdbServiceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller prcdbServiceInstaller;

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
            this.prcdbServiceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.prcdbServiceInstaller = new System.ServiceProcess.ServiceInstaller();
            this.prcdbServiceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.NetworkService;
            this.prcdbServiceProcessInstaller.Password = null;
            this.prcdbServiceProcessInstaller.Username = null;
            this.prcdbServiceInstaller.ServiceName = "PRCFX Service";
            this.prcdbServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.prcdbServiceProcessInstaller,
            this.prcdbServiceInstaller});
        }

        #endregion
    }
}
