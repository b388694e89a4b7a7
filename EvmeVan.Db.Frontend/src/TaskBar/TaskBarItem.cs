using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Db.Frontend.UI.Wizard;
using EvmeVan.Utilities;

namespace EvmeVan.Db.Frontend.UI.TaskBar
{
    /// <summary>
    /// Data configurations for the item of the task bar.
    /// </summary>
    public class TaskBarItem
    {
        #region Fields

        public TaskBarItem(Type typeOfWizardSheetControl, string text, TaskBarGroupZentanorDb group, OpenItemAs howToOpenItem)
        {
            if (typeOfWizardSheetControl == null)
            {
                throw new ArgumentNullException("typeOfWizardSheetControl");
            }

            if (string.IsNullOrEmpty(text))
            {
                throw new ArgumentNullException("text");
            }

            TypeOfWizardSheetControl = typeOfWizardSheetControl;
            Id = TypeOfWizardSheetControl.Name;
            Text = text;
            Group = group;
            HowToOpenItem = howToOpenItem;

            MultipleStart = true;
        }

        public TaskBarItem(Type typeOfWizardSheetControl, string text, TaskBarGroupZentanorDb group, OpenItemAs howToOpenItem, bool isMultiple)
            : this(typeOfWizardSheetControl, text, group, howToOpenItem)
        {
            MultipleStart = isMultiple;
        }

        public TaskBarItem(Type typeOfWizardSheetControl, string text, TaskBarGroupZentanorDb group, OpenItemAs howToOpenItem, Bitmap titleIcon)
            : this(typeOfWizardSheetControl, text, group, howToOpenItem)
        {
            TitleIconSmall = titleIcon;
        }

        /// <summary>
        /// Gets or sets the task bar group.
        /// </summary>
        /// <value>The group.</value>
        public TaskBarGroupZentanorDb Group { get; set; }

        /// <summary>
        /// Gets the text of the task bar group.
        /// </summary>
        /// <value>The group.</value>
        public string GroupText
        {
            get
            {
                switch (Group)
                {
                    case TaskBarGroupZentanorDb.ProcessResult: return Resources.TaskBarGroupProcessResult;
                    case TaskBarGroupZentanorDb.ProcessPreset: return Resources.TaskBarGroupProcessPreset;
                    case TaskBarGroupZentanorDb.SystemEvent: return Resources.TaskBarGroupSystemEvent;
                    default:
                        Logger.Error("GroupText uses an undefined enum value.");
                        return Group.ToString();
                }
            }
        }

        /// <summary>
        /// Gets or sets the local database connection.
        /// </summary>
        /// <value>The local database connection.</value>
        public DatabaseConnection LocalDatabaseConnection { get; set; }

        /// <summary>
        /// Event handler for the button click in the task bar.
        /// </summary>
        public DoTaskBarAction ActionDelegate { get; set; }

        /// <summary>
        /// Gets or sets the how to open item.
        /// </summary>
        /// <value>The how to open item.</value>
        public OpenItemAs HowToOpenItem { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        /// <value>The id.</value>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the item can be opened multiple or just single.
        /// </summary>
        /// <value><c>true</c> if the item can be opened multiple; otherwise <c>false</c>.</value>
        public bool MultipleStart { get; set; }

        /// <summary>
        /// Gets or sets the text, which is shows in the task bar item.
        /// </summary>
        /// <value>The text.</value>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the title icon big.
        /// </summary>
        /// <value>The title icon big.</value>
        public Bitmap TitleIconLarge { get; set; }

        /// <summary>
        /// Gets or sets the title icon small.
        /// </summary>
        /// <value>The title icon small.</value>
        public Bitmap TitleIconSmall { get; set; }

        /// <summary>
        /// Gets or sets the UI ObjectType of the associated form.
        /// </summary>
        /// <value>The type of the form application.</value>
        public Type TypeOfWizardSheetControl { get; set; }

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes the <see cref="TaskBarItem"/> class.
        /// </summary>
        static TaskBarItem()
        {
            Logger = LogManager.GetLogger(typeof(TaskBarItem));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        private static ILog Logger { get; set; }

        #endregion
    }
}
