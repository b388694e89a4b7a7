/*
 * Numeric editor for integers that shows "-" when empty and uses raw mask modes. On leaving the
 * control, it restores the text from Value when the entry holds no digit. When
 * IsShowMessageMinMaxRange is set, it also restores the text after showing an error if the parsed
 * entry lies outside MinValue and MaxValue.
 */
using Infragistics.Win.UltraWinEditors;
using log4net;
using EvmeVan.Db.Frontend.Properties;
using EvmeVan.Utilities;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    [ToolboxItem(true)]
    internal class NumericEditorIntegerCustom : UltraNumericEditor
    {
        #region Constructor

        /// <summary>
        /// Constructor which initializes the private members.
        /// </summary>
        public NumericEditorIntegerCustom()
            : base()
        {
            this.InitControl();
        }

        #endregion

        #region Properties, indexers

        /// <summary>
        /// When true, leaving the control also checks the entry against MinValue and MaxValue; when
        /// false, only the digit check runs.
        /// </summary>
        public bool IsShowMessageMinMaxRange
        {
            get;
            set;
        }

        #endregion

        #region Private code

        private static ILog Logger
        {
            get;
            set;
        }

        private const string NullTextDefinition = "-";

        static NumericEditorIntegerCustom()
        {
            Logger = LogManager.GetLogger(typeof(NumericEditorIntegerCustom));
        }

        /// <summary>
        /// Returns the range message formatted with both bounds when both are set; otherwise the
        /// plain empty-field message.
        /// </summary>
        private string GetMessageText()
        {
            if ((this.MinValue != null) && (this.MaxValue != null))
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.E_NumberFieldIsEmptyInputRange, this.MinValue, this.MaxValue);
            }
            return Resources.E_NumberFieldIsEmpty;
        }

        private void InitControl()
        {
            this.NullText = NullTextDefinition;

            // Standardliche Struktur von NumericEditors
            this.PromptChar = ' ';
            this.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;

            this.NumericType = NumericType.Integer;

            this.Leave += this.OnNumericEditorLeave;
        }

        private void OnNumericEditorLeave(object sender, EventArgs e)
        {
            // Text with no digit at all is discarded, and the text of the stored Value is shown
            // again.
            bool isValidNumber = StringHelper.HasDigit(this.Text);
            if (!isValidNumber)
            {
                // Textfeld zurücksetzen
                this.Text = this.Value.ToString();
                return;
            }

            if (IsShowMessageMinMaxRange)
            {
                try
                {
                    // Example: with MinValue 1 and MaxValue 10, an entry of 12 shows the range
                    // message and restores the previous Value text.
                    int val = int.Parse(this.Text, CultureInfo.CurrentCulture);

                    if ((val < (int)this.MinValue)
                        || (val > (int)this.MaxValue))
                    {
                        ModalMessageBox.ShowErrorMessage(this, this.GetMessageText(), Resources.AppName);
                        // Textfeld zurücksetzen
                        this.Text = this.Value.ToString();
                    }
                }
                catch (Exception exc)
                {
                    // A failed parse (for example, a value beyond the int range) or a failed cast
                    // of the bounds is logged, and the entry is discarded.
                    Logger.Error(exc);
                    this.Text = this.Value.ToString();
                }
            }
        }
        #endregion
    }
}
