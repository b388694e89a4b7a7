using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    partial class TabPageProcessFurtherSearchCriteriaAxis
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
            this._searchTextInputRangeControl = new EvmeVan.Db.Frontend.UI.Controls.SearchTextInputRangeControl();
            this._radioButtonAll = new UltraOptionSet();
            this._radioButtonSearch = new UltraOptionSet();
            ((System.ComponentModel.ISupportInitialize)(this._searchTextInputRangeControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonSearch)).BeginInit();
            this.SuspendLayout();

            //
            // _searchTextInputRangeControl
            //
            this._searchTextInputRangeControl.Location = new System.Drawing.Point(25, 69);
            this._searchTextInputRangeControl.Name = "_searchTextInputRangeControl";
            this._searchTextInputRangeControl.Size = new System.Drawing.Size(217, 21);
            this._searchTextInputRangeControl.TabIndex = 2;

            //
            // _radioButtonAll
            //
            this._radioButtonAll.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._radioButtonAll.Items.AddRange(new Infragistics.Win.ValueListItem[] {new Infragistics.Win.ValueListItem(false, "All Axis")});
            this._radioButtonAll.Location = new System.Drawing.Point(14, 10);
            this._radioButtonAll.Name = "_radioButtonAll";
            this._radioButtonAll.Size = new System.Drawing.Size(280, 25);
            this._radioButtonAll.TabIndex = 0;

            //
            // _radioButtonSearch
            //
            this._radioButtonSearch.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._radioButtonSearch.Items.AddRange(new Infragistics.Win.ValueListItem[] {new Infragistics.Win.ValueListItem(false, "Axis search")});
            this._radioButtonSearch.Location = new System.Drawing.Point(14, 40);
            this._radioButtonSearch.Name = "_radioButtonSearch";
            this._radioButtonSearch.Size = new System.Drawing.Size(280, 25);
            this._radioButtonSearch.TabIndex = 1;

            //
            // TabPageProcessFurtherSearchCriteriaAxis
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._radioButtonSearch);
            this.Controls.Add(this._radioButtonAll);
            this.Controls.Add(this._searchTextInputRangeControl);
            this.Name = "TabPageProcessFurtherSearchCriteriaAxis";
            this.Size = new System.Drawing.Size(299, 182);
            ((System.ComponentModel.ISupportInitialize)(this._searchTextInputRangeControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonSearch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Controls.SearchTextInputRangeControl _searchTextInputRangeControl;
        private UltraOptionSet _radioButtonAll;
        private UltraOptionSet _radioButtonSearch;
    }
}
