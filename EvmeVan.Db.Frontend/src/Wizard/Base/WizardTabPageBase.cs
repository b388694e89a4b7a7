/*
 * Base class for tab pages inside a wizard page. Derived pages hook their controls' change events
 * to OnControlContentChanged, which asks HasDataChanged, stores the answer in IsDirty and raises
 * TabPageDataChanged carrying the TabPageHost. HasDataChanged throws unless it is overridden, so
 * any page that routes changes here must override it. F1 opens help for HelpKey, as on wizard
 * pages.
 */
namespace EvmeVan.Db.Frontend.UI.Wizard.Base {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using EvmeVan.Db.Frontend.Help;
	using log4net;

	[ToolboxItem(false)]
	public class WizardTabPageBase : UserControl, IWizardTabPage {
		private System.ComponentModel.IContainer components;

		static WizardTabPageBase() {
			Logger = LogManager.GetLogger(typeof(WizardTabPageBase));
		}

		public WizardTabPageBase() {
			InitializeComponent();
			InitControl();
		}

		private OnlineHelpKey _helpKey = OnlineHelpKey.Overview;

		public virtual bool HasDataChanged() {
			// This method MUST be overriden in a derived Wizard Page Class.
			NotImplementedException exec = new NotImplementedException("Override this Method.");
			Logger.Error(exec);

			// Just throw an exception
			throw exec;
		}

		public bool IsDirty { get; set; }

		public virtual bool IsNeedSubordinateQuery() {
			return false;
		}

		public OnlineHelpKey GetHelpId() {
			return HelpKey;
		}

		internal delegate void TabPageDataChangedEventHandler(object sender, TabPageDataChangedEventArgs e);

		public event EventHandler<TabPageDataChangedEventArgs> TabPageDataChanged;

		public WizardTabPageHost TabPageHost { get; set; }

		public string TitleText {
			get { return Text; }
		}

		public UserControl UserControl {
			get { return this; }
		}

		/// <summary>
		/// The help key (the separation is needed to allow cerntain help keys adapted to particular situations).
		/// </summary>
		protected OnlineHelpKey HelpKey {
			get { return _helpKey; }
			set { _helpKey = value; }
		}

		protected virtual void LoadDataToControls() {}

		protected void OnControlContentChanged(object sender, EventArgs e) {
			// IsDirty is recomputed on every change rather than simply set to true, so editing a
			// value back to its original can clear it, depending on the override.
			IsDirty = HasDataChanged();
			// Send this Event to Derive Pages
			var evt = new TabPageDataChangedEventArgs(TabPageHost, IsDirty);
			OnTabDataChanged(evt);
		}

		protected void OnTabDataChanged(TabPageDataChangedEventArgs eventArgs) {
			if (TabPageDataChanged != null) {
				TabPageDataChanged(this, eventArgs);
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			// Handles F1 the same way as the wizard page: help opens for HelpKey and the key is
			// consumed.
			if (keyData == Keys.F1) {
				OnlineHelp.OpenHelp(this, GetHelpId());
				return true;
			}
			else {
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}

		
		private static ILog Logger { get; set; }

		private void InitControl() {}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Margin = new System.Windows.Forms.Padding(1);
			this.Name = "WizardTabPageBase";
			this.Size = new System.Drawing.Size(300, 250);
			this.ResumeLayout(false);
		}
	}
}
