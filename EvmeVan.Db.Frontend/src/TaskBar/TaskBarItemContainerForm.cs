/*
 * Hosts one wizard sheet inside a form that belongs to a task bar item, keeping the form's title
 * and default button in step with the sheet. The constructor requires the item and sets the form's
 * behaviour. SetWizardSheet then adds the sheet host and subscribes to its page changes, so the
 * AcceptButton follows the sheet's current page. The title is built from two parts by SetTitle or
 * UpdateTitle. Closing, Escape and help requests are routed to the handlers wired in InitControl.
 */
namespace EvmeVan.Db.Frontend.UI.TaskBar{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using EvmeVan.Db.Frontend.UI.Wizard.Base;
    using log4net;

    public class TaskBarItemContainerForm : Form {
        private WizardSheetHost _sheetHost;
        private System.ComponentModel.IContainer components;

        static TaskBarItemContainerForm() {
            Logger = log4net.LogManager.GetLogger(typeof(TaskBarItemContainerForm));
        }

       public TaskBarItemContainerForm(TaskBarItem taskBarItem) {
            if (taskBarItem == null) {
                throw new ArgumentNullException("taskBarItem");
            }

            // Assigned before InitializeComponent, so the item is set as soon as the form exists;
            // a null item is rejected above.
            TaskBarItem = taskBarItem;

            InitializeComponent();
            InitControl();
        }

        public TaskBarItem TaskBarItem { get; private set; }
        public string TextTitleFirst { get; set; }
        public string TextTitleSecond { get; set; }

        public void SetTitle(string textTitleFirst, string textTitleSecond) {
            TextTitleFirst = textTitleFirst;
            TextTitleSecond = textTitleSecond;
            UpdateTitle();
        }

        public void SetWizardSheet(WizardSheetHost sheetHost) {
            if (sheetHost == null) {
                throw new ArgumentNullException("sheetHost");
            }

            _sheetHost = sheetHost;
            // Adding the host to components makes this form's Dispose dispose it as well. Each
            // call adds another host, and the field and AcceptButton then follow only the latest
            // one.
            this.components.Add(_sheetHost);
            this.Controls.Add(_sheetHost);
            this.AcceptButton = sheetHost.AcceptButton;
            _sheetHost.SelectedPageChanged += OnSheetHostSelectedPageChanged;
		
            if (Logger.IsDebugEnabled) {
                Logger.Debug("A new Wizard Sheet is added: " + sheetHost.Name);
            }
        }

        public void UpdateTitle() {
            // Formats the title as "first [second]": "Orders" and "New" give "Orders [New]", and a
            // null part becomes empty text, for example "Orders []".
            this.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} [{1}]",
                new object[]{
                        TextTitleFirst,
                        TextTitleSecond
					}
                );
        }


        private void CloseForm() {
            
        }


        private void InitControl() {
            this.AutoSize = false;
            this.AllowDrop = true;
            this.AutoScroll = true;
            this.TabStop = true;
            this.TabIndex = 1;
            // KeyPreview lets the form's KeyDown handler see Escape before the focused child
            // control handles it.
            this.KeyPreview = true;

            this.Dock = System.Windows.Forms.DockStyle.Fill;

            this.Closing += OnFormTaskBarItemContainerClosing;
            this.KeyDown += OnFormTaskBarItemContainerKeyDown;
            this.HelpRequested += OnTaskBarItemContainerFormHelpRequested;
        }

        private void OnFormTaskBarItemContainerClosing(object sender, CancelEventArgs evt) {
            CloseForm();
        }

        private void OnFormTaskBarItemContainerKeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                CloseForm();
            }
        }

        private void OnSheetHostSelectedPageChanged(object sender, SelectedPageChangedEventArgs e) {
            this.AcceptButton = this._sheetHost.AcceptButton;
        }

        private void OnTaskBarItemContainerFormHelpRequested(object sender, HelpEventArgs e) {
            // Marking the request as handled stops it from being passed on to parent controls.
            e.Handled = true;
        }

        private static ILog Logger {
            get;
            set;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Form Task Bar Item Container";
        }

    }
}
