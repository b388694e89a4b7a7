using System.Configuration.Install;
using System.ServiceProcess;

namespace EvmeVan.Db.WinService
{
    /// <summary>
    /// Project installer.
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public partial class ProjectInstaller : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ProjectInstaller()
        {
            // This call is required by the Designer.
            InitializeComponent();
        }
    }
}
