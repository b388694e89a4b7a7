/*
 * Bundles a process result query's export properties, its query definition and its result display
 * configuration into one versioned data contract. NeedsUpdateToCurrentVersion is true when the
 * template's own version differs from the current one or any of the three parts reports that it
 * needs an update. UpdateToCurrentVersion then updates each part that needs it, stores the object
 * that part returns, and stamps the template's own version. A null return means nothing needed
 * updating, so callers check before they replace their instance.
 */
using System;
using System.Runtime.Serialization;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Utilities;
namespace EvmeVan.Db.QueryTemplateModel
{
    [DataContract]
    public class ProcessResultQueryTemplate : IDataMigration<ProcessResultQueryTemplate>
    {
        /// <summary>
        /// When a data contract serializer loads a template, neither the constructor nor the field
        /// initializers run. A file written without Version therefore leaves _version null, which
        /// counts as outdated.
        /// </summary>
        private const string Version = "2";

        [DataMember(Order = 0, Name = "Version")]
        private string _version;

        /// <summary>
        /// The parts start as defaults, so a template created with new is complete without further
        /// setup.
        /// </summary>
        private ProcessResultExportProperties _processResultExportProperties
            = new ProcessResultExportProperties();

        private EvmeVan.Db.DataQueryModel.ProcessResultQueryDefinition _processResultQueryDefinition
            = new EvmeVan.Db.DataQueryModel.ProcessResultQueryDefinition();

        private ProcessResultQueryResultConfiguration _processResultQueryResultConfiguration
            = new ProcessResultQueryResultConfiguration();

        #region Public Construction
        public ProcessResultQueryTemplate()
        {
            _version = Version;
            WasUpdatedToCurrentVersion = false;
        }
        #endregion

        #region Public Properties
        [DataMember(Order = 2)]
        public ProcessResultExportProperties ProcessResultExportProperties
        {
            get { return _processResultExportProperties; }
            set { _processResultExportProperties = value; }
        }

        [DataMember(Order = 3)]
        public EvmeVan.Db.DataQueryModel.ProcessResultQueryDefinition ProcessResultQueryDefinition
        {
            get { return _processResultQueryDefinition; }
            set { _processResultQueryDefinition = value; }
        }

        [DataMember(Order = 4)]
        public ProcessResultQueryResultConfiguration ProcessResultQueryResultConfiguration
        {
            get { return _processResultQueryResultConfiguration; }
            set { _processResultQueryResultConfiguration = value; }
        }
        #endregion

        #region IDataMigration<ProcessResultQueryTemplate> Members

        public bool NeedsUpdateToCurrentVersion()
        {
            // The template's version is checked first, and the three parts are consulted only when
            // that version matches "2".
            return (string.IsNullOrEmpty(_version) || !_version.Equals(Version)
                || (ProcessResultExportProperties.NeedsUpdateToCurrentVersion()
                || ProcessResultQueryDefinition.NeedsUpdateToCurrentVersion()
                || ProcessResultQueryResultConfiguration.NeedsUpdateToCurrentVersion()));
        }

        /// <summary>
        /// Updates the configurations version to the most current one.
        /// Call the <see cref="NeedsUpdateToCurrentVersion"/> to test
        /// if an update is needed first.
        /// </summary>
        /// <returns>
        /// This template updated to the current version. 
        /// If the template needs no update a <c>null</c>
        /// value is returned.
        /// </returns>
        public ProcessResultQueryTemplate UpdateToCurrentVersion()
        {
            if (NeedsUpdateToCurrentVersion())
            {
                // Each part is replaced by whatever its own UpdateToCurrentVersion returns. For
                // example, ProcessResultExportProperties with an empty version returns the same
                // instance with "2" stamped.
                if (ProcessResultExportProperties.NeedsUpdateToCurrentVersion())
                    ProcessResultExportProperties = ProcessResultExportProperties.UpdateToCurrentVersion();

                if (ProcessResultQueryDefinition.NeedsUpdateToCurrentVersion())
                    ProcessResultQueryDefinition = ProcessResultQueryDefinition.UpdateToCurrentVersion();

                if (ProcessResultQueryResultConfiguration.NeedsUpdateToCurrentVersion())
                    ProcessResultQueryResultConfiguration = ProcessResultQueryResultConfiguration.UpdateToCurrentVersion();

                // The version is stamped after the parts. A template whose only outdated piece was
                // a part therefore also ends with WasUpdatedToCurrentVersion set to true.
                _version = Version;
                WasUpdatedToCurrentVersion = true;
                return this;
            }
            // A null return here means no update was needed.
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
