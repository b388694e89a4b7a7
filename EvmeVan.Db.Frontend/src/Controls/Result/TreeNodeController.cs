using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.Properties;
using Infragistics.Win.UltraWinTree;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological.Grouping;
using log4net;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
    /// <summary>
    /// Erweitert ein Knoten um das Verhalten für Presssteuerung
    /// </summary>
    internal sealed class TreeNodeController : UltraTreeNode
    {

        /// <summary>
        /// Der Logger
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(TreeNodeController));

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="processResultGroup">ProzessergebnisGruppe</param>
        public TreeNodeController(PressControlAndAxisRelatedProcessResultGroup processResultGroup)
            : base(processResultGroup.Filter.FilterKey, processResultGroup.Filter.PressControlForFilterLevel.HostName)
        {
            Override.NodeAppearance.Image = Resources.ZentanorSymbol16;
            AssociatedGroup = processResultGroup;
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("Create new controller node. Key = " + processResultGroup.Filter.FilterKey);
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="nodeKey">Schlüssel des Knotens</param>
        /// <param name="displayText">Anzeigename des Knotens</param>
        /// <param name="systemEventHistory">Meldung</param>
        public TreeNodeController(string nodeKey, string displayText, SystemEventHistory systemEventHistory)
            : base(nodeKey, displayText)
        {
            Override.NodeAppearance.Image = Resources.ZentanorSymbol16;
            Tag = systemEventHistory;
        }

        /// <summary>
        /// Steuerung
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

            Cells[idColText].Appearance.Image = Resources.ZentanorSymbol16;
            Cells[idColText].Value = AssociatedGroup.Filter.PressControlForFilterLevel.HostName;
        }
    }
}
