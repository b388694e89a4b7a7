using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using log4net;


namespace EvmeVan.Db.Frontend.UI.Wizard.Base
{
    /// <summary>
    /// Represents an Host, which will wrap your own UserControl and represents it in a Tab Page. 
    /// This class also holds a reference of the wrapped UserControl.
    /// </summary>
    public class WizardTabPageHost : UltraTab
    {
        /// <summary>
        /// Delegate for the TabPageHostDataChanged Event. 
        /// </summary>
        /// <param name="sender">The sender of this delegate.</param>
        /// <param name="e">The parameter with the data.</param>
        internal delegate void TabPageHostDataEventHandler(object sender, TabPageDataChangedEventArgs e);

        /// <summary>
        /// This Event will be executed, when data on the Tab Page will changed (e.g. if a Checkbox will change state).
        /// You can subscribe to this Event on method-bases.
        /// </summary>
        internal event TabPageHostDataEventHandler TabPageHostDataChanged;

        static WizardTabPageHost()
        {
            Logger = LogManager.GetLogger(typeof(WizardTabPageHost));
        }

        /// <summary>
        /// Create an new instance of <see cref="WizardTabPageHost"/>.
        /// Per Default moving and closing of the Tabs are disabled.
        /// </summary>
        public WizardTabPageHost()
        {
            AllowMoving = DefaultableBoolean.False;
            AllowClosing = DefaultableBoolean.False;
        }
        
        /// <summary>
        /// Gets the "dirty" status of the Tab Page. 
        /// It means that data has been changed on the Tab Page.
        /// </summary>
        public bool IsDirty 
        {
            get; 
            protected set;
        }

        /// <summary>
        /// Gets the reference of the wrapped UserControl.
        /// Need a null-check before you can access it.
        /// </summary>
        public IWizardTabPage PageContent
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the Logger.
        /// </summary>
        private static ILog Logger { get; set; }

        /// <summary>
        /// Add a UserControl to the Host Container.
        /// </summary>
        /// <param name="tabPageContent">The specific UserControl.</param>
        public void AddPageContent(IWizardTabPage tabPageContent)
        {
            if (tabPageContent == null)
            {
                throw new ArgumentNullException("tabPageContent");
            }

            if (TabPage.Controls.Count > 0)
            {
                Logger.Error("For a Tab Page is only one UserControl allowed.");
                throw new ArgumentException("For a Tab Page is only one UserControl allowed.");
            }

            if (!(tabPageContent is UserControl))
            {
                Logger.Error("The Tab Content have to be a UserControl. The Interface IWizardTabPage is implemented by a wrong Type.");
                throw new ArgumentException("The Tab Content have to be a UserControl. The Interface IWizardTabPage is implemented by a wrong Type.");
            }

            PageContent = tabPageContent;
            PageContent.TabPageHost = this;
            TabPage.Controls.Add(PageContent.UserControl);
            Text = PageContent.TitleText;

            tabPageContent.TabPageDataChanged += OnTabPageContentTabPageDataChanged;
        }

        /// <summary>
        /// Gets invoked if data on the UserControl of the Tab Page changed.
        /// Checks if data changed and update the dirty status.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The parameter with the data.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", MessageId = "System.ArgumentNullException.#ctor(System.String)"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", MessageId = "0"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        protected virtual void OnTabPageContentTabPageDataChanged(object sender, TabPageDataChangedEventArgs e)
        {
            if (e != null)
            {
                IsDirty = e.HasDataChanged;
            }

            OnTabPageDataChanged();
        }

        /// <summary>
        /// Raise the Event to notify subscriber that the dirty status of the
        /// Tab Page changed.
        /// </summary>
        protected void OnTabPageDataChanged()
        {
            var args = new TabPageDataChangedEventArgs(this, IsDirty);

            if (TabPageHostDataChanged != null)
            {
                TabPageHostDataChanged(this, args);
            }
        }
    }
}
