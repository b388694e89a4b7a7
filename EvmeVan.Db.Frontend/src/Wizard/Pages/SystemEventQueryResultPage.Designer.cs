namespace EvmeVan.Db.Frontend.UI.Wizard.Pages {
    partial class SystemEventQueryResultPage {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTree.Override _treeControllerSystemResultOverride = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinGrid.UltraGridBand _gridSystemResultBand_1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _gridSystemResultBand_1_Column_1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colController");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _gridSystemResultBand_1_Column_2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _gridSystemResultBand_1_Column_3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colImage");
            Infragistics.Win.Appearance _gridSystemResultBand_1_Column_3_Appearance = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemEventQueryResultPage));
            Infragistics.Win.UltraWinGrid.UltraGridColumn _gridSystemResultBand_1_Column_4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colTime", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _gridSystemResultBand_1_Column_5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colTypeText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _gridSystemResultBand_1_Column_6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colTimeController");
            Infragistics.Win.Appearance _gridSystemResultAppearance_1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _gridSystemResultAppearance_2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _gridSystemResultAppearance_3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _gridSystemResultAppearance_4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _gridSystemResultAppearance_5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _gridSystemResultAppearance_6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _gridSystemResultAppearance_7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _gridSystemResultAppearance_8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _gridSystemResultAppearance_9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _gridSystemResultAppearance_10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _labelTimeRangeAppearance_1 = new Infragistics.Win.Appearance();
            this._treeControllerSystemResult = new EvmeVan.Db.Frontend.UI.Controls.Result.TreeControllerSystemResult(this.components);
            this._gridSystemResult = new EvmeVan.Db.Frontend.UI.Controls.Result.GridSystemResult(this.components);
            this._panelLabels = new Infragistics.Win.Misc.UltraPanel();
            this._buttonConfigGrid = new Infragistics.Win.Misc.UltraButton();
            this._labelTimeRangeShorten = new Infragistics.Win.Misc.UltraLabel();
            this._labelTimeRange = new Infragistics.Win.Misc.UltraLabel();
            this._panelTree = new Infragistics.Win.Misc.UltraPanel();
            this._panelResult = new Infragistics.Win.Misc.UltraPanel();
            this._panelResultGrid = new Infragistics.Win.Misc.UltraPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this._treeControllerSystemResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridSystemResult)).BeginInit();
            this._panelLabels.ClientArea.SuspendLayout();
            this._panelLabels.SuspendLayout();
            this._panelTree.ClientArea.SuspendLayout();
            this._panelTree.SuspendLayout();
            this._panelResult.ClientArea.SuspendLayout();
            this._panelResult.SuspendLayout();
            this._panelResultGrid.ClientArea.SuspendLayout();
            this._panelResultGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _treeControllerSystemResult
            // 
            this._treeControllerSystemResult.AutoScrollHorizontal = Infragistics.Win.DefaultableBoolean.True;
            this._treeControllerSystemResult.HideSelection = false;
            this._treeControllerSystemResult.Location = new System.Drawing.Point(3, 3);
            this._treeControllerSystemResult.Margin = new System.Windows.Forms.Padding(1);
            this._treeControllerSystemResult.Name = "_treeControllerSystemResult";
            _treeControllerSystemResultOverride.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            this._treeControllerSystemResult.Override = _treeControllerSystemResultOverride;
            this._treeControllerSystemResult.Size = new System.Drawing.Size(183, 491);
            this._treeControllerSystemResult.TabIndex = 0;
            // 
            // _gridSystemResult
            // 
            this._gridSystemResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._gridSystemResult.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            _gridSystemResultBand_1_Column_1.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            _gridSystemResultBand_1_Column_1.Header.Caption = "Control";
            _gridSystemResultBand_1_Column_1.Header.VisiblePosition = 1;
            _gridSystemResultBand_1_Column_2.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            _gridSystemResultBand_1_Column_2.Header.VisiblePosition = 5;
            _gridSystemResultBand_1_Column_2.Hidden = true;
            _gridSystemResultBand_1_Column_3_Appearance.Image = ((object)(resources.GetObject("appearance1.Image")));
            _gridSystemResultBand_1_Column_3_Appearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            _gridSystemResultBand_1_Column_3_Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            _gridSystemResultBand_1_Column_3.CellAppearance = _gridSystemResultBand_1_Column_3_Appearance;
            _gridSystemResultBand_1_Column_3.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            _gridSystemResultBand_1_Column_3.Header.Caption = "Icon";
            _gridSystemResultBand_1_Column_3.Header.VisiblePosition = 0;
            _gridSystemResultBand_1_Column_4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            _gridSystemResultBand_1_Column_4.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            _gridSystemResultBand_1_Column_4.Format = "dd.MM.yyyy HH:mm:ss.fff zz";
            _gridSystemResultBand_1_Column_4.Header.Caption = "Time";
            _gridSystemResultBand_1_Column_4.Header.VisiblePosition = 2;
            _gridSystemResultBand_1_Column_4.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DateTimeWithoutDropDown;
            _gridSystemResultBand_1_Column_4.Width = 180;
            _gridSystemResultBand_1_Column_5.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            _gridSystemResultBand_1_Column_5.Header.Caption = "Event";
            _gridSystemResultBand_1_Column_5.Header.VisiblePosition = 4;
            _gridSystemResultBand_1_Column_6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            _gridSystemResultBand_1_Column_6.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            _gridSystemResultBand_1_Column_6.Format = "dd.MM.yyyy HH:mm:ss.fff";
            _gridSystemResultBand_1_Column_6.Header.Caption = "Time (Press Control)";
            _gridSystemResultBand_1_Column_6.Header.VisiblePosition = 3;
            _gridSystemResultBand_1_Column_6.Width = 180;
            _gridSystemResultBand_1.Columns.AddRange(new object[] {
            _gridSystemResultBand_1_Column_1,
            _gridSystemResultBand_1_Column_2,
            _gridSystemResultBand_1_Column_3,
            _gridSystemResultBand_1_Column_4,
            _gridSystemResultBand_1_Column_5,
            _gridSystemResultBand_1_Column_6});
            this._gridSystemResult.DisplayLayout.BandsSerializer.Add(_gridSystemResultBand_1);
            this._gridSystemResult.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._gridSystemResult.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            _gridSystemResultAppearance_1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            _gridSystemResultAppearance_1.BackColor2 = System.Drawing.SystemColors.ControlDark;
            _gridSystemResultAppearance_1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            _gridSystemResultAppearance_1.BorderColor = System.Drawing.SystemColors.Window;
            this._gridSystemResult.DisplayLayout.GroupByBox.Appearance = _gridSystemResultAppearance_1;
            _gridSystemResultAppearance_2.ForeColor = System.Drawing.SystemColors.GrayText;
            this._gridSystemResult.DisplayLayout.GroupByBox.BandLabelAppearance = _gridSystemResultAppearance_2;
            this._gridSystemResult.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._gridSystemResult.DisplayLayout.GroupByBox.Hidden = true;
            _gridSystemResultAppearance_3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            _gridSystemResultAppearance_3.BackColor2 = System.Drawing.SystemColors.Control;
            _gridSystemResultAppearance_3.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            _gridSystemResultAppearance_3.ForeColor = System.Drawing.SystemColors.GrayText;
            this._gridSystemResult.DisplayLayout.GroupByBox.PromptAppearance = _gridSystemResultAppearance_3;
            this._gridSystemResult.DisplayLayout.MaxColScrollRegions = 1;
            this._gridSystemResult.DisplayLayout.MaxRowScrollRegions = 1;
            this._gridSystemResult.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._gridSystemResult.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._gridSystemResult.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            _gridSystemResultAppearance_4.BackColor = System.Drawing.SystemColors.Window;
            this._gridSystemResult.DisplayLayout.Override.CardAreaAppearance = _gridSystemResultAppearance_4;
            _gridSystemResultAppearance_5.BorderColor = System.Drawing.Color.Silver;
            _gridSystemResultAppearance_5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this._gridSystemResult.DisplayLayout.Override.CellAppearance = _gridSystemResultAppearance_5;
            this._gridSystemResult.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this._gridSystemResult.DisplayLayout.Override.CellPadding = 0;
            _gridSystemResultAppearance_6.BackColor = System.Drawing.SystemColors.Control;
            _gridSystemResultAppearance_6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            _gridSystemResultAppearance_6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            _gridSystemResultAppearance_6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            _gridSystemResultAppearance_6.BorderColor = System.Drawing.SystemColors.Window;
            this._gridSystemResult.DisplayLayout.Override.GroupByRowAppearance = _gridSystemResultAppearance_6;
            _gridSystemResultAppearance_7.TextHAlignAsString = "Left";
            this._gridSystemResult.DisplayLayout.Override.HeaderAppearance = _gridSystemResultAppearance_7;
            this._gridSystemResult.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this._gridSystemResult.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            _gridSystemResultAppearance_8.BackColor = System.Drawing.SystemColors.Window;
            _gridSystemResultAppearance_8.BorderColor = System.Drawing.Color.Silver;
            this._gridSystemResult.DisplayLayout.Override.RowAppearance = _gridSystemResultAppearance_8;
            this._gridSystemResult.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this._gridSystemResult.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            _gridSystemResultAppearance_9.BackColor = System.Drawing.SystemColors.ControlLight;
            this._gridSystemResult.DisplayLayout.Override.TemplateAddRowAppearance = _gridSystemResultAppearance_9;
            this._gridSystemResult.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._gridSystemResult.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._gridSystemResult.DisplayLayout.SortIndicatorAscendingImage = ((System.Drawing.Image)(resources.GetObject("_gridSystemResult.DisplayLayout.SortIndicatorAscendingImage")));
            this._gridSystemResult.DisplayLayout.SortIndicatorDescendingImage = ((System.Drawing.Image)(resources.GetObject("_gridSystemResult.DisplayLayout.SortIndicatorDescendingImage")));
            this._gridSystemResult.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this._gridSystemResult.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this._gridSystemResult.Location = new System.Drawing.Point(3, 3);
            this._gridSystemResult.Margin = new System.Windows.Forms.Padding(1);
            this._gridSystemResult.Name = "_gridSystemResult";
            this._gridSystemResult.Size = new System.Drawing.Size(920, 382);
            this._gridSystemResult.TabIndex = 0;
            this._gridSystemResult.Text = "Grid System Result";
            // 
            // _panelLabels
            // 
            this._panelLabels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // _panelLabels.ClientArea
            // 
            this._panelLabels.ClientArea.Controls.Add(this._buttonConfigGrid);
            this._panelLabels.ClientArea.Controls.Add(this._labelTimeRangeShorten);
            this._panelLabels.ClientArea.Controls.Add(this._labelTimeRange);
            this._panelLabels.Location = new System.Drawing.Point(3, 3);
            this._panelLabels.Margin = new System.Windows.Forms.Padding(1);
            this._panelLabels.Name = "_panelLabels";
            this._panelLabels.Size = new System.Drawing.Size(925, 106);
            this._panelLabels.TabIndex = 0;
            // 
            // _buttonConfigGrid
            // 
            this._buttonConfigGrid.Location = new System.Drawing.Point(16, 74);
            this._buttonConfigGrid.Name = "_buttonConfigGrid";
            this._buttonConfigGrid.Size = new System.Drawing.Size(197, 23);
            this._buttonConfigGrid.TabIndex = 2;
            this._buttonConfigGrid.Text = "button Config Grid";
            // 
            // _labelTimeRangeShorten
            // 
            _labelTimeRangeAppearance_1.FontData.BoldAsString = "True";
            this._labelTimeRangeShorten.Appearance = _labelTimeRangeAppearance_1;
            this._labelTimeRangeShorten.Location = new System.Drawing.Point(16, 45);
            this._labelTimeRangeShorten.Name = "_labelTimeRangeShorten";
            this._labelTimeRangeShorten.Size = new System.Drawing.Size(296, 23);
            this._labelTimeRangeShorten.TabIndex = 1;
            this._labelTimeRangeShorten.Text = "label Time Range Shorten";
            // 
            // _labelTimeRange
            // 
            this._labelTimeRange.Location = new System.Drawing.Point(16, 16);
            this._labelTimeRange.Name = "_labelTimeRange";
            this._labelTimeRange.Size = new System.Drawing.Size(641, 23);
            this._labelTimeRange.TabIndex = 0;
            this._labelTimeRange.Text = "label Time Range";
            // 
            // _panelTree
            // 
            this._panelTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // _panelTree.ClientArea
            // 
            this._panelTree.ClientArea.Controls.Add(this._treeControllerSystemResult);
            this._panelTree.Location = new System.Drawing.Point(3, 3);
            this._panelTree.Margin = new System.Windows.Forms.Padding(1);
            this._panelTree.Name = "_panelTree";
            this._panelTree.Size = new System.Drawing.Size(189, 500);
            this._panelTree.TabIndex = 1;
            // 
            // _panelResult
            // 
            this._panelResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // _panelResult.ClientArea
            // 
            this._panelResult.ClientArea.Controls.Add(this._panelLabels);
            this._panelResult.ClientArea.Controls.Add(this._panelResultGrid);
            this._panelResult.Location = new System.Drawing.Point(2, 3);
            this._panelResult.Margin = new System.Windows.Forms.Padding(1);
            this._panelResult.Name = "_panelResult";
            this._panelResult.Size = new System.Drawing.Size(931, 506);
            this._panelResult.TabIndex = 2;
            // 
            // _panelResultGrid
            // 
            // 
            // _panelResultGrid.ClientArea
            // 
            this._panelResultGrid.ClientArea.Controls.Add(this._gridSystemResult);
            this._panelResultGrid.Location = new System.Drawing.Point(1, 120);
            this._panelResultGrid.Margin = new System.Windows.Forms.Padding(1);
            this._panelResultGrid.Name = "_panelResultGrid";
            this._panelResultGrid.Size = new System.Drawing.Size(923, 385);
            this._panelResultGrid.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(1);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this._panelTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._panelResult);
            this.splitContainer1.Size = new System.Drawing.Size(1127, 507);
            this.splitContainer1.SplitterDistance = 194;
            this.splitContainer1.TabIndex = 3;
            // 
            // SystemEventQueryResultPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.splitContainer1);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "SystemEventQueryResultPage";
            this.Size = new System.Drawing.Size(1130, 510);
            ((System.ComponentModel.ISupportInitialize)(this._treeControllerSystemResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridSystemResult)).EndInit();
            this._panelLabels.ClientArea.ResumeLayout(false);
            this._panelLabels.ResumeLayout(false);
            this._panelTree.ClientArea.ResumeLayout(false);
            this._panelTree.ResumeLayout(false);
            this._panelResult.ClientArea.ResumeLayout(false);
            this._panelResult.ResumeLayout(false);
            this._panelResultGrid.ClientArea.ResumeLayout(false);
            this._panelResultGrid.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton _buttonConfigGrid;
        private EvmeVan.Db.Frontend.UI.Controls.Result.GridSystemResult _gridSystemResult;
        private Infragistics.Win.Misc.UltraLabel _labelTimeRange;
        private Infragistics.Win.Misc.UltraLabel _labelTimeRangeShorten;
        private Infragistics.Win.Misc.UltraPanel _panelLabels;
        private EvmeVan.Db.Frontend.UI.Controls.Result.TreeControllerSystemResult _treeControllerSystemResult;
        private Infragistics.Win.Misc.UltraPanel _panelTree;
        private Infragistics.Win.Misc.UltraPanel _panelResult;
        private Infragistics.Win.Misc.UltraPanel _panelResultGrid;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
