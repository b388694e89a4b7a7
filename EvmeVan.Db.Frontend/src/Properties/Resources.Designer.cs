// Strongly typed access to Resources.resx; the images are blank placeholders built in code.
namespace EvmeVan.Db.Frontend.Properties
{
    using System.Drawing;
    using System.Globalization;

    /// <summary>
    /// The texts, images and the icon of the frontend's dialogs and task bar.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("EvmeVan.Db.Frontend.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Looks up a localized string similar to Close.
        /// </summary>
        internal static string ButtonClose => ResourceManager.GetString("ButtonClose", Culture);

        /// <summary>
        /// Looks up a localized string similar to Archive database.
        /// </summary>
        internal static string DatabaseArchiveArchiveDatabase => ResourceManager.GetString("DatabaseArchiveArchiveDatabase", Culture);

        /// <summary>
        /// Looks up a localized string similar to Name of the archive database:.
        /// </summary>
        internal static string DatabaseArchiveArchiveDatabaseNamePrompt => ResourceManager.GetString("DatabaseArchiveArchiveDatabaseNamePrompt", Culture);

        /// <summary>
        /// Looks up a localized string similar to Archive.
        /// </summary>
        internal static string DatabaseArchiveButtonArchive => ResourceManager.GetString("DatabaseArchiveButtonArchive", Culture);

        /// <summary>
        /// Looks up a localized string similar to Host:.
        /// </summary>
        internal static string DatabaseArchiveHost => ResourceManager.GetString("DatabaseArchiveHost", Culture);

        /// <summary>
        /// Looks up a localized string similar to Password:.
        /// </summary>
        internal static string DatabaseArchivePassword => ResourceManager.GetString("DatabaseArchivePassword", Culture);

        /// <summary>
        /// Looks up a localized string similar to Port:.
        /// </summary>
        internal static string DatabaseArchivePort => ResourceManager.GetString("DatabaseArchivePort", Culture);

        /// <summary>
        /// Looks up a localized string similar to Productive database.
        /// </summary>
        internal static string DatabaseArchiveProductiveDatabase => ResourceManager.GetString("DatabaseArchiveProductiveDatabase", Culture);

        /// <summary>
        /// Looks up a localized string similar to Database archiving.
        /// </summary>
        internal static string DatabaseArchiveTitel => ResourceManager.GetString("DatabaseArchiveTitel", Culture);

        /// <summary>
        /// Looks up a localized string similar to The name of the archive database is invalid..
        /// </summary>
        internal static string E_DatabaseArchiveArchiveDatabaseNameInvalid => ResourceManager.GetString("E_DatabaseArchiveArchiveDatabaseNameInvalid", Culture);

        /// <summary>
        /// Looks up a localized string similar to The archive database server is not reachable..
        /// </summary>
        internal static string E_DatabaseArchiveArchiveDatabaseServerInvalid => ResourceManager.GetString("E_DatabaseArchiveArchiveDatabaseServerInvalid", Culture);

        /// <summary>
        /// Looks up a localized string similar to The data acquisition of all controllers must be stopped before archiving..
        /// </summary>
        internal static string E_DatabaseArchiveDataAcquistion => ResourceManager.GetString("E_DatabaseArchiveDataAcquistion", Culture);

        /// <summary>
        /// Looks up a localized string similar to Archiving failed: {0}.
        /// </summary>
        internal static string E_DatabaseArchiveExecution => ResourceManager.GetString("E_DatabaseArchiveExecution", Culture);

        /// <summary>
        /// Looks up a localized string similar to The productive database is not reachable..
        /// </summary>
        internal static string E_DatabaseArchiveProductiveDatabaseInvalid => ResourceManager.GetString("E_DatabaseArchiveProductiveDatabaseInvalid", Culture);

        /// <summary>
        /// Looks up a localized string similar to Archive the productive database now?.
        /// </summary>
        internal static string M_DatabaseArchiveExecuteArchive => ResourceManager.GetString("M_DatabaseArchiveExecuteArchive", Culture);

        /// <summary>
        /// Looks up a localized string similar to The database was archived successfully..
        /// </summary>
        internal static string M_DatabaseArchiveSuccess => ResourceManager.GetString("M_DatabaseArchiveSuccess", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller name.
        /// </summary>
        internal static string StrControllerName => ResourceManager.GetString("StrControllerName", Culture);

        /// <summary>
        /// Looks up a localized string similar to Letters, digits and underscores only..
        /// </summary>
        internal static string ToolTipArchiveDatabaseName => ResourceManager.GetString("ToolTipArchiveDatabaseName", Culture);

        /// <summary>
        /// The image AxisIndependentResult16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap AxisIndependentResult16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image Dataset16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap Dataset16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image Export161 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap Export161 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image Export32 (blank placeholder, 32 x 32).
        /// </summary>
        internal static Bitmap Export32 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(32);

        /// <summary>
        /// The image Help16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap Help16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The application icon (blank placeholder, 16 x 16).
        /// </summary>
        internal static Icon Logo161 => global::EvmeVan.Db.Frontend.Properties.BlankImage.CreateIcon(16);

        /// <summary>
        /// The image NavigateBack16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap NavigateBack16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image NavigateFwd16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap NavigateFwd16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image NewProcessResultQuery16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap NewProcessResultQuery16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image NewProcessResultQuery32 (blank placeholder, 32 x 32).
        /// </summary>
        internal static Bitmap NewProcessResultQuery32 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(32);

        /// <summary>
        /// The image NewSystemEventQuery16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap NewSystemEventQuery16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image NewSystemEventQuery32 (blank placeholder, 32 x 32).
        /// </summary>
        internal static Bitmap NewSystemEventQuery32 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(32);

        /// <summary>
        /// The image ObserverPressOperationRelated16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ObserverPressOperationRelated16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image OpenQueryTemplate161 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap OpenQueryTemplate161 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image OpenQueryTemplate32 (blank placeholder, 32 x 32).
        /// </summary>
        internal static Bitmap OpenQueryTemplate32 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(32);

        /// <summary>
        /// The image ParameterNoAxis16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ParameterNoAxis16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image PressResultNotOk16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap PressResultNotOk16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image PressResultOk16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap PressResultOk16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image RowAdded (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap RowAdded => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image RowChanged (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap RowChanged => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image RowRemoved (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap RowRemoved => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image SaveQueryTemplate16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap SaveQueryTemplate16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image SaveQueryTemplate162 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap SaveQueryTemplate162 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image SaveQueryTemplateAs161 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap SaveQueryTemplateAs161 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image TotalResultNotAvailable16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap TotalResultNotAvailable16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image WizardPropertyChanged16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap WizardPropertyChanged16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image WizardPropertyDefault16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap WizardPropertyDefault16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image ZentanorConnected16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ZentanorConnected16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image ZentanorDisconnected16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ZentanorDisconnected16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image ZentanorSortAscend16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ZentanorSortAscend16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image ZentanorSortDescend16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ZentanorSortDescend16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image ZentanorSymbol16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ZentanorSymbol16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);
    }
}
