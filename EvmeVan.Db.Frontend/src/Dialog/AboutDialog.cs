/*
 * Shows a fixed-size about form whose title and version line are formatted from resource strings
 * with invariant culture. The version text sits on a label that carries a stretched background
 * image, and both OK and Esc close the form with a Cancel result.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace EvmeVan.Db.Frontend.UI.Dialog
{
    [System.ComponentModel.ToolboxItem(false)]
    public class AboutDialog : System.Windows.Forms.Form
    {
        public AboutDialog()
        {
            InitializeComponent();

            InitControl();
        }

        private void InitControl()
        {
            Icon = Properties.Resources.Logo161;
            // Esc triggers the OK button, so both routes end in the same Cancel result.
            CancelButton = _buttonOk;
            ShowInTaskbar = false;

            Text = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.StrAboutTitle, Resources.AppName);

            var assemblyInfo = System.Reflection.Assembly.GetExecutingAssembly();

            // The VisualBasic AssemblyInfo wrapper reads the version of this executing assembly,
            // not that of the entry application.
            var assemblyVersion = new Microsoft.VisualBasic.ApplicationServices.AssemblyInfo(assemblyInfo);

            _lableVersionText.Text = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.StrVersionInformation, assemblyVersion.Version);
        
            // Registering these controls in components makes Dispose release them through
            // components.Dispose as well.
            components.Add(_buttonOk);
            components.Add(_lableVersionText);
            components.Add(ultraLabel2);
        }

        /// Ok
        private void OnButtonOkClick(Object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog. Cancel matches the
            // CancelButton path.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            _buttonOk = new UltraButton();
            _lableVersionText = new UltraLabel();
            ultraLabel2 = new UltraLabel();
            ultraLabel2.SuspendLayout();
            SuspendLayout();
            // 
            // _buttonOk
            // 
            _buttonOk.Location = new System.Drawing.Point(415, 320);
            _buttonOk.Name = "_buttonOk";
            _buttonOk.Size = new System.Drawing.Size(81, 23);
            _buttonOk.TabIndex = 0;
            _buttonOk.Text = "OK";
            _buttonOk.Click += new EventHandler(OnButtonOkClick);
            // 
            // _lableVersionText
            // 
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Middle";
            _lableVersionText.Appearance = appearance1;
            _lableVersionText.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lableVersionText.Location = new System.Drawing.Point(195, 150);
            _lableVersionText.Name = "_lableVersionText";
            _lableVersionText.Size = new System.Drawing.Size(150, 24);
            _lableVersionText.TabIndex = 3;
            _lableVersionText.Text = "version Text";
            // 
            // ultraLabel2
            // 
            appearance2.Image = Resources.AboutDialog;
            appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Top;
            ultraLabel2.Appearance = appearance2;
            ultraLabel2.Controls.Add(_lableVersionText);
            ultraLabel2.ImageSize = new System.Drawing.Size(499, 300);
            ultraLabel2.Location = new System.Drawing.Point(0, 0);
            ultraLabel2.Name = "ultraLabel2";
            ultraLabel2.Size = new System.Drawing.Size(499, 300);
            ultraLabel2.TabIndex = 2;
            // 
            // AboutDialog
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(499, 350);
            Controls.Add(_buttonOk);
            Controls.Add(ultraLabel2);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutDialog";
            ShowInTaskbar = false;
            Text = "About Dialog";
            ultraLabel2.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
        private UltraButton _buttonOk;
        private UltraLabel _lableVersionText;
        private UltraLabel ultraLabel2;
        #endregion
    }
}
