using System.Windows.Forms;

namespace EvmeVan.Db.Frontend.UI
{
    /// <summary>
    /// Modal message boxes.
    /// </summary>
    internal class ModalMessageBox
    {
        /// <summary>
        /// Shows and Ask Yes No type message dialog
        /// </summary>
        internal static DialogResult AskYesNoQuestion(IWin32Window owner, string question, string caption, bool defaultIsYes, bool allowCancel)
        {
            return MessageBox.Show
                (owner, question, caption, (true == allowCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo),
                MessageBoxIcon.Question,
                (true == defaultIsYes ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2),
                0);
        }

        /// <summary>
        /// Shows the specified error message.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="caption">The caption.</param>
        internal static void ShowErrorMessage(IWin32Window owner, string errorMessage, string caption)
        {
            MessageBox.Show(owner, errorMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1, 0);
        }

        /// <summary>
        /// Shows the specified information message.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="infoMessage">The information message.</param>
        /// <param name="caption">The caption.</param>
        internal static void ShowInfoMessage(IWin32Window owner, string infoMessage, string caption)
        {
            MessageBox.Show(owner, infoMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1, 0);
        }

        /// <summary>
        /// Shows the specified warning message.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="warningMessage">The warning message.</param>
        /// <param name="caption">The caption.</param>
        internal static void ShowWarningMessage(IWin32Window owner, string warningMessage, string caption)
        {
            MessageBox.Show(owner, warningMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1, 0);
        }
    }
}
