/*
 * Keeps the system event query template being edited in a wizard, together with a clone of it that
 * serves as a restore point. Each path that replaces the whole template (both constructors,
 * FillDataTemplate, LoadTemplate) takes a new clone right away, so Reset returns to the state at
 * the last such call. FillDataDefinition does the same for the definition only. Templates are read
 * from and written to XML files, and a query result object is kept alongside.
 */
#region Using Directives

using System.Globalization;

using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Utilities;

using log4net;

#endregion Using Directives

namespace EvmeVan.Db.Frontend.UI.Wizard
{
  /// <summary>
  /// Represents the SystemEvent-Query Wizard Data
  /// </summary>
  public sealed class SystemEventQueryWizardData : QueryWizardDatabase
  {
    #region Private Properties

    /// <summary>
    /// Shared by all instances and assigned once in the static constructor.
    /// </summary>
    private static ILog Logger
    {
      get;
      set;
    }

    #endregion Private Properties

    #region Construction and Destruction

    static SystemEventQueryWizardData()
    {
      Logger = LogManager.GetLogger(typeof(SystemEventQueryWizardData));
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SystemEventQueryWizardData"/> class.
    /// </summary>
    public SystemEventQueryWizardData()
    {
      this.SystemEventQueryTemplateCurrent = new SystemEventQueryTemplate();
      // The clone is taken right after creation, so Reset on a fresh instance restores an empty
      // template.
      this.SystemEventQueryTemplateClone = XmlToolkit.Clone <SystemEventQueryTemplate>(this.SystemEventQueryTemplateCurrent);
    }

    public SystemEventQueryWizardData(SystemEventQueryTemplate systemEventQueryTemplate)
    {
      // The caller's object is stored as the current template, so the caller's changes to it show
      // up here.
      this.SystemEventQueryTemplateCurrent = systemEventQueryTemplate;
      this.SystemEventQueryTemplateClone = XmlToolkit.Clone <SystemEventQueryTemplate>(this.SystemEventQueryTemplateCurrent);
    }

    #endregion Construction and Destruction

    #region Public Methods

    /// <summary>
    /// Sets the system event query definition of the current template and of its clone.
    /// </summary>
    /// <param name="current">The current.</param>
    public void FillDataDefinition(SystemEventQueryDefinition current)
    {
      this.SystemEventQueryTemplateCurrent.SystemEventQueryDefinition = current;
      // Only the clone's definition is replaced, with a clone of the value just stored. The rest
      // of the clone stays as it was, so Reset keeps earlier template settings but restores this
      // definition.
      this.SystemEventQueryTemplateClone.SystemEventQueryDefinition = Utilities.XmlToolkit.Clone <SystemEventQueryDefinition>(this.SystemEventQueryTemplateCurrent.SystemEventQueryDefinition);
    }

    public void FillDataTemplate(SystemEventQueryTemplate current)
    {
      this.SystemEventQueryTemplateCurrent = current;
      this.SystemEventQueryTemplateClone = XmlToolkit.Clone <SystemEventQueryTemplate>(this.SystemEventQueryTemplateCurrent);
    }

    /// <summary>
    /// Loads the template.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    public override void LoadTemplate(string fileName)
    {
      if (Logger.IsInfoEnabled)
      {
        Logger.InfoFormat(CultureInfo.CurrentCulture, "Load Template File {0}.", fileName);
      }

      this.SystemEventQueryTemplateCurrent = XmlToolkit.DeserializeObjectFromFile <SystemEventQueryTemplate>(fileName);
      // The clone is taken again after loading, so Reset goes back to the file's contents rather
      // than to the template held before the load.
      this.SystemEventQueryTemplateClone = XmlToolkit.Clone <SystemEventQueryTemplate>(this.SystemEventQueryTemplateCurrent);
    }

    /// <summary>
    /// Resets this instance.
    /// </summary>
    public void Reset()
    {
      // The current template is rebuilt from the clone, and the clone property itself is never
      // reassigned here, so Reset can be called repeatedly from the same restore point.
      this.SystemEventQueryTemplateCurrent = XmlToolkit.Clone <SystemEventQueryTemplate>(this.SystemEventQueryTemplateClone);
    }

    /// <summary>
    /// Save File.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    public override void SaveTemplate(string fileName)
    {
      if (string.IsNullOrEmpty(fileName))
      {
        // A null or empty name falls back to the class GUID followed by ".xml".
        fileName = string.Concat(this.GetType().GUID, ".xml");
        if (Logger.IsWarnEnabled)
        {
          Logger.Warn("No filename is given to save File. Use this Filename '" + fileName + "'");
        }
      }

      if (Logger.IsInfoEnabled)
      {
        Logger.InfoFormat(CultureInfo.CurrentCulture, "Save Template File {0}.", fileName);
      }

      // Only the current template is written and the clone is left alone, so Reset after saving
      // still returns to the earlier restore point.
      XmlToolkit.SerializeObjectToFile <SystemEventQueryTemplate>(this.SystemEventQueryTemplateCurrent, fileName);
    }

    #endregion Public Methods

    #region Public Properties

    public SystemEventQueryResult SystemEventQueryResult
    {
      get
      {
        return _systemEventQueryResult;
      }
      set
      {
        _systemEventQueryResult = value;
      }
    }

    /// <summary>
    /// Gets the data query template clone.
    /// </summary>
    public SystemEventQueryTemplate SystemEventQueryTemplateClone
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets the data query template current.
    /// </summary>
    public SystemEventQueryTemplate SystemEventQueryTemplateCurrent
    {
      get;
      private set;
    }

    #endregion Public Properties

    #region Private Fields

    /// <summary>
    /// Starts as a new instance, so the getter returns null only after the setter is given null.
    /// </summary>
    private SystemEventQueryResult _systemEventQueryResult = new SystemEventQueryResult();

    #endregion Private Fields
  }
}
