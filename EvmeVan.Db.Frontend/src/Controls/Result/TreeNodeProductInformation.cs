/*
 * Shows one grouping level of product identification data as a node in an Infragistics tree. The
 * constructor keys the node with the group's filter key, builds its text from the filter and picks
 * an icon from the filter's ident index. SetupTextCell later writes the same icon and text into a
 * named column cell. The group is kept in AssociatedGroup, and Dispose clears the node image and
 * Tag before disposing the base node.
 */
using System.Globalization;
using EvmeVan.Db.Frontend.Properties;
using Infragistics.Win.UltraWinTree;
using EvmeVan.EntityModel.Chronological.Grouping;
using log4net;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
    /// <summary>
    /// Erweitert ein Knoten um das Verhalten von ProductInformation
    /// </summary>
    internal sealed class TreeNodeProductInformation : UltraTreeNode
    {
        /// <summary>
        /// Der Logger
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(TreeNodeProductInformation));

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="processResultGroup">ProzessergebnisGruppe</param>
        public TreeNodeProductInformation(ProductInformationRelatedProcessResultGroup processResultGroup)
            : base(processResultGroup.Filter.FilterKey, CreateNodeText(processResultGroup.Filter))
        {
            // Index 0 to 3 selects one of four icons; any other index has no matching case and
            // leaves the node image unset.
            switch (processResultGroup.Filter.IdentIndexForFilterLevel)
            {
                case 0:
                    Override.NodeAppearance.Image = Resources.Ident1_16;
                    break;
                case 1:
                    Override.NodeAppearance.Image = Resources.Ident2_16;
                    break;
                case 2:
                    Override.NodeAppearance.Image = Resources.Ident3_16;
                    break;
                case 3:
                    Override.NodeAppearance.Image = Resources.Ident4_16;
                    break;
            }
            AssociatedGroup = processResultGroup;
            if (Logger.IsDebugEnabled)
            {
                // The string concatenation only happens when debug logging is enabled.
                Logger.Debug("Create new product information node. Key = " + processResultGroup.Filter.FilterKey);
            }
        }

        /// <summary>
        /// Produkt Kennung
        /// </summary>
        public ProductInformationRelatedProcessResultGroup AssociatedGroup
        {
            get; private set;
        }

        /// <summary>
        /// Das gruppierungsobjekt freigeben
        /// </summary>
        public override void Dispose()
        {
            // The image and Tag references are dropped before the base dispose runs.
            Override.NodeAppearance.Image = null;
            Tag = null;
            base.Dispose();
        }

        /// <summary>
        /// Erzeugt das Baumknoten mit Icon und Träger
        /// </summary>
        /// <param name="idColText">Der Text im Knoten</param>
        public void SetupTextCell(string idColText)
        {
            // Same index-to-icon mapping as the constructor, but applied to the cell appearance
            // instead of the node appearance; indices outside 0 to 3 leave the cell image
            // unchanged.
            switch (AssociatedGroup.Filter.IdentIndexForFilterLevel)
            {
                case 0:
                    Cells[idColText].Appearance.Image = Resources.Ident1_16;
                    break;
                case 1:
                    Cells[idColText].Appearance.Image = Resources.Ident2_16;
                    break;
                case 2:
                    Cells[idColText].Appearance.Image = Resources.Ident3_16;
                    break;
                case 3:
                    Cells[idColText].Appearance.Image = Resources.Ident4_16;
                    break;
            }
            Cells[idColText].Value = CreateNodeText(AssociatedGroup.Filter);
        }

        /// <summary>
        /// Erzeugt die Knoten Anzeige
        /// </summary>
        /// <param name="filter">Der Filter</param>
        /// <returns>Anzeige für den Knoten</returns>
        private static string CreateNodeText(ProductInformationFilter filter)
        {
            // A non-empty ident value is shown exactly as stored.
            if (!string.IsNullOrEmpty(filter.IdentValueForFilterLevel))
            {
                return filter.IdentValueForFilterLevel;
            }
            // Without an ident value, the resource text is filled with the one-based level, so
            // index 2 puts 3 into the placeholder. Invariant culture keeps the number format
            // independent of the user's locale.
            return string.Format(CultureInfo.InvariantCulture, Resources.StrNoProductInformation, filter.IdentIndexForFilterLevel + 1);
        }
    }
}
