using EvmeVan.Db.Frontend.Properties;
using Infragistics.Win.UltraWinTree;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological.Grouping;
using log4net;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
    /// <summary>
    /// Erweitert ein Knoten um das Verhalten für Achse
    /// </summary>
    internal sealed class TreeNodeAxis : UltraTreeNode
    {

        /// <summary>
        /// Der Logger
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(TreeNodeAxis));

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="processResultGroup">ProzessergebnisGruppe</param>
        public TreeNodeAxis(PressControlAndAxisRelatedProcessResultGroup processResultGroup)
            : base(processResultGroup.Filter.FilterKey, CreateNodeText(processResultGroup.Filter.AxisForFilterLevel))
        {
            Override.NodeAppearance.Image = Resources.AxisSymbol16;

            AssociatedGroup = processResultGroup;

            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("Create new axis node. Key = " + processResultGroup.Filter.FilterKey);
            }
        }

        /// <summary>
        /// Achse
        /// </summary>
        public PressControlAndAxisRelatedProcessResultGroup AssociatedGroup
        {
            get; private set;
        }

        /// <summary>
        /// Das gruppierungsobjekt freigeben
        /// </summary>
        public override void Dispose()
        {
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
            Cells[idColText].Appearance.Image = Resources.AxisSymbol16;
            Cells[idColText].Value = CreateNodeText(AssociatedGroup.Filter.AxisForFilterLevel);
        }

        /// <summary>
        /// Erzeugt die Knoten Anzeige
        /// </summary>
        /// <param name="axis">Die Achse</param>
        /// <returns>Anzeige für den Knoten</returns>
        private static string CreateNodeText(Axis axis)
        {
            if (axis != null)
            {
                return Resources.StrAxis + " " + axis.ZeroBasedNumber;
            }
            return Resources.StrNoAxis;
        }
    }
}
