/*
 * Lets the user pick one culture from a supplied list and exposes it as CultureInfoChoice. The
 * constructor stores the list and the current culture before InitializeComponent and InitControl
 * run. InitControl fills the combo from that list and preselects the current culture. Each change
 * of the combo value updates CultureInfoChoice, so after Cancel it still holds the last valid
 * pick. Callers can tell accept from cancel only by DialogResult.
 */
namespace EvmeVan.Db.Frontend.UI.Dialog
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows.Forms;

    using EvmeVan.Db.Frontend.Help;

    using log4net;

    /// <summary>
    /// LanguageChoice
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Was here")]
    [ToolboxItem(false)]
    public partial class LanguageChoice : Form
    {
        #region Constants

        /// <summary>
        /// Const Column Key
        /// </summary>
        private const string ColumnDataSetKey = "Key";

        /// <summary>
        /// Const Column Text
        /// </summary>
        private const string ColumnDataSetText = "Text";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Der Wert von supported culture infos
        /// </summary>
        private IList<CultureInfo> _supportedCultureInfos;

        /// <summary>
        /// components
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion Fields

        #region Class mehods

        /// <summary>
        /// Initializes static members of the <see cref="LanguageChoice"/> class.
        /// </summary>
        static LanguageChoice()
        {
            // One logger is shared by all instances and is created once, when the type is first
            // used.
            Logger = LogManager.GetLogger(typeof(LanguageChoice));
        }

        #endregion Class mehods

        #region Member

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageChoice"/> class.
        /// </summary>
        /// <param name="cultureInfoCurrent">cultureInfoCurrent</param>
        /// <param name="supported">supported</param>
        public LanguageChoice(CultureInfo cultureInfoCurrent, IList<CultureInfo> supported)
        {
            // Must be set before InitControl, which reads both values; a null list makes the
            // foreach in FillCombobx throw.
            this._supportedCultureInfos = supported;
            this.CultureInfoChoice = cultureInfoCurrent;

            // CultureInfo formats as its name, so a German (Germany) start culture is logged as
            // de-DE.
            Logger.Info(string.Format(CultureInfo.CurrentCulture, "Language Choice Dialog starts with Language {0}.", this.CultureInfoChoice)); // NO LOC

            this.InitializeComponent();
            // InitControl depends on the controls created by InitializeComponent and must run
            // after it.
            this.InitControl();
        }
        #endregion Members

        #region Properties

        /// <summary>
        /// Gets the selected CultureInfo
        /// </summary>
        public CultureInfo CultureInfoChoice
        {
            get;
            // The private setter means only the constructor and the combo value handler change the
            // choice.
            private set;
        }

        /// <summary>
        /// Gets or sets Logger
        /// </summary>
        private static ILog Logger { get; set; }
       
        #endregion Properties

        #region Methods

        /// <summary>
        /// Fill Combobox
        /// </summary>
        private void FillCombobx()
        {
            // The same name serves as the table name and as the data member passed to
            // SetDataBinding, which ties the combo to this table.
            const string DataSetName = "Items";
            var dataTableItems = new DataTable(DataSetName) { Locale = CultureInfo.InvariantCulture };

            // The Key column holds the CultureInfo object itself, so the combo's Value can be set
            // from CultureInfoChoice and cast back from DataValue.
            dataTableItems.Columns.Add(LanguageChoice.ColumnDataSetKey, typeof(CultureInfo));
            dataTableItems.Columns.Add(LanguageChoice.ColumnDataSetText, typeof(string));
            
            // Adds one row per supported culture, in list order. An empty list leaves the combo
            // without items, and a culture listed twice gets two rows.
            foreach (CultureInfo cultureInfo in this._supportedCultureInfos)
            {
                // NativeName shows each language in its own language, for example Deutsch
                // (Deutschland) for de-DE.
                object[] values = { cultureInfo, cultureInfo.NativeName };
                dataTableItems.Rows.Add(values);
            }

            var dataSetItems = new DataSet(DataSetName); 
            // Uses the invariant locale, like the table, so comparisons in the data do not depend
            // on the current UI culture.
            dataSetItems.Locale = CultureInfo.InvariantCulture;

            dataSetItems.Tables.Add(dataTableItems);
            this._comboboxLanguage.SetDataBinding(dataSetItems, DataSetName);

            // Value reads the Key column, and the list displays the Text column.
            this._comboboxLanguage.ValueMember = ColumnDataSetKey;
            this._comboboxLanguage.DisplayMember = ColumnDataSetText;
        }

        /// <summary>
        /// Init Control
        /// </summary>
        private void InitControl()
        {
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.AutoSize = false;
            this.AutoScroll = false;
            this.Icon = Properties.Resources.Logo161;
            this.Text = Resources.StrConfigureLanguage;
            // Pressing Escape triggers the Cancel button.
            this.CancelButton = this._buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            // Hooked before the preselection below, so a ValueChanged raised by that assignment
            // also passes through the handler.
            this._comboboxLanguage.ValueChanged += this.OnComboboxLanguageValueChanged;

            this._buttonOk.Text = Resources.ButtonOK;
            this._buttonCancel.Text = Resources.ButtonCancel;
            this._labelLanguage.Text = Resources.LanguageSystemLanguage; // NO LOC
            this._labelInfo.Text = Resources.LanguageDescrition; // NO LOC
            // Must run before Value is assigned, because the value is matched against the bound
            // Key column.
            this.FillCombobx();

            // If the current culture is not in the supported list, no item matches; SelectedItem
            // stays null and CultureInfoChoice keeps the culture passed in.
            this._comboboxLanguage.Value = this.CultureInfoChoice;
            // DropDown style allows typed text. Text that matches no item leaves SelectedItem
            // null, so the choice keeps its last valid value.
            this._comboboxLanguage.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;

            // Raised by F1 or by the title-bar help button that the designer enables.
            this.HelpRequested += new HelpEventHandler(this.OnLanguageChoiceHelpRequested);
        }

        /// <summary>
        /// On _button_cancel_click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="evt">e</param>
        private void OkButtonCancelClick(object sender, EventArgs evt)
        {
            // Only sets DialogResult; CultureInfoChoice may already hold a new pick, so callers
            // must check the result.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// On _button_ok_click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="evt">e</param>
        private void OkButtonOkClick(object sender, EventArgs evt)
        {
            // The choice was already stored by the value handler, so OK only has to set the dialog
            // result.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// ValueChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="evt">e</param>
        private void OnComboboxLanguageValueChanged(object sender, EventArgs evt)
        {
            // SelectedItem is null when the value or typed text matches no list item; the previous
            // choice is kept in that case.
            if (this._comboboxLanguage.SelectedItem != null)
            {
                // DataValue comes from the Key column, which holds only CultureInfo objects, so
                // the cast matches the bound rows.
                CultureInfo choice = (CultureInfo)this._comboboxLanguage.SelectedItem.DataValue;

                if (choice != null)
                {
                    this.CultureInfoChoice = choice;
                }
            }
        }

        /// <summary>
        /// Handles the HelpRequested event of the OnLanguageChoiceHelpRequested control.
        /// Opens a separate window with the online help and navigates to the relevant topic.
        /// </summary>
        /// <param name="sender">This parameter is not used.</param>
        /// <param name="evt">The HelpEvent</param>
        private void OnLanguageChoiceHelpRequested(object sender, HelpEventArgs evt)
        {
            // Always opens the same language-dialog help topic.
            OnlineHelp.OpenHelp(this, OnlineHelpKey.DialogsLanguage);
            // Marks the event as handled so no parent or default help handling runs as well.
            evt.Handled = true;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">TRUE, if managed ressources have to be Dispose. </param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed disposal path releases the component container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base call runs in every case, so the child controls are disposed whichever
            // branch is taken.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize Component
        /// </summary>
        private void InitializeComponent()
        {
            this._comboboxLanguage = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this._labelLanguage = new Infragistics.Win.Misc.UltraLabel();
            this._labelInfo = new Infragistics.Win.Misc.UltraLabel();
            this._buttonOk = new Infragistics.Win.Misc.UltraButton();
            this._buttonCancel = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this._comboboxLanguage)).BeginInit();
            this.SuspendLayout();
         
            // 
            // _comboboxLanguage
            // 
            this._comboboxLanguage.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this._comboboxLanguage.Location = new System.Drawing.Point(139, 102);
            this._comboboxLanguage.Name = "_comboboxLanguage";
            this._comboboxLanguage.Size = new System.Drawing.Size(178, 21);
            this._comboboxLanguage.TabIndex = 2;
            // 
            // _labelLanguage
            // 
            this._labelLanguage.Location = new System.Drawing.Point(13, 102);
            this._labelLanguage.Name = "_labelLanguage";
            this._labelLanguage.Size = new System.Drawing.Size(120, 25);
            this._labelLanguage.TabIndex = 1;
            this._labelLanguage.Text = "ultraLabel1";
            // 
            // _labelInfo
            // 
            this._labelInfo.Location = new System.Drawing.Point(13, 13);
            this._labelInfo.Name = "_labelInfo";
            this._labelInfo.Size = new System.Drawing.Size(300, 70);
            this._labelInfo.TabIndex = 0;
            this._labelInfo.Text = "ultraLabel2";
            // 
            // _buttonOk
            // 
            this._buttonOk.Location = new System.Drawing.Point(161, 175);
            this._buttonOk.Name = "_buttonOk";
            this._buttonOk.Size = new System.Drawing.Size(75, 23);
            this._buttonOk.TabIndex = 3;
            this._buttonOk.Text = "Ok";
            this._buttonOk.Click += this.OkButtonOkClick;
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Location = new System.Drawing.Point(242, 175);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 4;
            this._buttonCancel.Text = "Cancel";
            this._buttonCancel.Click += this.OkButtonCancelClick;
            // 
            // LanguageChoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(326, 208);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonOk);
            this.Controls.Add(this._labelInfo);
            this.Controls.Add(this._labelLanguage);
            this.Controls.Add(this._comboboxLanguage);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LanguageChoice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Language Choice";
            ((System.ComponentModel.ISupportInitialize)(this._comboboxLanguage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Methods        
    }
}
