using EvmeVan.Db.Frontend.UI.Controls;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
        partial class TabPageProcessFurtherSearchCriteriaObserver
        {
                /// <summary> 
                /// Required designer variable.
                /// </summary>
                private System.ComponentModel.IContainer components = null;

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
                        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
                        Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
                        Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
                        Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
                        Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
                        Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
                        Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
                        Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
                        Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
                        Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
                        Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
                        Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
                        Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
                        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colCheckbox");
                        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colImage");
                        Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
                        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabPageProcessFurtherSearchCriteriaObserver));
                        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("itemName");
                        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colFrom");
                        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colTo");
                        Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
                        Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
                        this._gridObserver = new ObserverGrid();
                        this._radioButtonAll = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
                        this._radioButtonChoice = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
                        ((System.ComponentModel.ISupportInitialize)(this._gridObserver)).BeginInit();
                        ((System.ComponentModel.ISupportInitialize)(this._radioButtonAll)).BeginInit();
                        ((System.ComponentModel.ISupportInitialize)(this._radioButtonChoice)).BeginInit();
                        this.SuspendLayout();
                        // 
                        // _gridObserver
                        // 
                        appearance1.BackColor = System.Drawing.SystemColors.Window;
                        appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
                        this._gridObserver.DisplayLayout.Appearance = appearance1;
                        this._gridObserver.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
                        ultraGridColumn17.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
                        ultraGridColumn17.Header.Caption = "";
                        ultraGridColumn17.Header.VisiblePosition = 0;
                        ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
                        appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
                        appearance13.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
                        appearance13.ImageHAlign = Infragistics.Win.HAlign.Center;
                        ultraGridColumn2.CellAppearance = appearance13;
                        ultraGridColumn2.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
                        ultraGridColumn2.Header.Caption = "";
                        ultraGridColumn2.Header.VisiblePosition = 1;
                        ultraGridColumn18.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
                        ultraGridColumn18.Header.Caption = "Observer name";
                        ultraGridColumn18.Header.VisiblePosition = 2;
                        ultraGridColumn19.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
                        ultraGridColumn19.Format = "N";
                        ultraGridColumn19.Header.Caption = "From";
                        ultraGridColumn19.Header.VisiblePosition = 3;
                        ultraGridColumn19.MaskInput = "-nnnnnn.nn";
                        ultraGridColumn19.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Double;
                        ultraGridColumn20.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
                        ultraGridColumn20.Format = "N";
                        ultraGridColumn20.Header.Caption = "To";
                        ultraGridColumn20.Header.VisiblePosition = 4;
                        ultraGridColumn20.MaskInput = "-nnnnnn.nn";
                        ultraGridColumn20.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Double;
                        ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn17,
            ultraGridColumn2,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20});
                        this._gridObserver.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
                        this._gridObserver.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
                        this._gridObserver.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
                        appearance16.BackColor = System.Drawing.SystemColors.ActiveBorder;
                        appearance16.BackColor2 = System.Drawing.SystemColors.ControlDark;
                        appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                        appearance16.BorderColor = System.Drawing.SystemColors.Window;
                        this._gridObserver.DisplayLayout.GroupByBox.Appearance = appearance16;
                        appearance17.ForeColor = System.Drawing.SystemColors.GrayText;
                        this._gridObserver.DisplayLayout.GroupByBox.BandLabelAppearance = appearance17;
                        this._gridObserver.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
                        this._gridObserver.DisplayLayout.GroupByBox.Hidden = true;
                        appearance18.BackColor = System.Drawing.SystemColors.ControlLightLight;
                        appearance18.BackColor2 = System.Drawing.SystemColors.Control;
                        appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
                        appearance18.ForeColor = System.Drawing.SystemColors.GrayText;
                        this._gridObserver.DisplayLayout.GroupByBox.PromptAppearance = appearance18;
                        this._gridObserver.DisplayLayout.MaxColScrollRegions = 1;
                        this._gridObserver.DisplayLayout.MaxRowScrollRegions = 1;
                        appearance19.BackColor = System.Drawing.SystemColors.Window;
                        appearance19.ForeColor = System.Drawing.SystemColors.ControlText;
                        this._gridObserver.DisplayLayout.Override.ActiveCellAppearance = appearance19;
                        appearance20.BackColor = System.Drawing.SystemColors.Highlight;
                        appearance20.ForeColor = System.Drawing.SystemColors.HighlightText;
                        this._gridObserver.DisplayLayout.Override.ActiveRowAppearance = appearance20;
                        this._gridObserver.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
                        this._gridObserver.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
                        this._gridObserver.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
                        appearance21.BackColor = System.Drawing.SystemColors.Window;
                        this._gridObserver.DisplayLayout.Override.CardAreaAppearance = appearance21;
                        appearance26.BorderColor = System.Drawing.Color.Silver;
                        appearance26.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
                        this._gridObserver.DisplayLayout.Override.CellAppearance = appearance26;
                        this._gridObserver.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
                        this._gridObserver.DisplayLayout.Override.CellPadding = 0;
                        appearance24.BackColor = System.Drawing.SystemColors.Control;
                        appearance24.BackColor2 = System.Drawing.SystemColors.ControlDark;
                        appearance24.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
                        appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
                        appearance24.BorderColor = System.Drawing.SystemColors.Window;
                        this._gridObserver.DisplayLayout.Override.GroupByRowAppearance = appearance24;
                        appearance22.TextHAlignAsString = "Left";
                        this._gridObserver.DisplayLayout.Override.HeaderAppearance = appearance22;
                        this._gridObserver.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
                        this._gridObserver.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
                        appearance30.BackColor = System.Drawing.SystemColors.Window;
                        appearance30.BorderColor = System.Drawing.Color.Silver;
                        this._gridObserver.DisplayLayout.Override.RowAppearance = appearance30;
                        this._gridObserver.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
                        appearance39.BackColor = System.Drawing.SystemColors.ControlLight;
                        this._gridObserver.DisplayLayout.Override.TemplateAddRowAppearance = appearance39;
                        this._gridObserver.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
                        this._gridObserver.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
                        this._gridObserver.DisplayLayout.SortIndicatorAscendingImage = ((System.Drawing.Image)(resources.GetObject("_gridObserver.DisplayLayout.SortIndicatorAscendingImage")));
                        this._gridObserver.DisplayLayout.SortIndicatorDescendingImage = ((System.Drawing.Image)(resources.GetObject("_gridObserver.DisplayLayout.SortIndicatorDescendingImage")));
                        this._gridObserver.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
                        this._gridObserver.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
                        this._gridObserver.Location = new System.Drawing.Point(30, 71);
                        this._gridObserver.Name = "_gridObserver";
                        this._gridObserver.Size = new System.Drawing.Size(550, 160);
                        this._gridObserver.TabIndex = 2;
                        this._gridObserver.Text = "observerGrid1";
                        // 
                        // _radioButtonAll
                        // 
                        this._radioButtonAll.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
                        valueListItem2.DataValue = false;
                        valueListItem2.DisplayText = "All Observer";
                        this._radioButtonAll.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2});
                        this._radioButtonAll.Location = new System.Drawing.Point(14, 10);
                        this._radioButtonAll.Name = "_radioButtonAll";
                        this._radioButtonAll.Size = new System.Drawing.Size(280, 25);
                        this._radioButtonAll.TabIndex = 0;
                        // 
                        // _radioButtonChoice
                        // 
                        this._radioButtonChoice.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
                        valueListItem1.DataValue = false;
                        valueListItem1.DisplayText = "Observer search";
                        this._radioButtonChoice.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1});
                        this._radioButtonChoice.Location = new System.Drawing.Point(14, 40);
                        this._radioButtonChoice.Name = "_radioButtonChoice";
                        this._radioButtonChoice.Size = new System.Drawing.Size(280, 25);
                        this._radioButtonChoice.TabIndex = 1;
                        // 
                        // TabPageProcessFurtherSearchCriteriaObserver
                        // 
                        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                        this.Controls.Add(this._radioButtonChoice);
                        this.Controls.Add(this._radioButtonAll);
                        this.Controls.Add(this._gridObserver);
                        this.Name = "TabPageProcessFurtherSearchCriteriaObserver";
                        this.Size = new System.Drawing.Size(660, 290);
                        ((System.ComponentModel.ISupportInitialize)(this._gridObserver)).EndInit();
                        ((System.ComponentModel.ISupportInitialize)(this._radioButtonAll)).EndInit();
                        ((System.ComponentModel.ISupportInitialize)(this._radioButtonChoice)).EndInit();
                        this.ResumeLayout(false);

                }

                #endregion
                private ObserverGrid _gridObserver = null;
                private Infragistics.Win.UltraWinEditors.UltraOptionSet _radioButtonAll;
                private Infragistics.Win.UltraWinEditors.UltraOptionSet _radioButtonChoice;
        }
}
