/*
 * Numeric editor for doubles that shows "-" when empty, uses raw mask modes with
 * MaskDoubleNegativeSixTwo as its input mask, and displays values with the "N" number format. On
 * leaving the control, it restores the text from Value when the entry holds no digit. When
 * IsShowMessageMinMaxRange is set, it also restores the text after showing an error if the parsed
 * entry lies outside MinValue and MaxValue.
 */
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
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
    internal class NumericEditorDoubleCustom : UltraNumericEditor
    {
        #region Constructor

        /// <summary>
        /// Constructor which initializes the private members.
        /// </summary>
        public NumericEditorDoubleCustom()
            : base()
        {
            this.InitControl();
        }

        #endregion

        #region Properties, indexers

        /// <summary>
        /// When true, leaving the control also checks the entry against MinValue and MaxValue and
        /// reports a violation in a message box; when false, only the digit check runs.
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

        /// <summary>
        /// Public mask patterns that callers can assign to MaskInput; InitControl uses the negative
        /// six-two pattern.
        /// </summary>
        public static readonly string MaskDoubleNegativeSixFour = "-nnnnnn.nnnn";

        public static readonly string MaskDoubleNegativeSixTwo = "-nnnnnn.nn";

        public static readonly string MaskDoubleSixTwo = "nnnnnn.nn";

        static NumericEditorDoubleCustom()
        {
            Logger = LogManager.GetLogger(typeof(NumericEditorDoubleCustom));
        }

        /// <summary>
        /// Builds the error text: if both bounds are set, the range message formatted with them in
        /// the current culture; otherwise the plain empty-field message.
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
            this.MaskDisplayMode = MaskMode.Raw;
            this.MaskClipMode = MaskMode.Raw;

            this.NumericType = NumericType.Double;

            // Default - Darstellung großer Zahlen
            this.FormatString = "N";

            this.MaskInput = MaskDoubleNegativeSixTwo;

            this.Leave += this.OnNumericEditorLeave;
        }

        private void OnNumericEditorLeave(object sender, EventArgs e)
        {
            // Text without any digit is not a number, so it is replaced by the text of the stored
            // Value and the entry is discarded.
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
                    // Parsed with the current culture, the same culture used to format the
                    // message. Example: with MinValue 0 and MaxValue 100, an entry of 150 shows
                    // the range message and restores the previous Value text.
                    double val = double.Parse(this.Text, CultureInfo.CurrentCulture);

                    if ((val < (double)this.MinValue)
                        || (val > (double)this.MaxValue))
                    {
                        ModalMessageBox.ShowErrorMessage(this, this.GetMessageText(), Resources.AppName);
                        // Textfeld zurücksetzen
                        this.Text = this.Value.ToString();
                    }
                }
                catch (Exception exc)
                {
                    // A failed parse or a failed cast of MinValue or MaxValue ends up here; the
                    // error is logged and the entry is discarded the same way.
                    Logger.Error(exc);
                    this.Text = this.Value.ToString();
                }
            }
        }
        #endregion
    }
}
