/*
 * Builds a three-level tree from a grouped result: a root node for all press controls, one node
 * per controller below it, and one node per axis below each controller. Each fill first runs the
 * base class's one-time InitControl, then StartFill clears the nodes. Nodes are built and EndFill
 * resizes the text and quality columns only when the root group and its history are present.
 */
using System.ComponentModel;
using EvmeVan.Db.Frontend.Properties;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.Chronological.Grouping;
using Infragistics.Win.UltraWinTree;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
    /// <summary>
    /// Steuerung zur Darstellung von Ergebnissen nach Steuerungen und Achsen.
    /// </summary>
    public class TreeControllerAxisProcessResult : TreeBaseProcessResult
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="TreeControllerAxisProcessResult"/>-Klasse.
        /// </summary>
        /// <param name="container"></param>
        public TreeControllerAxisProcessResult(IContainer container)
        {
            // Registering with the container lets the designer's container dispose this control.
            if (container != null)
            {
                container.Add(this);
            }

            InitializeComponent();
        }

        /// <summary>
        /// Befüllt den Baum mit Steuerungen und deren Achsen.
        /// </summary>
        /// <param name="processResultRootGroup"></param>
        public void FillData(PressControlAndAxisRelatedProcessResultGroup processResultRootGroup)
        {
            // The base InitControl returns at once after its first run, so calling it on every
            // fill is harmless.
            InitControl(Resources.StrPressControlAndAxis);
            // Nodes are cleared before the null check, so a null group leaves the tree empty.
            StartFill();

            if (processResultRootGroup != null && processResultRootGroup.ProcessResultHistory != null)
            {
                UltraTreeNode rootNode = Nodes.Add("RootNode", Resources.StrPressControlAndAxis);
                rootNode.Tag = processResultRootGroup;

                rootNode.Cells[IdColumnText].Value = Resources.StrAllPressControls;
                rootNode.Cells[IdColumnQuality].Value = string.Empty;
                rootNode.Expanded = true;

                foreach (var controllerRootGroup in processResultRootGroup.Children)
                {
                    var nodeController = new TreeNodeController(controllerRootGroup);
                    rootNode.Nodes.Add(nodeController);
                    nodeController.SetupTextCell(IdColumnText);
                    // SetupQualityCell throws for a null group or an unknown quality value, which
                    // aborts the rest of the fill.
                    SetupQualityCell(nodeController, nodeController.AssociatedGroup);

                    foreach (var axisRootGroup in controllerRootGroup.Children)
                    {
                        var nodeAxis = new TreeNodeAxis(axisRootGroup);
                        nodeController.Nodes.Add(nodeAxis);
                        nodeAxis.SetupTextCell(IdColumnText);
                        SetupQualityCell(nodeAxis, nodeAxis.AssociatedGroup);
                    }
                }
                // The root node starts selected; EndFill then auto-sizes the text and quality
                // columns.
                rootNode.Selected = true;
                EndFill();
            }
        }

        /// <summary> 
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed, and only when disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
