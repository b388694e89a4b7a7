using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using log4net;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Db.Frontend.UI.Wizard;

namespace EvmeVan.Db.Frontend.UI.TaskBar
{
    /// <summary>
    /// Contains a List of TaskBarItem.
    /// </summary>
    internal class TaskBarItemManager
    {
        #region Fields

        private readonly UltraExplorerBar _explorerBar;
        private readonly IList<TaskBarGroupZentanorDb> _openedMdiFormGroups = new List<TaskBarGroupZentanorDb>();

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes the <see cref="TaskBarItemManager"/> class.
        /// </summary>
        static TaskBarItemManager()
        {
            Logger = LogManager.GetLogger(typeof(TaskBarItemManager));
        }

        public TaskBarItemManager(MainWindow parent, UltraExplorerBar explorerBar, DatabaseConnection localDatabaseConnection)
        {
            _explorerBar = explorerBar;
            Parent = parent;
            LocalDatabaseConnection = localDatabaseConnection;
            TaskBarItems = new Dictionary<string, TaskBarItem>();
            InitTaskBarItems();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the local database connection.
        /// </summary>
        /// <value>The local database connection.</value>
        public DatabaseConnection LocalDatabaseConnection { get; set; }

        public MainWindow Parent { get; set; }

        /// <summary>
        /// Gets or sets the task bar items.
        /// </summary>
        /// <value>The task bar items.</value>
        public IDictionary<string, TaskBarItem> TaskBarItems { get; private set; }

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        private static ILog Logger { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="taskBarItem">The task bar item.</param>
        public void Add(TaskBarItem taskBarItem)
        {
            TaskBarItems.Add(taskBarItem.Id, taskBarItem);
        }

        /// <summary>
        /// Clicks the on item.
        /// </summary>
        /// <param name="type">The type.</param>
        public void ClickOnItem(Type type)
        {
            var id = type.Name;
            var items = _explorerBar.GetItemsByKey(id);
            if (null != items)
            {
                items[0].Active = true;
                _explorerBar.PerformAction(UltraExplorerBarAction.ActiveItemClick);
            }
            else
            {
                Logger.Error("No Task Bar Item found by ID " + id);
            }
        }

        /// <summary>
        /// Count item 
        /// </summary>
        /// <param name="type">The enum type for the taskbar item.</param>
        public int CountItemType(TaskBarGroupZentanorDb type)
        {
            var count = 0;
            foreach (TaskBarGroupZentanorDb typeZentanor in _openedMdiFormGroups)
            {
                if (typeZentanor.Equals(type))
                {
                    ++count;
                }
            }
            return count;
        }

        public TaskBarItemContainerForm CreateMdiForm(Form parent, TaskBarItem item, string textTitleFirst)
        {
            return CreateMdiForm(parent, item, textTitleFirst, null);
        }

        public TaskBarItemContainerForm CreateMdiForm(Form parent, TaskBarItem item, string textTitleFirst, string textTitleSecond)
        {
            int groupCount = AddFormGroup(item.Group);

            string text;
            // is second title text given?
            if(textTitleSecond == null)
            {
                // usually we set a search title having the group count added
                text = Resources.StrNewSearch + groupCount;
            }
            else
            {
                // otherwise take the given text.
                text = textTitleSecond;
            }

            var result = new TaskBarItemContainerForm(item)
                      {
                          MdiParent = parent,
                          TextTitleFirst = textTitleFirst,
                          TextTitleSecond = text
                      };
            return result;
        }

        /// <summary>
        /// Enables the task bar groups depending on the parameter.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> enable the connection group.</param>
        public void EnableAllTaskBarGroups(bool enable)
        {
            foreach (UltraExplorerBarGroup group in _explorerBar.Groups)
            {
                group.Enabled = enable;
            }
        }

        /// <summary>
        /// Enables the task bar group depending on the parameter.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> enable the connection group.</param>
        /// <param name="groupKey">The name of the task bar group.</param>
        public void EnableTaskBarGroup(bool enable, TaskBarGroupZentanorDb groupKey)
        {
            foreach (UltraExplorerBarGroup group in _explorerBar.Groups)
            {
                if (group.Key.Equals(groupKey.ToString()))
                {
                    group.Enabled = enable;
                }
            }
        }

        /// <summary>
        /// Enables or disables a task bar item depending on the value of enable.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> enable the item.</param>
        /// <param name="theType">The type of the task bar item.</param>
        public void EnableTaskBarItem(bool enable, Type theType)
        {
            var id = theType.Name;
            foreach (UltraExplorerBarGroup group in _explorerBar.Groups)
            {
                foreach (UltraExplorerBarItem item in group.Items)
                {
                    if (item.Key.Equals(id))
                    {
                        Infragistics.Win.DefaultableBoolean value = enable ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
                        item.Settings.Enabled = value;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the items into taskbar.
        /// </summary>
        public void FillItemsIntoTaskBar()
        {
            string groupName;
            UltraExplorerBarGroup group;
            foreach (KeyValuePair<string, TaskBarItem> pair in TaskBarItems)
            {
                groupName = pair.Value.Group.ToString();

                // search for the appropriate group first
                group = null;
                foreach(UltraExplorerBarGroup bGroup in _explorerBar.Groups)
                {
                    if(bGroup.Key != null && bGroup.Key.Equals(groupName))
                    {
                        group = bGroup;
                        break;
                    }
                }

                // do we need to create a _new_ group?
                if (group == null)
                {
                    // if no group found, create a new one
                    group = new UltraExplorerBarGroup(groupName);
                    group.Text = pair.Value.GroupText;
                    _explorerBar.Groups.Add(group);
                }

                // create the new item, put our task bar item information into it, and
                // add them to the task bar
                var item = new UltraExplorerBarItem(pair.Value.Id);
                item.Text = pair.Value.Text;
                item.Tag = pair.Value;
                item.Settings.AppearancesSmall.Appearance.Image = pair.Value.TitleIconSmall;
                item.Settings.AppearancesLarge.Appearance.Image = pair.Value.TitleIconLarge;
                group.Items.Add(item);
            }
        }

        /// <summary>
        /// Gets a TaskBarItem by its Type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type">The expected type.</param>
        public TaskBarItem GetByType<T>(T type)
        {
            foreach (var pair in TaskBarItems)
            {
                if (pair.Value.TypeOfWizardSheetControl.Equals(type))
                {
                    return pair.Value;
                }
            }
            return null;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Opens the form group.
        /// </summary>
        private int AddFormGroup(TaskBarGroupZentanorDb group)
        {
            _openedMdiFormGroups.Add(group);
            return CountItemType(group);
        }

        /// <summary>
        /// Inits the task bar items.
        /// </summary>
        private void InitTaskBarItems()
        {
            //Prepare the data for the Process Result Folder in the Task Bar
            var zentanorQuery = new TaskBarItem(typeof(ProcessResultQueryWizard), Resources.StrNewSearch, TaskBarGroupZentanorDb.ProcessResult, OpenItemAs.Form, Properties.Resources.NewProcessResultQuery16)
             {
                 TitleIconSmall = Properties.Resources.NewProcessResultQuery16,
                 TitleIconLarge = Properties.Resources.NewProcessResultQuery32,
                 LocalDatabaseConnection = LocalDatabaseConnection
             };
            
            Add(zentanorQuery);

            var openSearchTemplate = new TaskBarItem(typeof(OpenFileDialog), Resources.StrOpenSearchTemplate, TaskBarGroupZentanorDb.ProcessResult, OpenItemAs.Action, Properties.Resources.OpenQueryTemplate161)
             {
                 TitleIconSmall = Properties.Resources.OpenQueryTemplate161,
                 TitleIconLarge = Properties.Resources.OpenQueryTemplate32
             };
            var mainWindow = Parent;
            if (mainWindow != null)
            {
                openSearchTemplate.ActionDelegate += mainWindow.OpenSearchTemplate;
            }
            Add(openSearchTemplate);

            var exportFile = new TaskBarItem(typeof(ExportProcessResultChoice), Resources.StrExporting, TaskBarGroupZentanorDb.ProcessResult, OpenItemAs.Dialog, Properties.Resources.Export161)
             {
                 TitleIconSmall = Properties.Resources.Export161,
                 TitleIconLarge = Properties.Resources.Export32
             };
            mainWindow = Parent;
            if (mainWindow != null)
            {
                exportFile.ActionDelegate += mainWindow.OpenSearchTemplate;
            }
            Add(exportFile);

            //Prepare the data for the System Event Folder in the TaskBar
            var ssEvent = new TaskBarItem(typeof(SystemEventQueryWizard), Resources.StrNewSearch, TaskBarGroupZentanorDb.SystemEvent, OpenItemAs.Form, Properties.Resources.NewSystemEventQuery16)
             {
                 TitleIconSmall = Properties.Resources.NewSystemEventQuery16,
                 TitleIconLarge = Properties.Resources.NewSystemEventQuery32,
                 LocalDatabaseConnection = LocalDatabaseConnection
             };

            Add(ssEvent);
        }
        #endregion
    }
}
