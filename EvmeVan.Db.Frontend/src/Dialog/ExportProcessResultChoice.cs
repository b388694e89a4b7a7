/*
 * Builds and tears down the post-export choice form. InitializeComponent creates the two large
 * buttons, the formatted label and the picture box, and places them in a fixed 444 by 244 client
 * area. It hooks both button clicks to the handlers in the other partial part, which run the
 * chosen delegate and then dispose the form. Dispose releases the component container before the
 * base form.
 */
namespace EvmeVan.Db.Frontend.UI.Dialog
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    using log4net;

    /// <summary>
    /// Export Process Result Choice
    /// </summary>
    /// <remarks>
    /// Possible actions are: New Search, Open Search Template<br/>
    /// This form will be shown as modless dialog, to open a new tab.
    /// </remarks>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Designer")]
    [ToolboxItem(false)]
    public partial class ExportProcessResultChoice : Form
    {
        #region Fields

        /// <summary>
        /// components
        /// </summary>
        private System.ComponentModel.IContainer components;

     #endregion Fields

        #region Methods

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing">if true release unmanaged resources</param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed disposal path releases the component container; when disposing is
            // false, managed objects are left untouched.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base call runs in every case, so the child controls are disposed whichever
            // branch is taken.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Designer")]
 
        private void InitializeComponent()
        {
            this._buttonNewSearch = new Infragistics.Win.Misc.UltraButton();
            this._buttonOpenSearchTemplate = new Infragistics.Win.Misc.UltraButton();
            this._label = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this._image = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._image)).BeginInit();
            this.SuspendLayout();
            // 
            // _buttonNewSearch
            // 
            this._buttonNewSearch.Location = new System.Drawing.Point(84, 153);
            this._buttonNewSearch.Name = "_buttonNewSearch";
            this._buttonNewSearch.Size = new System.Drawing.Size(106, 60);
            this._buttonNewSearch.TabIndex = 0;
            this._buttonNewSearch.Text = "New Search";
            this._buttonNewSearch.Click += this.OnButtonNewSearchClick;
            // 
            // _buttonOpenSearchTemplate
            // 
            this._buttonOpenSearchTemplate.Location = new System.Drawing.Point(244, 153);
            this._buttonOpenSearchTemplate.Name = "_buttonOpenSearchTemplate";
            this._buttonOpenSearchTemplate.Size = new System.Drawing.Size(106, 60);
            this._buttonOpenSearchTemplate.TabIndex = 1;
            this._buttonOpenSearchTemplate.Text = "Open Search Template";
            this._buttonOpenSearchTemplate.Click += this.OnButtonOpenSearchTemplateClick;
            // 
            // _label
            // 
            this._label.Location = new System.Drawing.Point(84, 12);
            this._label.Name = "_label";
            this._label.Size = new System.Drawing.Size(335, 135);
            this._label.TabIndex = 3;
            this._label.TabStop = true;
            this._label.Value = "Formatted Link Label";
            // 
            // _image
            // 
            this._image.Location = new System.Drawing.Point(16, 59);
            this._image.Name = "_image";
            this._image.Size = new System.Drawing.Size(54, 54);
            this._image.TabIndex = 4;
            this._image.TabStop = false;

            // 
            // ExportProcessResultChoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 244);
            this.Controls.Add(this._image);
            this.Controls.Add(this._label);
            this.Controls.Add(this._buttonOpenSearchTemplate);
            this.Controls.Add(this._buttonNewSearch);
            this.Name = "ExportProcessResultChoice";
            this.Text = "Export Process Result Choice";
            ((System.ComponentModel.ISupportInitialize)(this._image)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Methods
    }
}
