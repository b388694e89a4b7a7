namespace EvmeVan.Db.Frontend.UI.Dialog
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    using Infragistics.Win.FormattedLinkLabel;
    using Infragistics.Win.Misc;

    /// <summary>
    /// Export Process Result Choice
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Designer")]
    public partial class ExportProcessResultChoice 
    {
        #region Fields

        /// <summary>
        /// _buttonNewSearch
        /// </summary>
        private UltraButton _buttonNewSearch;
   
        /// <summary>
        /// _buttonOpenSearchTemplate
        /// </summary>
        private UltraButton _buttonOpenSearchTemplate;

        /// <summary>
        /// _label
        /// </summary>
        private UltraFormattedLinkLabel _label;

        /// <summary>
        /// _image
        /// </summary>
        private PictureBox _image;

        #endregion Fields

        #region Members

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportProcessResultChoice"/> class.
        /// </summary>
        public ExportProcessResultChoice()
        {
            this.InitializeComponent();
            this.InitControl();
        }

        #endregion Members

        #region Properties

        /// <summary>
        /// Gets or sets Action Delegate New Search
        /// </summary>
        public TaskBar.DoTaskBarAction ActionDelegateNewSearch { get; set; }

        /// <summary>
        /// Gets or sets Action Delegate Open Search Template
        /// </summary>
        public TaskBar.DoTaskBarAction ActionDelegateOpenSearchTemplate { get; set; }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Close Form
        /// </summary>
        private void CloseForm()
        {
            this.Dispose();
        }

        /// <summary>
        /// Init Control
        /// </summary>
        private void InitControl()
        {
            this.ShowInTaskbar = false;
            this.AutoSize = true;
            this.AutoScroll = true;
            this.KeyPreview = true;

            this.Closing += this.OnExportProcessResultChoiceClosing;
            this.KeyDown += this.OnExportProcessResultChoiceKeyDown;

            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            this._buttonNewSearch.Text = Resources.StrNewSearch;
            this._buttonOpenSearchTemplate.Text = Resources.StrOpenSearchTemplate;
            this._label.Value = Resources.StrExportProcessResultComment;
            this._buttonNewSearch.Appearance.Image = Properties.Resources.NewProcessResultQuery32;
            this._buttonOpenSearchTemplate.Appearance.Image = Properties.Resources.OpenQueryTemplate32;

            System.Drawing.Bitmap questionImage = System.Drawing.Bitmap.FromHicon(System.Drawing.SystemIcons.Question.Handle);
            this._image.Image = questionImage;
            this.Disposed += (sender, evt) => questionImage.Dispose();
            this._image.SizeMode = PictureBoxSizeMode.AutoSize;
        }

        /// <summary>
        /// __button_new_search_click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="evt">evt</param>
        private void OnButtonNewSearchClick(object sender, System.EventArgs evt)
        {
            if (this.ActionDelegateNewSearch != null)
            {
                this.ActionDelegateNewSearch.Invoke();
            }

            this.CloseForm();
        }
       
        /// <summary>
        /// __button_open_search_template_click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="evt">evt</param>
        private void OnButtonOpenSearchTemplateClick(object sender, System.EventArgs evt)
        {
            if (this.ActionDelegateOpenSearchTemplate != null)
            {
                this.ActionDelegateOpenSearchTemplate.Invoke();
            }

           this.CloseForm();
        }
      
        /// <summary>
        /// On Export process result choice closing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="evt">evt</param>
        private void OnExportProcessResultChoiceClosing(object sender, System.ComponentModel.CancelEventArgs evt)
        {
            this.CloseForm();
        }

        /// <summary>
        /// __frm_export_process_result_choice_key_down
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="evt">evt</param>
        private void OnExportProcessResultChoiceKeyDown(object sender, System.Windows.Forms.KeyEventArgs evt)
        {
            if (evt.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.CloseForm();
            }
        }

        #endregion Methods
    }
}
