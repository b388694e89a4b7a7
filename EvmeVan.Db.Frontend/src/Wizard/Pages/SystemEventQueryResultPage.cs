/*
 * Shows the result of a system event query in three views: a tree of controllers, a grid of
 * press-control histories and labels with the queried time range. FillData first runs the base
 * class, then fills all three views from WizardData.SystemEventQueryResult, and then applies a
 * stored grid layout. Picking a node in the tree filters the grid by that node's text and updates
 * the time range label. The grid's sort and column layout is stored in the current template's
 * GridSortCriteriaDictionary under the grid id. It is saved when the layout dialog is confirmed
 * and each time the grid loses focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using log4net;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls.Dialog;
using EvmeVan.Db.Frontend.UI.Controls.Result;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Db.Frontend.UI.ToolBar;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Db.DataQueryModel;

using EvmeVan.Utilities;
using DateTimeConverter = EvmeVan.Utilities.DateTimeConverter;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages {
	internal partial class SystemEventQueryResultPage : WizardPageContentSystemBase {
		private string _gridId;

		/// <summary>
		/// Set once in the static constructor and shared by all instances.
		/// </summary>
		private static ILog Logger { get; set; }

		/// <summary>
		/// Chains to the private constructor, so all controls are built and wired before the owning
		/// sheet is assigned.
		/// </summary>
		public SystemEventQueryResultPage(WizardSheetHost ownerSheet) 
		: this() {
			Sheet = ownerSheet;
		}

		/// <summary>
		/// Reads WizardData.SystemEventQueryResult for all three views, so WizardData must already
		/// hold a result; FillData calls this after base.FillData.
		/// </summary>
		public void LoadDataToControls() {
			// Refresh Labels
			UpdateResultTimeRangeText(WizardData.SystemEventQueryResult);

			// Refresh Grid
			_gridSystemResult.FillData(WizardData.SystemEventQueryResult.GetPressControlHistories());
			

			// Refresh TreeController
			_treeControllerSystemResult.FillData(WizardData.SystemEventQueryResult);
		}

		/// <summary>
		/// The stored layout is applied last, so it acts on a grid that already holds rows.
		/// </summary>
		public override void FillData(SystemEventQueryWizardData wizardData) {
			// Base
			base.FillData(wizardData);

			// Fill data
			LoadDataToControls();

			// Grid configuration
			SetGridConfiguration();
		}

		#region Private

		static SystemEventQueryResultPage() {
			Logger = LogManager.GetLogger(typeof (SystemEventQueryResultPage));
		}

		/// <summary>
		/// InitializeComponent must run first: InitControl reads the Name values the designer sets
		/// and hooks events on the controls it creates.
		/// </summary>
		private SystemEventQueryResultPage()
		: base() {
			InitializeComponent();

			// ToolBarIconList
			InitToolBarIconList();

			// WizardButtonList
			InitWizardButtonList();

			// Control texts
			InitControl();
		}

		/// <summary>
		/// Built from the designer names, e.g. "SystemEventQueryResultPage._gridSystemResult"; the
		/// same pieces form _gridId, so reads in SetGridConfiguration and writes in the handlers
		/// use one key.
		/// </summary>
		private string GridId {
			get {
				return this.Name + "." + _gridSystemResult.Name;
			}
		}

		private void InitControl() {
			HelpKey = OnlineHelpKey.SystemEventResult;
			_gridId = this.Name + "." + _gridSystemResult.Name;

			Text = Resources.StrSearchResult;
			_labelTimeRangeShorten.Text = Resources.StrSystemEventResultList;
			// This text is replaced by UpdateResultTimeRangeText once a result with a period is
			// loaded.
			_labelTimeRange.Text = string.Format(CultureInfo.InvariantCulture, Resources.StrSystemEventsFromTo, 20, 200);
			_buttonConfigGrid.Text = Resources.ButtonGridDetail;

			Dock = DockStyle.Fill;
			splitContainer1.Dock = DockStyle.Fill;
			splitContainer1.Panel1.AutoSize = true;
			splitContainer1.Panel2.AutoSize = true;
			_panelTree.Dock = DockStyle.Fill;
			_panelTree.AutoScroll = true;
			_panelResult.Dock = DockStyle.Fill;
			_panelResult.AutoScroll = true;
			_panelLabels.Dock = DockStyle.Top;
			_panelLabels.AutoScroll = false;
			// Anchored on all sides instead of docked, so the grid panel keeps its designer offset
			// below the label panel and stretches with _panelResult.
			_panelResultGrid.Dock = DockStyle.None;
			_panelResultGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_treeControllerSystemResult.Dock = DockStyle.Fill;
			_gridSystemResult.Dock = DockStyle.Fill;
			splitContainer1.BorderStyle = BorderStyle.Fixed3D;

			_treeControllerSystemResult.AfterSelect += OnTreeControllerProcessResultAfterSelect;
			_buttonConfigGrid.Click += OnButtonConfigGridClick;
			_gridSystemResult.Leave += OnGridSystemResultLeave;
		}

		private void InitToolBarIconList() {
			AddToolBarIconToVisible(ToolBarKey.Backward);
			AddToolBarIconToVisible(ToolBarKey.Forward);
			AddToolBarIconToVisible(ToolBarKey.Help);
		}

		private void InitWizardButtonList() {
			AddWizardButtonToVisible(WizardButtonKey.Backward);
			AddWizardButtonToVisible(WizardButtonKey.Close);
		}

		/// <summary>
		/// On OK, Remove followed by Add replaces any earlier entry for the dialog's key; Remove on
		/// a missing key does nothing. The new layout is then applied to the grid straight away.
		/// </summary>
		private void OnButtonConfigGridClick(object sender, EventArgs e) {
			// OpenDialog
			using (GridSortCriteria gridSortCriteria = new GridSortCriteria(_gridSystemResult, _gridId, _gridSystemResult.ColumnsDontShow)) {
				DialogResult dialogResult = gridSortCriteria.ShowDialog();
				if (dialogResult == DialogResult.OK) {
					// Store configuration
					Dictionary<string, GridSortCriteriaData> dictionary = WizardData.SystemEventQueryTemplateCurrent.SystemEventQueryResultConfiguration.GridSortCriteriaDictionary;
					dictionary.Remove(gridSortCriteria.GridIdentifierName);
					try {
						dictionary.Add(gridSortCriteria.GridIdentifierName, gridSortCriteria.GridSortCriteriaData);
					}
					catch (ArgumentException exception) {
						Logger.Error(exception);
					}

					// Refresh Grid
					GridSortCriteriaData gridSortCriteriaData = gridSortCriteria.GridSortCriteriaData;
					_gridSystemResult.SetGridConfiguration(gridSortCriteriaData);
				}
			}
		}

		/// <summary>
		/// Saves the grid's current layout under _gridId every time focus leaves the grid, so
		/// changes made directly in the grid are kept without the dialog.
		/// </summary>
		private void OnGridSystemResultLeave(object sender, EventArgs e) {
			if (sender == null) {
				Logger.Error("The Grid Leave event has started with null sender object.");
				return;
			}

			
			try {
				GridSortCriteriaData gridSortCriteriaData = GridSortCriteria.GetConfiguration(_gridId, _gridSystemResult);
				// Remove old dictionary entry
				try {
					WizardData.SystemEventQueryTemplateCurrent.SystemEventQueryResultConfiguration.GridSortCriteriaDictionary.Remove(_gridId);
				}
				catch (ArgumentNullException) {
					Logger.Fatal("The Grid identifier is null.");
				}

				// Set new dictionary entry
				try {
					WizardData.SystemEventQueryTemplateCurrent.SystemEventQueryResultConfiguration.GridSortCriteriaDictionary.Add(_gridId, gridSortCriteriaData);
				}
				catch (ArgumentNullException) {
					Logger.Fatal("The Grid identifier is null.");
				}
				catch (ArgumentException) {
					Logger.Fatal("The Grid already contains a Grid configuration with ID=" + _gridId + ".");
				}
			}
			catch (ZentanorDbGridDestroyedException) {
				Logger.Debug("The Grid where to get the configuration is null. This can be caused by closing the Application.");
			}
		}

		/// <summary>
		/// Only the first selected node counts. A controller node filters the grid by its text and
		/// refreshes the time range from its Tag. Any other node, or no selection, removes the
		/// filter.
		/// </summary>
		private void OnTreeControllerProcessResultAfterSelect(object sender, EventArgs e) {
			SelectedNodesCollection selectedNodes = _treeControllerSystemResult.SelectedNodes;
			if (selectedNodes != null && selectedNodes.Count > 0) {
				UltraTreeNode node = selectedNodes[0];
				TreeNodeController treeNodeController = node as TreeNodeController;
				if (treeNodeController != null) {
					// If the Tag is not a SystemEventQueryResult this is null, and the label
					// update only logs and leaves the labels as they are.
					SystemEventQueryResult systemEventQueryResult = treeNodeController.Tag as SystemEventQueryResult;

					_gridSystemResult.SetFilter(treeNodeController.Text);

					UpdateResultTimeRangeText(systemEventQueryResult);
				}
				else {
					_gridSystemResult.ClearFilter();
				}
			}
			else {
				_gridSystemResult.ClearFilter();
			}
		}

		/// <summary>
		/// Without an entry for GridId the grid keeps its designer layout.
		/// </summary>
		private void SetGridConfiguration() {
			Dictionary<string, GridSortCriteriaData> dictionary = WizardData.SystemEventQueryTemplateCurrent.SystemEventQueryResultConfiguration.GridSortCriteriaDictionary;

			// Refresh column width
			try {
				GridSortCriteriaData data = dictionary[GridId];
				// The cast to object makes this a plain reference check and skips any == operator
				// defined on GridSortCriteriaData.
				if ((object)data != null) {
					_gridSystemResult.SetGridConfiguration(data);
				}
			}
			catch (KeyNotFoundException) {
				Logger.Debug("No configuration exists for the Grid.");
			}
		}

		/// <summary>
		/// A null result changes nothing but the log. A result without a Period hides both time
		/// range labels.
		/// </summary>
		private void UpdateResultTimeRangeText(SystemEventQueryResult systemEventQueryResult) {
			if (systemEventQueryResult != null) {
				_labelTimeRangeShorten.Visible = true;
				if (systemEventQueryResult.Period != null) {
					_labelTimeRange.Visible = true;
					UpdateResultTimeRangeText((DateTime) systemEventQueryResult.Period.From, (DateTime) systemEventQueryResult.Period.To);
				}
				else {
					_labelTimeRange.Visible = false;
					_labelTimeRangeShorten.Visible = false;
					Logger.Debug("SystemEventQueryResult 'Period' is null.");
				}
            }
			else {
				Logger.Debug("Parameter 'systemEventQueryResult' is null.");
			}
		}

		/// <summary>
		/// Formats both ends with milliseconds and time zone, then inserts them into the
		/// StrSystemEventsFromTo resource template.
		/// </summary>
		private void UpdateResultTimeRangeText(DateTime from, DateTime to) {
			// Set Text based from & to
			_labelTimeRange.Visible = true;
			string textFrom = DateTimeConverter.ConvertToDateTimeFormatWithMillisecondsTimeZone(from);
			string textTo = DateTimeConverter.ConvertToDateTimeFormatWithMillisecondsTimeZone(to);
			_labelTimeRange.Text = string.Format(CultureInfo.InvariantCulture, Resources.StrSystemEventsFromTo, textFrom, textTo);
		}
		#endregion

    }
}
