/*
 * Hosts an ordered set of wizard pages in one user control and shows one page at a time, with a
 * title header, a toolbar of icon buttons and a bottom row of navigation buttons. Pages are
 * registered with AddPage. Every change of page goes through SetActivePage, which hides the old
 * page, shows the new one, updates the title, toolbar and button states, and raises
 * SelectedPageChanged. Forward and Backward move the index by one; Forward lets a dialog or the
 * current page veto the move and runs an action page once it is shown. PageIndexCurrent and
 * PageIndexOld are the shared state from which WizardDirection and the button rules are derived.
 */
#region
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolTip;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.ToolBar;
using EvmeVan.Db.Frontend.UI.Wizard.Pages;
using EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.Db.Services.DataExport;
using EvmeVan.Utilities;

#endregion


namespace EvmeVan.Db.Frontend.UI.Wizard.Base {
	/// <summary>
	///     User interface
	/// </summary>
	[ToolboxItem(false)]
	public class WizardSheetHost : UserControl, IWizardSheet {
		/// <summary>
		/// One logger shared by all instances, assigned once in the static constructor below.
		/// </summary>
		private static log4net.ILog Logger { get; set; }

		/// <summary>
		/// Created in code rather than by the designer, so InitControl places it over the search
		/// button and adds it to the container; ShowNextOrFinishButton then shows one of the two at
		/// a time.
		/// </summary>
		private readonly ButtonExport _buttonExport = new ButtonExport();
		/// <summary>
		/// List order is navigation order: Forward and Backward step through it by index, and
		/// PageIndexCurrent always refers to a position in it.
		/// </summary>
		private readonly System.Collections.Generic.IList<IWizardPage> _pagesWizard = new System.Collections.Generic.List<IWizardPage>();
		private readonly ToolBarManager _toolBarManager = new ToolBarManager();
		private readonly UltraToolTipManager _toolTipManager = new UltraToolTipManager();
		private readonly WizardButtonManager _wizardButtonManager = new WizardButtonManager();
		/// <summary>
		/// Only stored and exposed through AcceptButton; RefreshWizardButton points it at the
		/// button that matches the current page.
		/// </summary>
		private IButtonControl _acceptButton;
		/// <summary>
		/// Backing delegate for SelectedPageChanged, invoked by OnSelectedPageChangedEventHandler.
		/// </summary>
		private System.EventHandler<SelectedPageChangedEventArgs> _selectedPageChanged;

		static WizardSheetHost() {
			Logger = log4net.LogManager.GetLogger(typeof (WizardSheetHost));
		}

		public WizardSheetHost() {
			this.InitializeComponent();
			// InitControl adds components to this container, so it must exist before that call
			// even when InitializeComponent creates none.
			if (this.components == null) {
				this.components = new System.ComponentModel.Container();
			}

			this.InitControl();
			this.InitToolBarIconManager();
			this.InitWizardButtonManager();
		}


		/// <summary>
		/// Starts as the next icon and is switched by RefreshWizardButton between the export
		/// button, the next icon and the back icon.
		/// </summary>
		public IButtonControl AcceptButton {
			get { return this._acceptButton; }
			private set { this._acceptButton = value; }
		}


		/// <summary>
		/// In the base this only logs; the Close button calls it just before Cancel, so an override
		/// can check for unsaved changes there.
		/// </summary>
		public virtual void CheckChanges() {
			Logger.Debug("Check if there were changes since the last save.");
		}


		/// <summary>
		/// Looks up the list by PageIndexCurrent, which starts at 0 before any page has been
		/// activated.
		/// </summary>
		public IWizardPage CurrentPage {
			get { return this._pagesWizard[this.PageIndexCurrent]; }
		}


		public IDataExportService DataExportService { get; protected set; }


		/// <summary>
		/// Only these four navigation controls change here; the close, reset, export and other
		/// toolbar buttons keep their state.
		/// </summary>
		public void DisableNavigation() {
			this._buttonSearch.Enabled = false;
			this._buttonBack.Enabled = false;
			this._buttonIconNext.Enabled = false;
			this._buttonIconBack.Enabled = false;
		}


		public void EnableNavigation() {
			this._buttonSearch.Enabled = true;
			this._buttonBack.Enabled = true;
			this._buttonIconNext.Enabled = true;
			this._buttonIconBack.Enabled = true;
		}


		public IGlobalConfigurationService GlobalConfigurationService { get; protected set; }


		/// <summary>
		///     DatabaseConnection which the user wants to establish
		/// </summary>
		public DatabaseConnection LocalDatabaseConnection { get; protected set; }


		/// <summary>
		/// Custom accessors combine or remove the handler without a lock.
		/// </summary>
		public event System.EventHandler<SelectedPageChangedEventArgs> SelectedPageChanged {
			add {
				System.EventHandler<SelectedPageChangedEventArgs> handler = this._selectedPageChanged;
				System.EventHandler<SelectedPageChangedEventArgs> assumed;
				// If another thread swapped the field after it was read, CompareExchange returns
				// that newer value, which differs from the one read, so the loop retries on it;
				// the write only succeeds when the field is unchanged.
				do {
					assumed = handler;
					System.EventHandler<SelectedPageChangedEventArgs> combined = (System.EventHandler<SelectedPageChangedEventArgs>) System.Delegate.Combine(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this._selectedPageChanged, combined, assumed);
				} while (handler != assumed);
			}
			remove {
				System.EventHandler<SelectedPageChangedEventArgs> handler = this._selectedPageChanged;
				System.EventHandler<SelectedPageChangedEventArgs> assumed;
				do {
					assumed = handler;
					System.EventHandler<SelectedPageChangedEventArgs> combined = (System.EventHandler<SelectedPageChangedEventArgs>) System.Delegate.Remove(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this._selectedPageChanged, combined, assumed);
				} while (handler != assumed);
			}
		}


		/// <summary>
		/// Base only logs; subclasses override to save under a new name.
		/// </summary>
		public virtual void SaveTemplateAs() {
			Logger.Debug("Click on Save Template As Button.");
		}


		/// <summary>
		/// An equal old and current index also counts as Backward, which is the case on the first
		/// activation of page 0 from the Load handler.
		/// </summary>
		public WizardDirection WizardDirection {
			get {
				if (this.PageIndexOld < this.PageIndexCurrent) {
					return EvmeVan.Db.Frontend.UI.Wizard.Base.WizardDirection.Forward;
				}
				return EvmeVan.Db.Frontend.UI.Wizard.Base.WizardDirection.Backward;
			}
		}


		public System.Collections.Generic.IList<IWizardPage> WizardPages {
			get { return this._pagesWizard; }
		}


		/// <summary>
		/// A null page is only logged. A new page starts hidden, and its control goes into the page
		/// panel so SetActivePage can toggle it through VisiblePage.
		/// </summary>
		public void AddPage(IWizardPage page) {
			if (page != null) {
				page.VisiblePage = false;
				this._pagesWizard.Add(page);
				var panelWizard = this._panelWizardPage.ClientArea;
				panelWizard.Controls.Add(page.ContentUserControl);
			}
			else {
				if (Logger.IsWarnEnabled) {
					Logger.Warn("Page is null.");
				}
			}
		}


		/// <summary>
		/// Does nothing on the first page; otherwise SetActivePage may step back once more past a
		/// progress bar page.
		/// </summary>
		public virtual void Backward() {
			int pageIndexNew = this.PageIndexCurrent;
			Logger.Debug("Current Page Index=" + pageIndexNew);
			if (pageIndexNew > 0) {
				pageIndexNew--;
				this.SetActivePage(pageIndexNew);
			}
		}


		/// <summary>
		/// Closing the wizard means disposing the parent control; without a parent an error box is
		/// shown and nothing is disposed.
		/// </summary>
		public virtual void Cancel() {
			if (this.Parent == null) {
				if (Logger.IsFatalEnabled) {
					Logger.Fatal("The Sheet Host has no Parent configured which is need to close the Wizard.");
				}
				ModalMessageBox.ShowErrorMessage(this, "Can not close the Wizard.", Resources.AppName);
			}
			else {
				this.Parent.Dispose();
			}
		}


		/// <summary>
		/// Order of checks: a confirmation dialog on the time and quality search tab, then the
		/// page's CanNext; either can stop the move before any index changes.
		/// </summary>
		public virtual void Forward() {
			int pageIndexNew = this.PageIndexCurrent;
			int maxWizardPages = this._pagesWizard.Count - 1;
			IWizardPage page = this._pagesWizard[pageIndexNew];

			// Only when the current page is the query definition page and its active tab is the
			// time and quality criteria tab; answering No aborts Forward.
			var processResultQueryDefinitionPage = page as ProcessResultQueryDefinitionPage;
			if (processResultQueryDefinitionPage != null) {
				var tabPageSearchCriteriaControllerTimeQuality = processResultQueryDefinitionPage.GetActivePage() as TabPageSearchCriteriaControllerTimeQuality;
				if (tabPageSearchCriteriaControllerTimeQuality != null) {
					System.Windows.Forms.DialogResult result = tabPageSearchCriteriaControllerTimeQuality.ShowSearchCriteriaDependenciesDialogYesNo();
					if (result.Equals(DialogResult.No)) {
						return;
					}
				}
			}

			if (!page.CanNext()) {
				if (Logger.IsDebugEnabled) {
					Logger.Debug("Can not go forward from Page " + page.TitleText);
				}
				return;
			}

			// On the last page the index stays the same, so the check below looks at the page
			// already shown.
			if (pageIndexNew < maxWizardPages) {
				pageIndexNew++;
				this.SetActivePage(pageIndexNew);
			}
			// An action page is started after SetActivePage has shown it and disabled all buttons.
			IWizardPage newCurrentPage = this._pagesWizard[pageIndexNew];
			if (newCurrentPage is IWizardActionPage) {
				this.StartAction(newCurrentPage);
			}
		}


		public virtual void Help() {
			Logger.Debug("Click on Help Button.");

			if (this.CurrentPage != null) {
				OnlineHelp.OpenHelp(this, this.CurrentPage.GetHelpId());
			}
		}


		/// <summary>
		/// ResetDataClass runs first and throws in the base, so a subclass must override it before
		/// any page is reset.
		/// </summary>
		public void ResetToStandard() {
			this.ResetDataClass();
			foreach (IWizardPage wizardPage in this.WizardPages) {
				wizardPage.ResetToStandard();
			}
		}


		public virtual void SaveTemplate() {
			Logger.Debug("Click on Save Template Button.");
		}


		/// <summary>
		/// Indexes outside 0 to Count - 1 are ignored, e.g. with 3 pages only 0, 1 and 2 switch the
		/// page.
		/// </summary>
		public void SetStartPage(int index) {
			int maxWizardPages = this.WizardPages.Count - 1;
			if (index <= maxWizardPages && index >= 0) {
				this.SetActivePage(index);
			}
		}


		/// <summary>
		/// Fills a missing period from the current week: the start falls back to StartOfWeek of
		/// now, and the end to start plus four days. Null criteria are ignored.
		/// </summary>
		protected static void PresetDateTimeRange(SearchCriteriaDateTime searchCriteriaDateTime) {
			if (searchCriteriaDateTime == null) {
				return;
			}

			// Reset PeriodStart if no valid start and end date is available
			DateTime periodStart = searchCriteriaDateTime.ToOriginalPeriodStart();
			// A start equal to the minimum or maximum date counts as unset; the milliseconds are
			// then removed so the stored value is whole seconds.
			if (periodStart.IsMinDate() || periodStart.IsMaxDate()) {
				periodStart = DateTime.Now.StartOfWeek();
				periodStart = periodStart.AddMilliseconds(-periodStart.Millisecond);
				searchCriteriaDateTime.PeriodStart = periodStart;
			}

			DateTime periodEnd = searchCriteriaDateTime.ToOriginalPeriodEnd();
			if (periodEnd.IsMinDate() || periodEnd.IsMaxDate()) {
				// The end is based on periodStart, which is the stored start if it was valid and
				// the new default otherwise; e.g. a start of day D 00:00 gives an end of day D+4
				// 00:00.
				periodEnd = periodStart.AddDays(4);
				periodEnd = periodEnd.AddMilliseconds(-periodEnd.Millisecond);
				searchCriteriaDateTime.PeriodEnd = periodEnd;
			}
		}


		/// <summary>
		/// Raises SelectedPageChanged with this control as sender when at least one handler is
		/// attached.
		/// </summary>
		protected void OnSelectedPageChangedEventHandler(SelectedPageChangedEventArgs e) {
			if (this._selectedPageChanged != null) {
				this._selectedPageChanged(this, e);
			}
		}


		/// <summary>
		/// Only logs the dirty flag; null arguments are ignored.
		/// </summary>
		protected void OnWizardPageDataChanged(object sender, WizardPageDataChangedEventArgs e) {
			if (e != null) {
				Logger.Debug("IsDirty=" + e.HasDataChanged);
			}
		}


		/// <summary>
		/// Wired to Load in InitControl; shows the first page once the control loads.
		/// </summary>
		protected void OnWizardSheetHostLoad(object sender, System.EventArgs e) {
			this.SetActivePage(0);
		}


		/// <summary>
		/// Set only in SetActivePage, which moves the current index into PageIndexOld before
		/// assigning the new one.
		/// </summary>
		protected int PageIndexCurrent { get; set; }
		protected int PageIndexOld { get; set; }

		/// <summary>
		///     Handles special keyboard functions
		/// </summary>
		/// <param name="msg">Windows message, by reference</param>
		/// <param name="keyData">requested key combination</param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData) {
			// F1 opens the help for the current page and returns true, so the key is not handled
			// any further; other keys go to the base.
			switch (keyData) {
				case System.Windows.Forms.Keys.F1:
					this.Help();
					return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}


		/// <summary>
		/// Subclasses must override this to reset their data; the base logs and throws
		/// NotImplementedException.
		/// </summary>
		protected virtual void ResetDataClass() {
			var exception = new NotImplementedException("Override this Method.");
			Logger.Error(exception);
			throw exception;
		}


		protected void ShrinkToolBar() {
			this._toolBarManager.ShrinkToolBar();
		}


		private void InitControl() {
			// Adding these to the container lets Dispose release them together with it.
			this.components.Add(this._buttonExport);
			this.components.Add(this._toolTipManager);

			// event handling
			this.Load += this.OnWizardSheetHostLoad;

			// Initialize AccceptButton
			this.AcceptButton = this._buttonIconNext;

			this._buttonClose.Text = Resources.ButtonClose;
			this._buttonSetBackToStandard.Text = Resources.ButtonSetBackToStandard;
			this._buttonBack.Text = Resources.ButtonBack;
			this._buttonSearch.Text = Resources.ButtonSearch;
			// Hidden until a result or export definition page appears; its click runs Forward,
			// just like the search button.
			this._buttonExport.Visible = false;
			this._buttonExport.Enabled = true;
			this._buttonExport.Click += this.OnButtonNextClick;
			// Same position, tab index and size as the search button, so swapping their visibility
			// looks like one button changing.
			this._buttonExport.Location = this._buttonSearch.Location;
			this._buttonExport.TabIndex = this._buttonSearch.TabIndex;
			this._buttonExport.Size = this._buttonSearch.Size;
			this._panelReset.ClientArea.Controls.Add(this._buttonExport);

			var backwardIcon = this._buttonIconBack;
			backwardIcon.Click += this.OnPictureBoxBackClick;

			var forwardIcon = this._buttonIconNext;
			forwardIcon.Click += this.OnPictureBoxNextClick;

			var helpIcon = this._buttonIconHelp;
			helpIcon.Click += this.OnPictureBoxHelpClick;

			var saveIcon = this._buttonIconSave;
			saveIcon.Click += this.OnPictureBoxSaveTemplateClick;

			var saveAsIcon = this._buttonIconSaveAs;
			saveAsIcon.Click += this.OnPictureBoxSaveAsTemplateClick;

			// Each icon button gets a tooltip taken from the resource strings.
			var toolTipInfo = new UltraToolTipInfo() {ToolTipText = Resources.ButtonBack};
			this._toolTipManager.SetUltraToolTip(this._buttonIconBack, toolTipInfo);

			toolTipInfo = new UltraToolTipInfo() {ToolTipText = Resources.ButtonNext};
			this._toolTipManager.SetUltraToolTip(this._buttonIconNext, toolTipInfo);

			toolTipInfo = new UltraToolTipInfo() {ToolTipText = Resources.ButtonHelp};
			this._toolTipManager.SetUltraToolTip(this._buttonIconHelp, toolTipInfo);

			toolTipInfo = new UltraToolTipInfo() {ToolTipText = Resources.ButtonSaveTemplate};
			this._toolTipManager.SetUltraToolTip(this._buttonIconSave, toolTipInfo);

			toolTipInfo = new UltraToolTipInfo() {ToolTipText = Resources.ButtonSaveTemplateAs};
			this._toolTipManager.SetUltraToolTip(this._buttonIconSaveAs, toolTipInfo);
		}


		/// <summary>
		/// Registers each icon under a key; SetActivePage passes each page's GetToolBarIconKeys to
		/// this manager.
		/// </summary>
		private void InitToolBarIconManager() {
			this._toolBarManager.AddIcon(ToolBarKey.Backward, this._buttonIconBack);
			this._toolBarManager.AddIcon(ToolBarKey.Forward, this._buttonIconNext);
			this._toolBarManager.AddIcon(ToolBarKey.Help, this._buttonIconHelp);
			this._toolBarManager.AddIcon(ToolBarKey.Save, this._buttonIconSave);
			this._toolBarManager.AddIcon(ToolBarKey.SaveAs, this._buttonIconSaveAs);
		}


		/// <summary>
		/// Registers the bottom buttons under keys; SetActivePage passes each page's
		/// GetWizardButtons to this manager.
		/// </summary>
		private void InitWizardButtonManager() {
			this._wizardButtonManager.AddIcon(WizardButtonKey.Backward, this._buttonBack);
			this._wizardButtonManager.AddIcon(WizardButtonKey.Close, this._buttonClose);
			this._wizardButtonManager.AddIcon(WizardButtonKey.Export, this._buttonExport);
			this._wizardButtonManager.AddIcon(WizardButtonKey.Search, this._buttonSearch);
			this._wizardButtonManager.AddIcon(WizardButtonKey.Reset, this._buttonSetBackToStandard);
		}


		private void OnButtonBackClick(object sender, System.EventArgs e) {
			this.Backward();
		}


		/// <summary>
		/// Runs CheckChanges before Cancel so an override can act before the parent is disposed.
		/// </summary>
		private void OnButtonCancelClick(object sender, System.EventArgs e) {
			this.CheckChanges();
			this.Cancel();
		}


		private void OnButtonNextClick(object sender, System.EventArgs e) {
			this.Forward();
		}


		private void OnButtonResetClick(object sender, System.EventArgs e) {
			this.ResetToStandard();
		}


		private void OnPictureBoxBackClick(object sender, System.EventArgs e) {
			this.Backward();
		}


		private void OnPictureBoxHelpClick(object sender, System.EventArgs e) {
			this.Help();
		}


		private void OnPictureBoxNextClick(object sender, System.EventArgs e) {
			this.Forward();
		}


		private void OnPictureBoxSaveAsTemplateClick(object sender, System.EventArgs e) {
			this.SaveTemplateAs();
		}


		private void OnPictureBoxSaveTemplateClick(object sender, System.EventArgs e) {
			this.SaveTemplate();
		}


		/// <summary>
		/// The reset button is visible and enabled only on the first page.
		/// </summary>
		private void RefreshResetButton(int pageIndexCurrent) {
			bool active = (pageIndexCurrent == 0);
			this._buttonSetBackToStandard.Visible = active;
			this._buttonSetBackToStandard.Enabled = active;
		}


		/// <summary>
		/// Sets button states for a non-action page; e.g. with 3 pages at index 2, back is enabled,
		/// search and next are disabled, and the back icon becomes AcceptButton.
		/// </summary>
		private void RefreshWizardButton(int indexNew) {
			int maxWizardPages = this.WizardPages.Count - 1;

			// Back is possible from any page after the first.
			if (indexNew > 0) {
				this._buttonIconBack.Enabled = true;
				this._buttonBack.Enabled = true;
			}
			else {
				this._buttonIconBack.Enabled = false;
				this._buttonBack.Enabled = false;
			}

			if (indexNew < maxWizardPages) {
				this._buttonSearch.Enabled = true;
				this._buttonIconNext.Enabled = true;
			}
			else {
				this._buttonSearch.Enabled = false;
				this._buttonIconNext.Enabled = false;
			}

			IWizardPage newCurrentPage = this._pagesWizard[indexNew];
			// Result and export definition pages replace Search with Export and make it the accept
			// button, whatever their index.
			if (newCurrentPage is ProcessResultQueryResultPage || newCurrentPage is ProcessResultExportDefinitionPage) {
				this.ShowNextOrFinishButton(this._buttonExport);
				this.AcceptButton = this._buttonExport;
			}
			else {
				// Any other page on the last index has no next step, so the back icon becomes the
				// accept button.
				if (indexNew == maxWizardPages) {
					this.AcceptButton = this._buttonIconBack;
				}
				else {
					this.ShowNextOrFinishButton(this._buttonSearch);
					this.AcceptButton = this._buttonIconNext;
				}
			}
		}


		/// <summary>
		/// Callers must pass an index within the list; the method does nothing while no pages
		/// exist.
		/// </summary>
		private void SetActivePage(int indexPageNew) {
			if (this.WizardPages.Count > 0) {
				// The old page is hidden before the new one is looked up, so only one page is
				// visible at a time.
				this.PageIndexOld = this.PageIndexCurrent;
				IWizardPage oldCurrentPage = this.WizardPages[this.PageIndexOld];
				oldCurrentPage.VisiblePage = false;

				IWizardPage newCurrentPage = this.WizardPages[indexPageNew];
				this.PageIndexCurrent = indexPageNew;

				// A progress bar page is skipped when moving back; PageIndexCurrent already holds
				// its index, so Backward steps one further, e.g. from 2 past a progress page at 1
				// to 0.
				if ((newCurrentPage is WizardPageProgressBar) && this.WizardDirection.Equals(WizardDirection.Backward)) {
					this.Backward();
					return;
				}

				newCurrentPage.VisiblePage = true;

				this._labelSheetTitle.Text = newCurrentPage.TitleText;
				// The label sizes itself to the title, and the panel grows to fit it, e.g. a label
				// 85 wide gives a panel 135 wide.
				this._panelTitle.Width = this._labelSheetTitle.Width + 50;
				this._toolBarManager.ActivateToolBarIcons(newCurrentPage.GetToolBarIconKeys());

				// True only when page 0 is activated while already current, as on the first Load.
				if ((indexPageNew == 0) && (this.PageIndexOld == this.PageIndexCurrent)) {
					this.ShrinkToolBar();
				}

				this._wizardButtonManager.ActivateWizardButtons(newCurrentPage.GetWizardButtons());
				// While an action page runs, every toolbar and wizard button is disabled; the
				// refresh methods below run only for other pages.
				if (newCurrentPage is IWizardActionPage) {
					this._toolBarManager.EnableAllButtons(false);
					this._wizardButtonManager.EnableAllButtons(false);
				}
				else {
					this._toolBarManager.EnableAllButtons(true);
					this._wizardButtonManager.EnableAllButtons(true);
					this.RefreshWizardButton(this.PageIndexCurrent);
					this.RefreshResetButton(this.PageIndexCurrent);
				}

				// Focus moves into the new page's content before listeners are told about the
				// change.
				newCurrentPage.ContentUserControl.Focus();

				// Listeners receive the old and new indexes after all state has been updated.
				var e = new SelectedPageChangedEventArgs(this.PageIndexOld, this.PageIndexCurrent);
				this.OnSelectedPageChangedEventHandler(e);
			}
		}


		/// <summary>
		///     Shows the Next button if "Export Results" is not needed. Shows the Finish button if "Export Results" is needed.
		/// </summary>
		/// <param name="button">Next or Finish Button</param>
		private void ShowNextOrFinishButton(UltraButton button) {
			// Finish Button should be visible
			if (button == this._buttonExport) {
				// Only the two known buttons are handled; any other button changes nothing.
				this._buttonSearch.Visible = false;
				this._buttonExport.Visible = true;
			}
				// because the next Button should be the Default Button
			else if (button == this._buttonSearch) {
				this._buttonSearch.Visible = true;
				this._buttonExport.Visible = false;
			}
		}


		/// <summary>
		/// Runs the page's ActionDelegate if the page is an IWizardActionPage; other pages are
		/// ignored.
		/// </summary>
		private void StartAction(IWizardPage page) {
			Logger.Debug("Start Action of Page " + page.TitleText);
			var purchasingWizardActionPage = page as IWizardActionPage;

			if (purchasingWizardActionPage != null) {
				purchasingWizardActionPage.ActionDelegate();
			}
		}

		#region Components Designer generated code
		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			// The container holds the export button and the tooltip manager added in InitControl.
			if (disposing && components != null) {
				components.Dispose();
			}

			if (this._pagesWizard != null) {
				this._pagesWizard.GetEnumerator().Dispose();
			}

			if (this._toolTipManager != null) {
				this._toolTipManager.Dispose();
			}

			if (this._toolBarManager != null) {
				this._toolBarManager.Dispose();
			}

			base.Dispose(disposing);
		}


		/// <summary>
		/// Builds the layout: a header docked at the top with the title and toolbar panels, a
		/// bottom panel with the navigation buttons, and a page panel filling the rest. The fill
		/// panel is added first, so the docked header and footer take their space before it.
		/// </summary>
		private void InitializeComponent() {
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardSheetHost));
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			this._buttonClose = new Infragistics.Win.Misc.UltraButton();
			this._panelToolbar = new Infragistics.Win.Misc.UltraPanel();
			this._buttonIconHelp = new Infragistics.Win.Misc.UltraButton();
			this._buttonIconSaveAs = new Infragistics.Win.Misc.UltraButton();
			this._buttonIconSave = new Infragistics.Win.Misc.UltraButton();
			this._buttonIconNext = new Infragistics.Win.Misc.UltraButton();
			this._buttonIconBack = new Infragistics.Win.Misc.UltraButton();
			this._panelWizardPage = new Infragistics.Win.Misc.UltraPanel();
			this._labelSheetTitle = new Infragistics.Win.Misc.UltraLabel();
			this._buttonSetBackToStandard = new Infragistics.Win.Misc.UltraButton();
			this._panelReset = new Infragistics.Win.Misc.UltraPanel();
			this._buttonBack = new ButtonBack();
			this._buttonSearch = new ButtonSearch();
			this._panelTitle = new Infragistics.Win.Misc.UltraPanel();
			this._panelHeader = new Infragistics.Win.Misc.UltraPanel();
			this._panelToolbar.ClientArea.SuspendLayout();
			this._panelToolbar.SuspendLayout();
			this._panelWizardPage.SuspendLayout();
			this._panelReset.ClientArea.SuspendLayout();
			this._panelReset.SuspendLayout();
			this._panelTitle.ClientArea.SuspendLayout();
			this._panelTitle.SuspendLayout();
			this._panelHeader.ClientArea.SuspendLayout();
			this._panelHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// _buttonClose
			// 
			this._buttonClose.Location = new System.Drawing.Point(565, 4);
			this._buttonClose.Name = "_buttonClose";
			this._buttonClose.Size = new System.Drawing.Size(75, 23);
			this._buttonClose.TabIndex = 3;
			this._buttonClose.Text = "Close";
			this._buttonClose.Click += new System.EventHandler(this.OnButtonCancelClick);
			// 
			// _panelToolbar
			// 
			// 
			// _panelToolbar.ClientArea
			// 
			this._panelToolbar.ClientArea.Controls.Add(this._buttonIconHelp);
			this._panelToolbar.ClientArea.Controls.Add(this._buttonIconSaveAs);
			this._panelToolbar.ClientArea.Controls.Add(this._buttonIconSave);
			this._panelToolbar.ClientArea.Controls.Add(this._buttonIconNext);
			this._panelToolbar.ClientArea.Controls.Add(this._buttonIconBack);
			this._panelToolbar.Dock = System.Windows.Forms.DockStyle.Left;
			this._panelToolbar.Location = new System.Drawing.Point(104, 0);
			this._panelToolbar.Name = "_panelToolbar";
			this._panelToolbar.Size = new System.Drawing.Size(231, 45);
			this._panelToolbar.TabIndex = 0;
			// 
			// _buttonIconHelp
			// 
			appearance1.Image = global::EvmeVan.Db.Frontend.Properties.Resources.Help16;
			appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this._buttonIconHelp.Appearance = appearance1;
			this._buttonIconHelp.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this._buttonIconHelp.Location = new System.Drawing.Point(174, 8);
			this._buttonIconHelp.Name = "_buttonIconHelp";
			this._buttonIconHelp.Size = new System.Drawing.Size(36, 28);
			this._buttonIconHelp.TabIndex = 4;
			// 
			// _buttonIconSaveAs
			// 
			appearance2.Image = global::EvmeVan.Db.Frontend.Properties.Resources.SaveQueryTemplateAs161;
			appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this._buttonIconSaveAs.Appearance = appearance2;
			this._buttonIconSaveAs.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this._buttonIconSaveAs.Location = new System.Drawing.Point(132, 8);
			this._buttonIconSaveAs.Name = "_buttonIconSaveAs";
			this._buttonIconSaveAs.Size = new System.Drawing.Size(36, 28);
			this._buttonIconSaveAs.TabIndex = 3;
			// 
			// _buttonIconSave
			// 
			appearance3.Image = global::EvmeVan.Db.Frontend.Properties.Resources.SaveQueryTemplate162;
			appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this._buttonIconSave.Appearance = appearance3;
			this._buttonIconSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this._buttonIconSave.Location = new System.Drawing.Point(90, 8);
			this._buttonIconSave.Name = "_buttonIconSave";
			this._buttonIconSave.Size = new System.Drawing.Size(36, 28);
			this._buttonIconSave.TabIndex = 2;
			// 
			// _buttonIconNext
			// 
			appearance4.Image = global::EvmeVan.Db.Frontend.Properties.Resources.NavigateFwd16;
			appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this._buttonIconNext.Appearance = appearance4;
			this._buttonIconNext.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this._buttonIconNext.Location = new System.Drawing.Point(48, 8);
			this._buttonIconNext.Name = "_buttonIconNext";
			this._buttonIconNext.Size = new System.Drawing.Size(36, 28);
			this._buttonIconNext.TabIndex = 1;
			// 
			// _buttonIconBack
			// 
			appearance5.Image = global::EvmeVan.Db.Frontend.Properties.Resources.NavigateBack16;
			appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this._buttonIconBack.Appearance = appearance5;
			this._buttonIconBack.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this._buttonIconBack.Location = new System.Drawing.Point(6, 8);
			this._buttonIconBack.Name = "_buttonIconBack";
			this._buttonIconBack.Size = new System.Drawing.Size(36, 28);
			this._buttonIconBack.TabIndex = 0;
			// 
			// _panelWizardPage
			// 
			this._panelWizardPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelWizardPage.Location = new System.Drawing.Point(0, 45);
			this._panelWizardPage.Name = "_panelWizardPage";
			this._panelWizardPage.Size = new System.Drawing.Size(700, 420);
			this._panelWizardPage.TabIndex = 1;
			// 
			// _labelSheetTitle
			// 
			this._labelSheetTitle.AutoSize = true;
			this._labelSheetTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this._labelSheetTitle.Location = new System.Drawing.Point(9, 11);
			this._labelSheetTitle.Name = "_labelSheetTitle";
			this._labelSheetTitle.Size = new System.Drawing.Size(85, 21);
			this._labelSheetTitle.TabIndex = 0;
			this._labelSheetTitle.Text = "Label Title";
			// 
			// _buttonSetBackToStandard
			// 
			this._buttonSetBackToStandard.Location = new System.Drawing.Point(9, 4);
			this._buttonSetBackToStandard.Name = "_buttonSetBackToStandard";
			this._buttonSetBackToStandard.Size = new System.Drawing.Size(205, 23);
			this._buttonSetBackToStandard.TabIndex = 0;
			this._buttonSetBackToStandard.Text = "Set back to standard";
			this._buttonSetBackToStandard.Click += new System.EventHandler(this.OnButtonResetClick);
			// 
			// _panelReset
			// 
			// 
			// _panelReset.ClientArea
			// 
			this._panelReset.ClientArea.Controls.Add(this._buttonBack);
			this._panelReset.ClientArea.Controls.Add(this._buttonClose);
			this._panelReset.ClientArea.Controls.Add(this._buttonSetBackToStandard);
			this._panelReset.ClientArea.Controls.Add(this._buttonSearch);
			this._panelReset.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._panelReset.Location = new System.Drawing.Point(0, 465);
			this._panelReset.Name = "_panelReset";
			this._panelReset.Size = new System.Drawing.Size(700, 35);
			this._panelReset.TabIndex = 2;
			// 
			// _buttonBack
			// 
			appearance6.Image = ((object) (resources.GetObject("appearance6.Image")));
			this._buttonBack.Appearance = appearance6;
			this._buttonBack.Location = new System.Drawing.Point(376, 4);
			this._buttonBack.Name = "_buttonBack";
			this._buttonBack.Size = new System.Drawing.Size(75, 23);
			this._buttonBack.TabIndex = 1;
			this._buttonBack.Text = "Back";
			this._buttonBack.Click += new System.EventHandler(this.OnButtonBackClick);
			// 
			// _buttonSearch
			// 
			appearance7.Image = ((object) (resources.GetObject("appearance7.Image")));
			appearance7.ImageHAlign = Infragistics.Win.HAlign.Right;
			this._buttonSearch.Appearance = appearance7;
			this._buttonSearch.Location = new System.Drawing.Point(470, 4);
			this._buttonSearch.Name = "_buttonSearch";
			this._buttonSearch.Size = new System.Drawing.Size(75, 23);
			this._buttonSearch.TabIndex = 2;
			this._buttonSearch.Text = "Search";
			this._buttonSearch.Click += new System.EventHandler(this.OnButtonNextClick);
			// 
			// _panelTitle
			// 
			// 
			// _panelTitle.ClientArea
			// 
			this._panelTitle.ClientArea.Controls.Add(this._labelSheetTitle);
			this._panelTitle.Dock = System.Windows.Forms.DockStyle.Left;
			this._panelTitle.Location = new System.Drawing.Point(0, 0);
			this._panelTitle.Name = "_panelTitle";
			this._panelTitle.Size = new System.Drawing.Size(104, 45);
			this._panelTitle.TabIndex = 1;
			// 
			// _panelHeader
			// 
			// 
			// _panelHeader.ClientArea
			// 
			this._panelHeader.ClientArea.Controls.Add(this._panelToolbar);
			this._panelHeader.ClientArea.Controls.Add(this._panelTitle);
			this._panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this._panelHeader.Location = new System.Drawing.Point(0, 0);
			this._panelHeader.Name = "_panelHeader";
			this._panelHeader.Size = new System.Drawing.Size(700, 45);
			this._panelHeader.TabIndex = 0;
			// 
			// WizardSheetHost
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._panelWizardPage);
			this.Controls.Add(this._panelReset);
			this.Controls.Add(this._panelHeader);
			this.Name = "WizardSheetHost";
			this.Size = new System.Drawing.Size(700, 500);
			this._panelToolbar.ClientArea.ResumeLayout(false);
			this._panelToolbar.ResumeLayout(false);
			this._panelWizardPage.ResumeLayout(false);
			this._panelReset.ClientArea.ResumeLayout(false);
			this._panelReset.ResumeLayout(false);
			this._panelTitle.ClientArea.ResumeLayout(false);
			this._panelTitle.ClientArea.PerformLayout();
			this._panelTitle.ResumeLayout(false);
			this._panelHeader.ClientArea.ResumeLayout(false);
			this._panelHeader.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region variables for Controls
		/// <summary>
		/// Assigned in the constructor when InitializeComponent leaves it null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.Misc.UltraPanel _panelToolbar;
		private Infragistics.Win.Misc.UltraPanel _panelWizardPage;
		private Infragistics.Win.Misc.UltraButton _buttonClose;
		private ButtonSearch _buttonSearch;
		private Infragistics.Win.Misc.UltraLabel _labelSheetTitle;
		private Infragistics.Win.Misc.UltraButton _buttonSetBackToStandard;
		private Infragistics.Win.Misc.UltraPanel _panelReset;
		private ButtonBack _buttonBack;
		private Infragistics.Win.Misc.UltraPanel _panelTitle;
		private Infragistics.Win.Misc.UltraPanel _panelHeader;
		private Infragistics.Win.Misc.UltraButton _buttonIconBack;
		private Infragistics.Win.Misc.UltraButton _buttonIconHelp;
		private Infragistics.Win.Misc.UltraButton _buttonIconSaveAs;
		private Infragistics.Win.Misc.UltraButton _buttonIconSave;
		private Infragistics.Win.Misc.UltraButton _buttonIconNext;
		#endregion
	}
}
