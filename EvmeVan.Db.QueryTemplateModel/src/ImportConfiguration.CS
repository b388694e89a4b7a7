using System;
using System.Runtime.Serialization;
using EvmeVan.Utilities;

namespace EvmeVan.Db.QueryTemplateModel {
  [DataContract]
  public class ImportConfiguration : IDataMigration<ImportConfiguration> {
    // This the current version
    private const string Version = "1";

    private string _importPath = @"C:\ZENTANOR_Import_Default";
    private bool _deleteImportedFile = true;
    private bool _fileMustAlwaysExist = false;
    private string _targetApplication = string.Empty;
    [DataMember(Order = 0, Name = "Version")]
    private string _version;

    public ImportConfiguration() {
      _version = Version;
    }

    [DataMember(Order = 1)]
    public string ImportDir {
      get { return _importPath; }
      set { _importPath = value; }
    }
    [DataMember(Order = 2)]
    public bool Imp_DeleteImportedFile {
      get { return _deleteImportedFile; }
      set { _deleteImportedFile = value; }
    }
    [DataMember(Order = 3)]
    public bool Imp_FileMustExist {
      get { return _fileMustAlwaysExist; }
      set { _fileMustAlwaysExist = value; }
    }

    #region IDataMigration<ImportConfiguration> Members

    public bool NeedsUpdateToCurrentVersion() {
      return string.IsNullOrEmpty(_version) || !_version.Equals(Version);
    }

    /// <summary>
    /// Updates the configurations version to the most current one.
    /// Call the <see cref="NeedsUpdateToCurrentVersion"/> to test
    /// if an update is needed first.
    /// </summary>
    /// <returns>
    /// This configuration updated to the current version. 
    /// If the configuration already has a version a <c>null</c>
    /// value is returned.
    /// </returns>
    public ImportConfiguration UpdateToCurrentVersion() {
      if (string.IsNullOrEmpty(_version)) {
        _version = Version;
        WasUpdatedToCurrentVersion = true;
        return this;
      } else {
        return null;
      }
    }

    /// <summary>
    /// Gets a flag indicating if the configuration data was updated
    /// to the a newer version.
    /// </summary>
    public bool WasUpdatedToCurrentVersion { get; private set; }

    #endregion
  }
}
