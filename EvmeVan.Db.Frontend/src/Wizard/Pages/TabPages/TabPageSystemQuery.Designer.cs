using EvmeVan.Db.Frontend.UI.Controls;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages {
    partial class TabPageSystemQuery {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colCheckbox");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colImage");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabPageSystemQuery));
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("itemName");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            this._groupBoxController = new Infragistics.Win.Misc.UltraGroupBox();
            this._radioControllerChoice = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._radioControllerAll = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._gridController = new EvmeVan.Db.Frontend.UI.Controls.ControllersGrid();
            this._groupBoxTimeRange = new Infragistics.Win.Misc.UltraGroupBox();
            this._radioTimeRange = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._radioTimeRangeAll = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._timeRangeControl = new EvmeVan.Db.Frontend.UI.Controls.TimeRangeControl();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxController)).BeginInit();
            this._groupBoxController.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioControllerChoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioControllerAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxTimeRange)).BeginInit();
            this._groupBoxTimeRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioTimeRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioTimeRangeAll)).BeginInit();
            this.SuspendLayout();
            // 
            // _groupBoxController
            // 
            this._groupBoxController.Controls.Add(this._radioControllerChoice);
            this._groupBoxController.Controls.Add(this._radioControllerAll);
            this._groupBoxController.Controls.Add(this._gridController);
            this._groupBoxController.Location = new System.Drawing.Point(12, 9);
            this._groupBoxController.Name = "_groupBoxController";
            this._groupBoxController.Size = new System.Drawing.Size(600, 251);
            this._groupBoxController.TabIndex = 0;
            this._groupBoxController.Text = "Control";
            // 
            // _radioControllerChoice
            // 
            this._radioControllerChoice.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem1.DataValue = false;
            valueListItem1.DisplayText = "Controller Choice";
            this._radioControllerChoice.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1});
            this._radioControllerChoice.Location = new System.Drawing.Point(12, 52);
            this._radioControllerChoice.Name = "_radioControllerChoice";
            this._radioControllerChoice.Size = new System.Drawing.Size(280, 25);
            this._radioControllerChoice.TabIndex = 1;
            // 
            // _radioControllerAll
            // 
            this._radioControllerAll.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem2.DataValue = false;
            valueListItem2.DisplayText = "All Controller";
            this._radioControllerAll.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2});
            this._radioControllerAll.Location = new System.Drawing.Point(12, 19);
            this._radioControllerAll.Name = "_radioControllerAll";
            this._radioControllerAll.Size = new System.Drawing.Size(280, 25);
            this._radioControllerAll.TabIndex = 0;
            // 
            // _gridController
            // 
            this._gridController.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this._gridController.DisplayLayout.Appearance = appearance13;
            this._gridController.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridColumn1.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            ultraGridColumn1.Header.Caption = "";
            ultraGridColumn1.Header.VisiblePosition = 0;
            appearance9.Image = resources.GetObject("appearance13.Image");
            appearance9.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance9.ImageHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn2.CellAppearance = appearance9;
            ultraGridColumn2.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn2.Header.Caption = "";
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn3.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn3.Header.Caption = "Conroller Name";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3});
            this._gridController.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this._gridController.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._gridController.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance1.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.SystemColors.Window;
            this._gridController.DisplayLayout.GroupByBox.Appearance = appearance1;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this._gridController.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this._gridController.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._gridController.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this._gridController.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this._gridController.DisplayLayout.MaxColScrollRegions = 1;
            this._gridController.DisplayLayout.MaxRowScrollRegions = 1;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
            this._gridController.DisplayLayout.Override.ActiveCellAppearance = appearance6;
            appearance14.BackColor = System.Drawing.SystemColors.Highlight;
            appearance14.ForeColor = System.Drawing.SystemColors.HighlightText;
            this._gridController.DisplayLayout.Override.ActiveRowAppearance = appearance14;
            this._gridController.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._gridController.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._gridController.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance16.BackColor = System.Drawing.SystemColors.Window;
            this._gridController.DisplayLayout.Override.CardAreaAppearance = appearance16;
            appearance15.BorderColor = System.Drawing.Color.Silver;
            appearance15.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this._gridController.DisplayLayout.Override.CellAppearance = appearance15;
            this._gridController.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this._gridController.DisplayLayout.Override.CellPadding = 0;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this._gridController.DisplayLayout.Override.GroupByRowAppearance = appearance2;
            appearance7.TextHAlignAsString = "Left";
            this._gridController.DisplayLayout.Override.HeaderAppearance = appearance7;
            this._gridController.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this._gridController.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            this._gridController.DisplayLayout.Override.RowAppearance = appearance8;
            this._gridController.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance5.BackColor = System.Drawing.SystemColors.ControlLight;
            this._gridController.DisplayLayout.Override.TemplateAddRowAppearance = appearance5;
            this._gridController.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._gridController.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._gridController.DisplayLayout.SortIndicatorAscendingImage = ((System.Drawing.Image)(resources.GetObject("_gridController.DisplayLayout.SortIndicatorAscendingImage")));
            this._gridController.DisplayLayout.SortIndicatorDescendingImage = ((System.Drawing.Image)(resources.GetObject("_gridController.DisplayLayout.SortIndicatorDescendingImage")));
            this._gridController.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this._gridController.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this._gridController.Location = new System.Drawing.Point(15, 83);
            this._gridController.Name = "_gridController";
            this._gridController.Size = new System.Drawing.Size(550, 150);
            this._gridController.TabIndex = 2;
            this._gridController.Text = "Controller Grid";
            // 
            // _groupBoxTimeRange
            // 
            this._groupBoxTimeRange.Controls.Add(this._radioTimeRange);
            this._groupBoxTimeRange.Controls.Add(this._radioTimeRangeAll);
            this._groupBoxTimeRange.Controls.Add(this._timeRangeControl);
            this._groupBoxTimeRange.Location = new System.Drawing.Point(12, 266);
            this._groupBoxTimeRange.Name = "_groupBoxTimeRange";
            this._groupBoxTimeRange.Size = new System.Drawing.Size(600, 162);
            this._groupBoxTimeRange.TabIndex = 1;
            this._groupBoxTimeRange.Text = "Time Range";
            // 
            // _radioTimeRange
            // 
            this._radioTimeRange.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem3.DataValue = false;
            valueListItem3.DisplayText = "Time range";
            this._radioTimeRange.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3});
            this._radioTimeRange.Location = new System.Drawing.Point(12, 65);
            this._radioTimeRange.Name = "_radioTimeRange";
            this._radioTimeRange.Size = new System.Drawing.Size(280, 25);
            this._radioTimeRange.TabIndex = 1;
            // 
            // _radioTimeRangeAll
            // 
            this._radioTimeRangeAll.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem4.DataValue = false;
            valueListItem4.DisplayText = "Total time range";
            this._radioTimeRangeAll.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4});
            this._radioTimeRangeAll.Location = new System.Drawing.Point(12, 30);
            this._radioTimeRangeAll.Name = "_radioTimeRangeAll";
            this._radioTimeRangeAll.Size = new System.Drawing.Size(280, 25);
            this._radioTimeRangeAll.TabIndex = 0;
            // 
            // _timeRangeControl
            // 
            this._timeRangeControl.Location = new System.Drawing.Point(12, 96);
            this._timeRangeControl.Name = "_timeRangeControl";
            this._timeRangeControl.Size = new System.Drawing.Size(568, 59);
            this._timeRangeControl.TabIndex = 2;
            // 
            // TabPageSystemQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._groupBoxTimeRange);
            this.Controls.Add(this._groupBoxController);
            this.Name = "TabPageSystemQuery";
            this.Size = new System.Drawing.Size(651, 474);
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxController)).EndInit();
            this._groupBoxController.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._radioControllerChoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioControllerAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxTimeRange)).EndInit();
            this._groupBoxTimeRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._radioTimeRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioTimeRangeAll)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox _groupBoxController;
        private ControllersGrid _gridController;
        private Infragistics.Win.Misc.UltraGroupBox _groupBoxTimeRange;
        private TimeRangeControl _timeRangeControl;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet _radioControllerChoice;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet _radioControllerAll;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet _radioTimeRange;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet _radioTimeRangeAll;
    }
}
