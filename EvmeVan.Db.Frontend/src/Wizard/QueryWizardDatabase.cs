using log4net;

namespace EvmeVan.Db.Frontend.UI.Wizard
{
	/// <summary>
	/// QueryWizardDatabase
	/// </summary>
	public abstract class QueryWizardDatabase
	{
		/// <summary>
		/// Initializes the <see cref="QueryWizardDatabase"/> class.
		/// </summary>
		static QueryWizardDatabase()
		{
			Logger = LogManager.GetLogger(typeof(QueryWizardDatabase));
		}

		#region Properties

		/// <summary>
		/// Gets or sets the name of the file template.
		/// </summary>
		/// <value>
		/// The name of the file template.
		/// </value>
		public string FileNameTemplate { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the template.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public abstract void LoadTemplate(string fileName);

        /// <summary>
        /// Saves the template.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public abstract void SaveTemplate(string fileName);

		/// <summary>
		/// Saves the template.
		/// </summary>
		public void SaveTemplate()
		{
			if (Logger.IsDebugEnabled)
			{
				Logger.Debug("SaveTemplate with Filename: " + FileNameTemplate);
			}

			this.SaveTemplate(FileNameTemplate);
		}

        #endregion

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        /// <value>
        /// The logger.
        /// </value>
        private static ILog Logger { get; set; }
	}
}
