/*
 * Shows a message window that does not block, so the calling code keeps running while the text is
 * on screen. Show centres the form over the owner's top-level window, sets the label and caption,
 * shows the form owned by that control and pumps pending messages so it paints at once.
 */
namespace EvmeVan.Db.Frontend.UI {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ModelessMessageBox : Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label _labelMessage;

        public ModelessMessageBox() {
            InitializeComponent();
        }

        /// <summary>
        /// A special Show() which allows a process to continue working whilst the pop-up is visible.
        /// </summary>
        /// <param name="owner">The popup's parent window.</param>
        /// <param name="text">Message text.</param>
        /// <param name="caption">Caption title string.</param>
        public void Show(Control owner, string text, string caption) {
            if (owner == null) {
                throw new ArgumentNullException("owner");
            }

            // Position the message box
            Control topLevelControl = owner.TopLevelControl;
            if (topLevelControl != null) {
                // Centres the form on the owner's top-level window: with Top 100, Bottom 700 and a
                // form Height of 82, Top becomes (100 + 700 - 82) / 2 = 359; Left is computed the
                // same way.
                this.Top = (topLevelControl.Top + topLevelControl.Bottom - this.Height) / 2;
                this.Left = (topLevelControl.Left + topLevelControl.Right - this.Width) / 2;
            }

            // Set message text and caption
            _labelMessage.Text = text;

            this.Text = caption;

            // Show the message box
            base.Show(owner);
            // Processes queued window messages so the popup is drawn before the caller resumes its
            // work on the UI thread.
            Application.DoEvents();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this._labelMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();

            //
            // _labelMessage
            //
            this._labelMessage.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left | AnchorStyles.Right;
            this._labelMessage.Location = new System.Drawing.Point(15, 15);
            this._labelMessage.Name = "_labelMessage";
            this._labelMessage.Size = new System.Drawing.Size(388, 58);
            this._labelMessage.TabIndex = 0;
            this._labelMessage.Text = "xxx";
            this._labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            
            //
            // ModelessMessageBox
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 82);
            this.ControlBox = false;
            this.Controls.Add(this._labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModelessMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";

            this.ResumeLayout(false);
        }
    }
}
