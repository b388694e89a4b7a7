/*
 * Base class for wizard pages shown in a WizardSheetHost. Each page keeps two lists, the toolbar
 * icons and the wizard buttons it wants visible; derived pages fill them and the sheet reads them
 * through the getters. Data-change events from tab pages are forwarded by OnTabPageDataChanged as
 * WizardPageDataChanged, with this page as the source. F1 opens online help for the page's
 * HelpKey, and DoAction throws unless a derived class overrides it.
 */
namespace EvmeVan.Db.Frontend.UI.Wizard.Base {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using EvmeVan.Db.Frontend.Help;
	using EvmeVan.Db.Frontend.UI.ToolBar;
	using log4net;

	[ToolboxItem(false)]
	public class WizardPageBase : UserControl, IWizardPage {
		private System.ComponentModel.IContainer components;

		static WizardPageBase() {
			Logger = LogManager.GetLogger(typeof(WizardPageBase));
		}

		public WizardPageBase() {
			InitializeComponent();
			InitControl();
		}

		public WizardPageBase(WizardSheetHost ownerSheet) : this() {
			Sheet = ownerSheet;
		}

		private OnlineHelpKey _helpKey = OnlineHelpKey.Overview;

		private readonly IList<ToolBarKey> _toolBarIconsVisible = new List<ToolBarKey>();

		/// <summary>
		/// Replaces the whole visible-icon list with the given keys. A null list leaves the current
		/// icons unchanged, and an empty list clears them.
		/// </summary>
		public void AddToolBarIconToVisible(IList<ToolBarKey> keys) {
			if (keys == null) {
				Logger.Debug("The 'keys' List is null. So there is nothing to do.");
				return;
			}

			_toolBarIconsVisible.Clear();
			foreach (var key in keys) {
				_toolBarIconsVisible.Add(key);
			}
		}

		private readonly IList<WizardButtonKey> _wizardButtonsVisible = new List<WizardButtonKey>();

		public WizardSheetHost Sheet { get; protected set; }

		public virtual bool CanNext() {
			return true;
		}

		public UserControl ContentUserControl {
			get { return this; }
		}

		public virtual void DoAction() {
			// This method MUST be overriden in a derived Wizard Page Class.
			NotImplementedException except = new NotImplementedException("Method not Implemented. Override this Method.");
			Logger.Error(except);

			// Just throw an exception
			throw except;
		}

		public bool EnabledPage {
			get { return Enabled; }
			set { Enabled = value; }
		}

		public OnlineHelpKey GetHelpId() {
			return HelpKey;
		}

		public IList<ToolBarKey> GetToolBarIconKeys() {
			// Returns the live list, not a copy, so callers holding it also see icons the page
			// adds later.
			return _toolBarIconsVisible;
		}

		public IList<WizardButtonKey> GetWizardButtons() {
			return _wizardButtonsVisible;
		}

		public virtual void ResetToStandard() {}

		public string TitleText {
			get { return Text; }
		}

		public bool VisiblePage {
			get { return Visible; }
			set { Visible = value; }
		}

		public event EventHandler<WizardPageDataChangedEventArgs> WizardPageDataChanged;

		/// <summary>
		/// Unlike the public overload, this appends without clearing the list, so a key added twice
		/// appears twice.
		/// </summary>
		protected void AddToolBarIconToVisible(ToolBarKey key) {
			_toolBarIconsVisible.Add(key);
		}

		protected void AddWizardButtonToVisible(WizardButtonKey key) {
			_wizardButtonsVisible.Add(key);
		}

		/// <summary>
		/// The help key (the separation is needed to allow cerntain help keys adapted to particular situations).
		/// </summary>
		protected OnlineHelpKey HelpKey {
			get { return _helpKey; }
			set { _helpKey = value; }
		}

		protected void OnTabPageDataChanged(object sender, TabPageDataChangedEventArgs e) {
			if (e != null) {
				// Re-raises the tab page's change with this page as the source; a null argument
				// raises nothing.
				var evt = new WizardPageDataChangedEventArgs(this, e.HasDataChanged);
				OnWizardDataChanged(evt);
			}
		}

		protected void OnWizardDataChanged(WizardPageDataChangedEventArgs eventArgs) {
			if (WizardPageDataChanged != null) {
				WizardPageDataChanged(this, eventArgs);
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			// Returning true consumes F1 so it goes no further up the control chain. Help opens
			// for the current HelpKey, which is Overview unless a derived page changes it.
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
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "WizardPageBase";
			this.Size = new System.Drawing.Size(300, 200);
			this.ResumeLayout(false);
		}

		internal delegate void WizardPageDataChangedEventHandler(object sender, WizardPageDataChangedEventArgs e);
	}
}
