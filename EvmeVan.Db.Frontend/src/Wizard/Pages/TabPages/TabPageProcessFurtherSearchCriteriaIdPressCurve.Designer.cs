using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    partial class TabPageProcessFurtherSearchCriteriaIdPressCurve
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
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
            this._searchPatternInputControl = new EvmeVan.Db.Frontend.UI.Controls.SearchPatternInputControl();
            this._radioButtonAll = new UltraOptionSet();
            this._radioButtonSearch = new UltraOptionSet();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonSearch)).BeginInit();
            this.SuspendLayout();

            //
            // _radioButtonAll
            //

            this._radioButtonAll.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._radioButtonAll.Items.AddRange(new Infragistics.Win.ValueListItem[] {new Infragistics.Win.ValueListItem(false, "All IDs")});
            this._radioButtonAll.Location = new System.Drawing.Point(14, 10);
            this._radioButtonAll.Name = "_radioButtonAll";
            this._radioButtonAll.Size = new System.Drawing.Size(280, 25);
            this._radioButtonAll.TabIndex = 0;

            //
            // _radioButtonSearch
            //
            this._radioButtonSearch.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._radioButtonSearch.Items.AddRange(new Infragistics.Win.ValueListItem[] {new Infragistics.Win.ValueListItem(false, "ID search")});
            this._radioButtonSearch.Location = new System.Drawing.Point(14, 40);
            this._radioButtonSearch.Name = "_radioButtonSearch";
            this._radioButtonSearch.Size = new System.Drawing.Size(280, 25);
            this._radioButtonSearch.TabIndex = 1;
            //
            // _searchPatternInputControl
            //
            this._searchPatternInputControl.AutoSize = true;
            this._searchPatternInputControl.Location = new System.Drawing.Point(36, 71);
            this._searchPatternInputControl.Name = "_searchPatternInputControl";
            this._searchPatternInputControl.Size = new System.Drawing.Size(246, 80);
            this._searchPatternInputControl.TabIndex = 2;

            //
            // TabPageProcessFurtherSearchCriteriaIdPressCurve
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._radioButtonSearch);
            this.Controls.Add(this._radioButtonAll);
            this.Controls.Add(this._searchPatternInputControl);
            this.Name = "TabPageProcessFurtherSearchCriteriaIdPressCurve";
            this.Size = new System.Drawing.Size(365, 265);
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonSearch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Controls.SearchPatternInputControl _searchPatternInputControl;
        private UltraOptionSet _radioButtonAll;
        private UltraOptionSet _radioButtonSearch;
    }
}
