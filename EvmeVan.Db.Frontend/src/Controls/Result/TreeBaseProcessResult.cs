using System;
using log4net;
using EvmeVan.Db.Frontend.Properties;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.Chronological.Grouping;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinTree;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
	/// <summary>
	/// Grundlegende Infragistics-Steuerung zur Darstellung von Process-Results.
	/// </summary>
	public class TreeBaseProcessResult : UltraTree
	{
        /// <summary>
        /// Logger-Instanz.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof (TreeBaseProcessResult));

        /// <summary>
        /// Identifier.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        protected const string IdColumnQuality = "colQuality";
        
        /// <summary>
        /// Identifier.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        protected const string IdColumnText = "colText";

        /// <summary>
        /// Gibt an, ob die Instanz initialisiert ist.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Konfigurationsdaten.
        /// </summary>
        private TreeConfigurationData _treeConfigurationData;

        /// <summary>
        /// Gibt an, ob mehrere Spalten angezeigt werden sollen.
        /// </summary>
        private bool _useMultipleColumnLayout;

        /// <summary>
        /// Gibt an, ob mehrere Spalten angezeigt werden sollen.
        /// </summary>
        public bool UseMultipleColumnLayout
        {
            get { return _useMultipleColumnLayout; }
            set
            {
                _useMultipleColumnLayout = value;
                ViewStyle = _useMultipleColumnLayout ? ViewStyle.OutlookExpress : ViewStyle.Standard;
            }
        }

        /// <summary>
        /// Gibt an, ob die Spalte mit der Gesamtqualität anzuzeigen ist.
        /// </summary>
        internal bool IsTotalQualityColumnVisible
        {
            get
            {
                // ReSharper disable once InconsistentNaming
                var colSet = ColumnSettings.RootColumnSet;
                var column = colSet.Columns[IdColumnQuality];
                return column.Visible;
            }
            set
            {
                // ReSharper disable once InconsistentNaming
                var colSet = ColumnSettings.RootColumnSet;
                var column = colSet.Columns[IdColumnQuality];
                column.Visible = value;
                if (_treeConfigurationData != null)
                {
                    _treeConfigurationData.ShowTotalQualityColumn = value;
                }
            }
        }

        /// <summary>
        /// Übernimmt die übergebenen TreeConfigurationData.
        /// </summary>
        /// <param name="treeConfigurationData"></param>
        internal void SetConfigurationData(TreeConfigurationData treeConfigurationData)
        {
            if (treeConfigurationData == null)
                throw new ArgumentNullException("treeConfigurationData");

            _treeConfigurationData = treeConfigurationData;

            if (_isInitialized)
            {
                IsTotalQualityColumnVisible = _treeConfigurationData.ShowTotalQualityColumn;
            }
        }

        /// <summary>
        /// Legt das Image der Quality-Cell fest.
        /// </summary>
        /// <param name="node">Der aktuelle Node, der angepasst werden soll.</param>
        /// <param name="associatedGroup">Quellobjekt für die zu verwendenden Quality-Daten.</param>
        protected static void SetupQualityCell(UltraTreeNode node, ProcessResultGroupBase associatedGroup)
        {
            if (node == null)
                throw new ArgumentNullException("node");
            if (associatedGroup == null)
                throw new ArgumentNullException("associatedGroup");

            switch (associatedGroup.ProcessResultHistory.TotalQualityOfHistory)
            {
                case EntityModel.ProcessResult.ProcessResultQuality.IsOk:
                    node.Cells[IdColumnQuality].Appearance.Image = Resources.PressResultOk16;
                    node.Cells[IdColumnQuality].Value = Resources.StrQualityIsOk;
                    break;
                case EntityModel.ProcessResult.ProcessResultQuality.IsNotOk:
                    node.Cells[IdColumnQuality].Appearance.Image = Resources.PressResultNotOk16;
                    node.Cells[IdColumnQuality].Value = Resources.StrQualityIsNotOk;
                    break;
                case EntityModel.ProcessResult.ProcessResultQuality.IsNotAvailable:
                    node.Cells[IdColumnQuality].Appearance.Image = Resources.TotalResultNotAvailable16;
                    node.Cells[IdColumnQuality].Value = string.Empty;
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Abschluss der Methode StartFill.
        /// </summary>
        protected void EndFill()
        {
            var colSet = ColumnSettings.RootColumnSet;
            colSet.Columns[IdColumnText].PerformAutoResize();
            colSet.Columns[IdColumnQuality].PerformAutoResize();

            Logger.Debug("EndFill completed.");
        }

        /// <summary>
        /// Richtet Kontextmenü und Spalten der Steuerung einmalig ein.
        /// </summary>
        /// <param name="textColumnText"></param>
        protected void InitControl(string textColumnText)
        {
            if ( _isInitialized )
                return;

            _isInitialized = true;

            ContextMenu = new ContextMenuTreeProcessResult(this);

            Override.SelectionType = SelectType.Single;
            HideExpansionIndicators = HideExpansionIndicators.None;
            HideSelection = false;

            
            var colSet = ColumnSettings.RootColumnSet;
            var colText = colSet.Columns.Add(IdColumnText);
            colText.Text = textColumnText;
            colText.DataType = typeof (string);
            colText.CanShowExpansionIndicator = DefaultableBoolean.True;
            var colQuality = colSet.Columns.Add(IdColumnQuality);
            colQuality.Text = Resources.StrTotalQuality;
            colQuality.DataType = typeof (string);
            colQuality.CellAppearance.TextHAlign = HAlign.Center;

            colSet.NodeTextColumn = colText;
            colSet.AllowColMoving = GridBagLayoutAllowMoving.None;
            colSet.AllowSorting = DefaultableBoolean.False;
            colSet.CellAppearance.TextVAlign = VAlign.Middle;
            ColumnSettings.AutoFitColumns = AutoFitColumns.ResizeAllColumns;

            UltraTreeNodeLayoutInfo columnLayoutInfo = colText.LayoutInfo;
            columnLayoutInfo.MinimumCellSize = new System.Drawing.Size(100, 20);
        }

        /// <summary>
        /// Zu Beginn der Methode Fill.
        /// </summary>
        protected void StartFill()
        {
            Logger.Debug("StartFill beginning.");
            Nodes.Clear();
        }
	}
}
