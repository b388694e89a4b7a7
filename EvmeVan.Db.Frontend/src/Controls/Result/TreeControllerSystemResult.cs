using System;
using System.ComponentModel;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.Properties;
using log4net;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
    /// <summary>
    /// Systemsteuerung Ergebnis-Steuerung
    /// </summary>
    public class TreeControllerSystemResult : UltraTree
    {
        /// <summary>
        /// Initialisiert den Logger von <see cref="TreeControllerSystemResult"/>.
        /// </summary>
        static TreeControllerSystemResult()
        {
            Logger = LogManager.GetLogger(typeof (TreeControllerSystemResult));
        }

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components;
        
        /// <summary>
        /// Gibt die Ergebnisdaten wieder.
        /// </summary>
        private SystemEventQueryResult _systemEventQueryResult = new SystemEventQueryResult();

        /// <summary>
        /// <see cref="TreeControllerSystemResult"/>.
        /// </summary>
        public TreeControllerSystemResult()
        {
            InitializeComponent();

            // ReSharper disable once PossibleNullReferenceException
            InitControl();
        }

        /// <summary>
        /// <see cref="TreeControllerSystemResult"/>.
        /// </summary>
        /// <param name="container"></param>
        public TreeControllerSystemResult(IContainer container)
        {
            //  
            // Erforderlich für die Windows.Forms-Klassenkompositions-Unterstützung
            //
            if (container != null)
            {
                container.Add(this);
            }

            InitializeComponent();

            // ReSharper disable once PossibleNullReferenceException
            InitControl();
        }

        /// <summary>
        /// Befüllt den Controller Result
        /// </summary>
        /// <param name="systemEventQueryResult"></param>
        public void FillData(SystemEventQueryResult systemEventQueryResult)
        {
            if (systemEventQueryResult == null)
            {
                var nullEx = new ArgumentNullException("systemEventQueryResult");
                Logger.Error(nullEx);
                throw nullEx;
            }

            _systemEventQueryResult = systemEventQueryResult;

            Nodes.Clear();
            UltraTreeNode controllerRootNode = Nodes.Add(Resources.StrController);

            SystemEventHistory[] systemEventHistories = _systemEventQueryResult.GetPressControlHistories();
            if (systemEventHistories != null)
            {
                foreach (var currentSystemEventHistory in systemEventHistories)
                {
                    var key = currentSystemEventHistory.PressControl.Key;
                    var nodeController = new TreeNodeController(key, currentSystemEventHistory.PressControl.HostName,
                                                                currentSystemEventHistory);
                    controllerRootNode.Nodes.Add(nodeController);
                }
            }
            controllerRootNode.Selected = true;
            ExpandAll();
        }

        /// <summary>
        /// Legt Auswahl- und Scrollverhalten der Steuerung fest.
        /// </summary>
        public void InitControl()
        {
            Override.SelectionType = SelectType.Single;
            AutoScrollHorizontal = DefaultableBoolean.True;
            HideSelection = false;
        }

        /// <summary>
        /// Gibt den log4net-Logger zurück.
        /// </summary>
        private static ILog Logger { get; set; }

        /// <summary> 
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Komponentendesigner generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
    }
}
