using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using log4net;
using EvmeVan.Db.Frontend.UI;

namespace EvmeVan.Db.Frontend.Utility
{
    /// <summary>
    /// Helper for Dialog actions.
    /// </summary>
    internal class DialogHelper
    {
        #region Ctor


        /// <summary>
        /// Initializes the <see cref="DialogHelper"/> class.
        /// </summary>
        static DialogHelper()
        {
            Logger = LogManager.GetLogger(typeof(DialogHelper));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        private static ILog Logger { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Creates and initializes a new instance of a open file dialog for export data files (process or system event data).
        /// </summary>
        /// <param name="targetApplication">The target application.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="initialPath">The initial path.</param>
        /// <returns></returns>
        public static SaveFileDialog CreateOpenFileDialogExportFile(string targetApplication, string extension, string initialPath)
        {
            // create file filter
            string filter = Resources.StrFileFilterAll;

            if (!string.IsNullOrEmpty(targetApplication) || !string.IsNullOrEmpty(extension))
            {
                filter = string.Format(CultureInfo.InvariantCulture, Resources.StrFileFilterExport, targetApplication, extension);
                filter = filter + "|" + Resources.StrFileFilterAll;
            }

            SaveFileDialog saveFileDialog = null;
            try
            {
                saveFileDialog = new SaveFileDialog
                {
                    Title = Resources.TitleSaveExport,
                    RestoreDirectory = true,
                    CheckPathExists = true,
                    DereferenceLinks = true,
                    Filter = filter,
                    CheckFileExists = false,
                    OverwritePrompt = true,
                    InitialDirectory = initialPath
                };
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                if (saveFileDialog != null)
                {
                    saveFileDialog.Dispose();
                    saveFileDialog = null;
                }
            }
            return saveFileDialog;
        }

        /// <summary>
        /// Creates and initializes a new instance of a open file dialog for search templates.
        /// </summary>
        /// <param name="initialPath">The initial path.</param>
        /// <returns></returns>
        public static OpenFileDialog CreateOpenFileDialogSearchTemplate(string initialPath)
        {
            // create file filter
            var filter = new StringBuilder();
                filter.Append(Resources.StrFileFilterSearchTemplate)
                      .Append("|")
                      .Append(Resources.StrFileFilterAll);

            OpenFileDialog openFileDialog = null;
            try
            {
                openFileDialog = new OpenFileDialog
                {
                    Title = Resources.StrOpenSearchTemplate,
                    RestoreDirectory = true,
                    Multiselect = false,
                    DereferenceLinks = true,
                    Filter = filter.ToString(),
                    CheckFileExists = true,
                    InitialDirectory = initialPath
                };
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                if (openFileDialog != null)
                {
                    openFileDialog.Dispose();
                    openFileDialog = null;
                }
            }
            return openFileDialog;
        }

        /// <summary>
        /// Creates and initializes a new instance of a open file dialog for save search templates.
        /// </summary>
        /// <param name="initialPath">The initial path.</param>
        /// <returns></returns>
        public static SaveFileDialog CreateSaveFileDialog(string initialPath)
        {
            // create file filter
            string filter = Resources.StrFileFilterSearchTemplate + "|" + Resources.StrFileFilterAll;

            SaveFileDialog saveFileDialog = null;
            try
            {
                saveFileDialog = new SaveFileDialog
                {
                    Title = Resources.TitleSaveQueryTemplate,
                    RestoreDirectory = true,
                    CheckPathExists = true,
                    DereferenceLinks = true,
                    Filter = filter,
                    CheckFileExists = false,
                    OverwritePrompt = true,
                    InitialDirectory = initialPath
                };
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                if (saveFileDialog != null)
                {
                    saveFileDialog.Dispose();
                    saveFileDialog = null;
                }
            }
            return saveFileDialog;
        }

        /// <summary>
        /// Shows the search criteria dependencies dialog.
        /// </summary>
        /// <param name="reference">The reference.</param>
        public static void ShowSearchCriteriaDependenciesDialog(Control reference)
        {
            ModalMessageBox.ShowInfoMessage(reference, Resources.M_SearchCriteriaDependency_Message, Resources.M_SearchCriteriaDependency_Title);
        }

        #endregion
    }
}
