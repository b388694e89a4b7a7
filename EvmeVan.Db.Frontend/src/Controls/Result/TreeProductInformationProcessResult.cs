/*
 * Shows a hierarchy of product identification process result groups as a tree with a text column
 * and a quality column. FillData first initialises the control through the base class. It then
 * builds a fixed root node and walks up to four nested levels of child groups. For each group it
 * creates one TreeNodeProductInformation, attaches it to its parent and fills its text and quality
 * cells. The constructor registers the tree with an optional component container, and Dispose
 * releases the internal container created in InitializeComponent.
 */
using System.ComponentModel;
using System.Windows.Forms;
using EvmeVan.Db.Frontend.Properties;
using EvmeVan.EntityModel.Chronological.Grouping;
using Infragistics.Win.UltraWinTree;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
    /// <summary>
    /// Der Baum zum Anzeigen der Prozessergebnisse im Produktidentifikatoren Modus
    /// </summary>
    public class TreeProductInformationProcessResult : TreeBaseProcessResult
    {
        /// <summary>
        /// Komponentencontainer
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="container">Komponentencontainer</param>
        public TreeProductInformationProcessResult(IContainer container)
        {
            {
                // A null container is allowed; the tree is then not registered with any container.
                if (container != null)
                {
                    container.Add((IComponent)this);
                }
                InitializeComponent();
            }
        }

        /// <summary>
        /// Füllt den Baum mit den Prozessergebnissen.
        /// </summary>
        /// <param name="processResultRootGroup">Die Prozessergebnisse</param>
        public void FillData(ProductInformationRelatedProcessResultGroup processResultRootGroup)
        {
            // InitControl and StartFill run on every call, before the input is checked.
            InitControl(Resources.StrProductInformation);

            StartFill();

            // The tree is only populated when both the root group and its ProcessResultHistory are
            // present; otherwise no nodes are added here.
            if ((processResultRootGroup != null) && (processResultRootGroup.ProcessResultHistory != null))
            {

                // The root is a plain UltraTreeNode rather than a TreeNodeProductInformation, so
                // its Tag carries the root group and its cells are filled directly.
                UltraTreeNode rootNode = Nodes.Add("RootNode", Resources.StrProductInformation);

                rootNode.Tag = processResultRootGroup;
                rootNode.Cells[IdColumnText].Value = Resources.StrAllProductInformation;
                rootNode.Cells[IdColumnQuality].Value = string.Empty;
                rootNode.Expanded = true;


                // Four nested loops map the group hierarchy one-to-one onto tree levels. Children
                // of a fourth-level group are not visited, so any deeper level does not appear in
                // the tree.
                foreach (ProductInformationRelatedProcessResultGroup ident1ProcessResultGroup in processResultRootGroup.Children)
                {

                    TreeNodeProductInformation ident1TreeNode = new TreeNodeProductInformation(ident1ProcessResultGroup);
                    // Each node is attached to its parent before SetupTextCell and
                    // SetupQualityCell write into its cells; the same order is kept at every
                    // level.
                    rootNode.Nodes.Add(ident1TreeNode);
                    ident1TreeNode.SetupTextCell(IdColumnText);

                    SetupQualityCell(ident1TreeNode, ident1TreeNode.AssociatedGroup);

                    foreach (ProductInformationRelatedProcessResultGroup ident2ProcessResultGroup in ident1ProcessResultGroup.Children)
                    {
                        TreeNodeProductInformation ident2TreeNode = new TreeNodeProductInformation(ident2ProcessResultGroup);
                        ident1TreeNode.Nodes.Add(ident2TreeNode);
                        ident2TreeNode.SetupTextCell(IdColumnText);

                        SetupQualityCell(ident2TreeNode, ident2TreeNode.AssociatedGroup);

                        foreach (ProductInformationRelatedProcessResultGroup ident3ProcessResultGroup in ident2ProcessResultGroup.Children)
                        {
                            TreeNodeProductInformation ident3TreeNode = new TreeNodeProductInformation(ident3ProcessResultGroup);
                            ident2TreeNode.Nodes.Add(ident3TreeNode);
                            ident3TreeNode.SetupTextCell(IdColumnText);

                            SetupQualityCell(ident3TreeNode, ident3TreeNode.AssociatedGroup);

                            foreach (ProductInformationRelatedProcessResultGroup ident4ProcessResultGroup in ident3ProcessResultGroup.Children)
                            {
                                TreeNodeProductInformation ident4TreeNode = new TreeNodeProductInformation(ident4ProcessResultGroup);
                                ident3TreeNode.Nodes.Add(ident4TreeNode);
                                ident4TreeNode.SetupTextCell(IdColumnText);

                                SetupQualityCell(ident4TreeNode, ident4TreeNode.AssociatedGroup);
                            }
                        }
                    }
                }
                // Selecting the root after the whole tree is built makes the complete result set
                // the initial selection.
                rootNode.Selected = true;
                EndFill();
            }
        }

        /// <summary>
        /// Feigt die von dem Baum genutzten Ressourcen nach Abbinden des Komponentencontainers frei 
        /// bzw. gibt alle von der Steuerelement verwendeten Ressourcen frei.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the container created by InitializeComponent is disposed here, and only during
            // an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
