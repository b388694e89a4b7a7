namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    public partial class TabPageSearchCriteriaControllerTimeQuality
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn colCheckBox = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colCheckbox");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colImage = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colImage");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabPageSearchCriteriaControllerTimeQuality));
            Infragistics.Win.UltraWinGrid.UltraGridColumn itemName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("itemName");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            this._groupBoxController = new Infragistics.Win.Misc.UltraGroupBox();
            this._radioControllerChoice = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._radioControllerAll = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._gridController = new EvmeVan.Db.Frontend.UI.Controls.ControllersGrid();
            this._groupBoxTimeRange = new Infragistics.Win.Misc.UltraGroupBox();
            this._radioTimeRange = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._radioTimeRangeAll = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._panelRestiction = new System.Windows.Forms.Panel();
            this._labelReduceResult1 = new Infragistics.Win.Misc.UltraLabel();
            this._labelReduceResult2 = new Infragistics.Win.Misc.UltraLabel();
            this._numericEditorResultAmount = new EvmeVan.Db.Frontend.UI.Controls.NumericEditorIntegerCustom();
            this._timeRangeControl = new EvmeVan.Db.Frontend.UI.Controls.TimeRangeControl();
            this._groupBoxQuality = new Infragistics.Win.Misc.UltraGroupBox();
            this._checkEditorQualityNotAvailable = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._checkEditorQualityNotOk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._checkEditorQualityOk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxController)).BeginInit();
            this._groupBoxController.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioControllerChoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioControllerAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxTimeRange)).BeginInit();
            this._groupBoxTimeRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioTimeRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioTimeRangeAll)).BeginInit();
            this._panelRestiction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorResultAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxQuality)).BeginInit();
            this._groupBoxQuality.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkEditorQualityNotAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkEditorQualityNotOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkEditorQualityOk)).BeginInit();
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
            this._radioControllerChoice.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            new Infragistics.Win.ValueListItem(false, "Controller Choice")});
            this._radioControllerChoice.Location = new System.Drawing.Point(12, 52);
            this._radioControllerChoice.Name = "_radioControllerChoice";
            this._radioControllerChoice.Size = new System.Drawing.Size(280, 25);
            this._radioControllerChoice.TabIndex = 1;
            // 
            // _radioControllerAll
            // 
            this._radioControllerAll.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this._radioControllerAll.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            new Infragistics.Win.ValueListItem(false, "All Controller")});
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
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this._gridController.DisplayLayout.Appearance = appearance2;
            this._gridController.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            colCheckBox.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            colCheckBox.Header.Caption = "";
            colCheckBox.Header.VisiblePosition = 0;
            colImage.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
            appearance16.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance16.ImageHAlign = Infragistics.Win.HAlign.Center;
            colImage.CellAppearance = appearance16;
            colImage.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            colImage.Header.Caption = "";
            colImage.Header.VisiblePosition = 1;
            itemName.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            itemName.Header.Caption = "Conroller Name";
            itemName.Header.VisiblePosition = 2;
            ultraGridBand1.Columns.AddRange(new object[] {
            colCheckBox,
            colImage,
            itemName});
            this._gridController.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this._gridController.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._gridController.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.SystemColors.Window;
            this._gridController.DisplayLayout.GroupByBox.Appearance = appearance3;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this._gridController.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this._gridController.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._gridController.DisplayLayout.GroupByBox.Hidden = true;
            appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this._gridController.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            this._gridController.DisplayLayout.MaxColScrollRegions = 1;
            this._gridController.DisplayLayout.MaxRowScrollRegions = 1;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
            this._gridController.DisplayLayout.Override.ActiveCellAppearance = appearance6;
            appearance7.BackColor = System.Drawing.SystemColors.Highlight;
            appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
            this._gridController.DisplayLayout.Override.ActiveRowAppearance = appearance7;
            this._gridController.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._gridController.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._gridController.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            this._gridController.DisplayLayout.Override.CardAreaAppearance = appearance8;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this._gridController.DisplayLayout.Override.CellAppearance = appearance9;
            this._gridController.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this._gridController.DisplayLayout.Override.CellPadding = 0;
            appearance10.BackColor = System.Drawing.SystemColors.Control;
            appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance10.BorderColor = System.Drawing.SystemColors.Window;
            this._gridController.DisplayLayout.Override.GroupByRowAppearance = appearance10;
            appearance64.TextHAlignAsString = "Left";
            this._gridController.DisplayLayout.Override.HeaderAppearance = appearance64;
            this._gridController.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this._gridController.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance51.BackColor = System.Drawing.SystemColors.Window;
            appearance51.BorderColor = System.Drawing.Color.Silver;
            this._gridController.DisplayLayout.Override.RowAppearance = appearance51;
            this._gridController.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance20.BackColor = System.Drawing.SystemColors.ControlLight;
            this._gridController.DisplayLayout.Override.TemplateAddRowAppearance = appearance20;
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
            this._groupBoxTimeRange.Controls.Add(this._panelRestiction);
            this._groupBoxTimeRange.Controls.Add(this._timeRangeControl);
            this._groupBoxTimeRange.Location = new System.Drawing.Point(12, 266);
            this._groupBoxTimeRange.Name = "_groupBoxTimeRange";
            this._groupBoxTimeRange.Size = new System.Drawing.Size(600, 218);
            this._groupBoxTimeRange.TabIndex = 1;
            this._groupBoxTimeRange.Text = "Time Range";
            // 
            // _radioTimeRange
            // 
            this._radioTimeRange.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this._radioTimeRange.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            new Infragistics.Win.ValueListItem(false, "Time range")});
            this._radioTimeRange.Location = new System.Drawing.Point(12, 65);
            this._radioTimeRange.Name = "_radioTimeRange";
            this._radioTimeRange.Size = new System.Drawing.Size(280, 25);
            this._radioTimeRange.TabIndex = 1;
            // 
            // _radioTimeRangeAll
            // 
            this._radioTimeRangeAll.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this._radioTimeRangeAll.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            new Infragistics.Win.ValueListItem(false, "Total time range")});
            this._radioTimeRangeAll.Location = new System.Drawing.Point(12, 30);
            this._radioTimeRangeAll.Name = "_radioTimeRangeAll";
            this._radioTimeRangeAll.Size = new System.Drawing.Size(280, 25);
            this._radioTimeRangeAll.TabIndex = 0;
            // 
            // _panelRestiction
            // 
            this._panelRestiction.Controls.Add(this._labelReduceResult1);
            this._panelRestiction.Controls.Add(this._labelReduceResult2);
            this._panelRestiction.Controls.Add(this._numericEditorResultAmount);
            this._panelRestiction.Location = new System.Drawing.Point(12, 161);
            this._panelRestiction.Name = "_panelRestiction";
            this._panelRestiction.Size = new System.Drawing.Size(568, 36);
            this._panelRestiction.TabIndex = 3;
            // 
            // _labelReduceResult1
            // 
            appearance11.TextVAlignAsString = "Middle";
            this._labelReduceResult1.Appearance = appearance11;
            this._labelReduceResult1.Location = new System.Drawing.Point(15, 3);
            this._labelReduceResult1.Name = "_labelReduceResult1";
            this._labelReduceResult1.Size = new System.Drawing.Size(317, 23);
            this._labelReduceResult1.TabIndex = 0;
            this._labelReduceResult1.Text = "Restrict search result to the first";
            // 
            // _labelReduceResult2
            // 
            appearance12.TextVAlignAsString = "Middle";
            this._labelReduceResult2.Appearance = appearance12;
            this._labelReduceResult2.Location = new System.Drawing.Point(444, 3);
            this._labelReduceResult2.Name = "_labelReduceResult2";
            this._labelReduceResult2.Size = new System.Drawing.Size(119, 23);
            this._labelReduceResult2.TabIndex = 2;
            this._labelReduceResult2.Text = "Process results.";
            // 
            // _numericEditorResultAmount
            // 
            this._numericEditorResultAmount.IsShowMessageMinMaxRange = false;
            this._numericEditorResultAmount.Location = new System.Drawing.Point(338, 3);
            this._numericEditorResultAmount.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numericEditorResultAmount.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numericEditorResultAmount.MinValue = 1;
            this._numericEditorResultAmount.Name = "_numericEditorResultAmount";
            this._numericEditorResultAmount.NullText = "-";
            this._numericEditorResultAmount.PromptChar = ' ';
            this._numericEditorResultAmount.Size = new System.Drawing.Size(100, 21);
            this._numericEditorResultAmount.TabIndex = 1;
            // 
            // _timeRangeControl
            // 
            this._timeRangeControl.Location = new System.Drawing.Point(12, 96);
            this._timeRangeControl.Name = "_timeRangeControl";
            this._timeRangeControl.Size = new System.Drawing.Size(568, 59);
            this._timeRangeControl.TabIndex = 2;
            // 
            // _groupBoxQuality
            // 
            this._groupBoxQuality.Controls.Add(this._checkEditorQualityNotAvailable);
            this._groupBoxQuality.Controls.Add(this._checkEditorQualityNotOk);
            this._groupBoxQuality.Controls.Add(this._checkEditorQualityOk);
            this._groupBoxQuality.Location = new System.Drawing.Point(13, 491);
            this._groupBoxQuality.Name = "_groupBoxQuality";
            this._groupBoxQuality.Size = new System.Drawing.Size(599, 118);
            this._groupBoxQuality.TabIndex = 2;
            this._groupBoxQuality.Text = "ultraGroupBox1";
            // 
            // _checkEditorQualityNotAvailable
            // 
            this._checkEditorQualityNotAvailable.Location = new System.Drawing.Point(10, 85);
            this._checkEditorQualityNotAvailable.Name = "_checkEditorQualityNotAvailable";
            this._checkEditorQualityNotAvailable.Size = new System.Drawing.Size(400, 20);
            this._checkEditorQualityNotAvailable.TabIndex = 2;
            this._checkEditorQualityNotAvailable.Text = "Further Results";
            // 
            // _checkEditorQualityNotOk
            // 
            this._checkEditorQualityNotOk.Location = new System.Drawing.Point(11, 59);
            this._checkEditorQualityNotOk.Name = "_checkEditorQualityNotOk";
            this._checkEditorQualityNotOk.Size = new System.Drawing.Size(400, 20);
            this._checkEditorQualityNotOk.TabIndex = 1;
            this._checkEditorQualityNotOk.Text = "Result Not Ok";
            // 
            // _checkEditorQualityOk
            // 
            this._checkEditorQualityOk.Location = new System.Drawing.Point(11, 32);
            this._checkEditorQualityOk.Name = "_checkEditorQualityOk";
            this._checkEditorQualityOk.Size = new System.Drawing.Size(400, 20);
            this._checkEditorQualityOk.TabIndex = 0;
            this._checkEditorQualityOk.Text = "Result Ok";
            // 
            // TabPageSearchCriteriaControllerTimeQuality
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._groupBoxQuality);
            this.Controls.Add(this._groupBoxTimeRange);
            this.Controls.Add(this._groupBoxController);
            this.Name = "TabPageSearchCriteriaControllerTimeQuality";
            this.Size = new System.Drawing.Size(659, 630);
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxController)).EndInit();
            this._groupBoxController.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._radioControllerChoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioControllerAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxTimeRange)).EndInit();
            this._groupBoxTimeRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._radioTimeRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioTimeRangeAll)).EndInit();
            this._panelRestiction.ResumeLayout(false);
            this._panelRestiction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numericEditorResultAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxQuality)).EndInit();
            this._groupBoxQuality.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._checkEditorQualityNotAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkEditorQualityNotOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkEditorQualityOk)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region UI Controls

        private global::Infragistics.Win.Misc.UltraGroupBox _groupBoxController;
        private EvmeVan.Db.Frontend.UI.Controls.ControllersGrid _gridController;
        private global::Infragistics.Win.Misc.UltraGroupBox _groupBoxTimeRange;
        private Controls.TimeRangeControl _timeRangeControl;
        private global::Infragistics.Win.Misc.UltraLabel _labelReduceResult2;
        private global::Infragistics.Win.Misc.UltraLabel _labelReduceResult1;
        private Controls.NumericEditorIntegerCustom _numericEditorResultAmount;
        private global::Infragistics.Win.Misc.UltraGroupBox _groupBoxQuality;
        private global::Infragistics.Win.UltraWinEditors.UltraCheckEditor _checkEditorQualityNotAvailable;
        private global::Infragistics.Win.UltraWinEditors.UltraCheckEditor _checkEditorQualityNotOk;
        private global::Infragistics.Win.UltraWinEditors.UltraCheckEditor _checkEditorQualityOk;


        #endregion

        private global::System.Windows.Forms.Panel _panelRestiction;
        private global::Infragistics.Win.UltraWinEditors.UltraOptionSet _radioControllerChoice;
        private global::Infragistics.Win.UltraWinEditors.UltraOptionSet _radioControllerAll;
        private global::Infragistics.Win.UltraWinEditors.UltraOptionSet _radioTimeRange;
        private global::Infragistics.Win.UltraWinEditors.UltraOptionSet _radioTimeRangeAll;
    }
}
