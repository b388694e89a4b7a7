using System;
using System.Runtime.Serialization;
using EvmeVan.Utilities;

namespace EvmeVan.Db.QueryTemplateModel
{
    [DataContract]
    public class ProductDataExportConfiguration : IDataMigration<ProductDataExportConfiguration>
    {
        private const string Version = "1";

        private string _ControllerName = string.Empty;
        private string _ProductName = string.Empty;
        private string _DestPath = @"C:\ZENTANOR_Vorgabedateien";
        private string _Description = string.Empty;
        private string _ImportPath = string.Empty;
        private string _targetApplication = string.Empty;
        private string _xsltProcessFile = string.Empty;
        [DataMember(Order = 0, Name = "Version")]
        private string _version;

        public ProductDataExportConfiguration()
        {
            _version = Version;
        }

        [DataMember(Order = 2)]
        public string HostName
        {
            get { return _ControllerName; }
            set { _ControllerName = value; }
        }
        [DataMember(Order = 3)]
        public string ProductName
        {
            get { return _ProductName; }
            set { _ProductName = value; }
        }
        [DataMember(Order = 4)]
        public string SrcDestPath
        {
            get { return _DestPath; }
            set { _DestPath = value; }
        }
        [DataMember(Order = 5)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        #region IDataMigration<ProductDataExportConfiguration> Members

        public bool NeedsUpdateToCurrentVersion()
        {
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
        public ProductDataExportConfiguration UpdateToCurrentVersion()
        {
            if (string.IsNullOrEmpty(_version))
            {
                _version = Version;
                WasUpdatedToCurrentVersion = true;
                return this;
            }
            return null;
        }

        /// <summary>
        /// Gets a flag indicating if the configuration data was updated
        /// to the a newer version.
        /// </summary>
        public bool WasUpdatedToCurrentVersion { get; private set; }

        #endregion
    }
}
