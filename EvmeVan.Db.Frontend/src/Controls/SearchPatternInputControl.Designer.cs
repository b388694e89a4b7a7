namespace EvmeVan.Db.Frontend.UI.Controls
{
    public partial class SearchPatternInputControl
    {
        private System.ComponentModel.IContainer components;

        private Infragistics.Win.UltraWinEditors.UltraComboEditor _comboboxSearchCriteria;
        private System.Windows.Forms.TextBox _textBoxSearchTerm;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _checkboxConsiderUpperLower;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._comboboxSearchCriteria = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this._textBoxSearchTerm = new System.Windows.Forms.TextBox();
            this._checkboxConsiderUpperLower = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this._comboboxSearchCriteria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkboxConsiderUpperLower)).BeginInit();
            this.SuspendLayout();
            // 
            // _comboboxSearchCriteria
            // 
            this._comboboxSearchCriteria.Location = new System.Drawing.Point(3, 3);
            this._comboboxSearchCriteria.Name = "_comboboxSearchCriteria";
            this._comboboxSearchCriteria.Size = new System.Drawing.Size(240, 22);
            this._comboboxSearchCriteria.TabIndex = 0;
            this._comboboxSearchCriteria.Text = "ultraCombo1";
            // 
            // _textBoxSearchTerm
            // 
            this._textBoxSearchTerm.Location = new System.Drawing.Point(3, 31);
            this._textBoxSearchTerm.Name = "_textBoxSearchTerm";
            this._textBoxSearchTerm.Size = new System.Drawing.Size(240, 20);
            this._textBoxSearchTerm.TabIndex = 1;
            // 
            // _checkboxConsiderUpperLower
            // 
            this._checkboxConsiderUpperLower.Location = new System.Drawing.Point(3, 57);
            this._checkboxConsiderUpperLower.Name = "_checkboxConsiderUpperLower";
            this._checkboxConsiderUpperLower.Size = new System.Drawing.Size(240, 20);
            this._checkboxConsiderUpperLower.TabIndex = 2;
            this._checkboxConsiderUpperLower.Text = "ultraCheckEditor1";
            // 
            // SearchPatternInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._checkboxConsiderUpperLower);
            this.Controls.Add(this._textBoxSearchTerm);
            this.Controls.Add(this._comboboxSearchCriteria);
            this.Name = "SearchPatternInputControl";
            this.Size = new System.Drawing.Size(250, 93);
            ((System.ComponentModel.ISupportInitialize)(this._comboboxSearchCriteria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkboxConsiderUpperLower)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
