using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using EvmeVan.Db.Frontend.UI;

namespace EvmeVan.Db.Frontend.Help
{
    /// <summary>
    /// Opens the online help at the topic of a help key.
    /// </summary>
    public static class OnlineHelp
    {
        /// <summary>
        /// The help file, beside the program.
        /// </summary>
        private static readonly string HelpFilePath =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EvmeVan.Db.Frontend.chm");

        /// <summary>
        /// Opens the help for the given key; says so when no help file is installed.
        /// </summary>
        /// <param name="parent">The control asking for help.</param>
        /// <param name="key">The help topic.</param>
        public static void OpenHelp(Control parent, OnlineHelpKey key)
        {
            if (File.Exists(HelpFilePath))
            {
                System.Windows.Forms.Help.ShowHelp(parent, HelpFilePath, HelpNavigator.Topic, key + ".htm");
            }
            else
            {
                ModalMessageBox.ShowInfoMessage(parent, string.Format(CultureInfo.CurrentCulture, Resources.M_NoHelpFile, HelpFilePath, key), Resources.AppName);
            }
        }
    }
}
