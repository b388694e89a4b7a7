using System;
using System.Runtime.Serialization;
using EvmeVan.Utilities;
namespace EvmeVan.Db.QueryTemplateModel
{
    [DataContract]
    public class ProcessResultExportProperties : IDataMigration<ProcessResultExportProperties>
    {
        private const string Version = "2";

        private int _exportFormat = -1;
        private int _numberMeasurementsDfx = 1;
        [DataMember(Order = 0, Name = "Version")]
        private string _version;
        private string _resultFileName = string.Empty;
        private string _targetApplication = string.Empty;
        private string _xsltProcessFile = string.Empty;

        public ProcessResultExportProperties()
        {
            _version = Version;
        }

        [DataMember(Order = 2)]
        public int ExportFormat
        {
            get { return _exportFormat; }
            set { _exportFormat = value; }
        }

        [DataMember(Order = 3)]
        public int ModeIncrement { get; set; }

        [DataMember(Order = 4)]
        public int ModeSubdirectory { get; set; }

        #region from export configuration
        [DataMember(Order = 9)]
        public int DecSeparator { get; set; }
        [DataMember(Order = 10)]
        public int CSVExp_PressResult { get; set; }
        [DataMember(Order = 11)]
        public int CSVExp_Tolerances { get; set; }
        [DataMember(Order = 12)]
        public int CSVExp_Observers { get; set; }

        [DataMember(Order = 13)]
        public int CSVExp_Parameters { get; set; }

        [DataMember(Order = 14)]
        public int CSVExp_CurveFile { get; set; }

        [DataMember(Order = 15)]
        public int CSVExp_TolFile { get; set; }

        [DataMember(Order = 16)]
        public int CSVExp_CurveFileCSV { get; set; }
        #endregion

        /// <summary>
        /// How many measurements should be exported for Dataflex
        /// </summary>
        [DataMember(Order = 5)]
        public int NumberMeasurementsDfx
        {
            get { return _numberMeasurementsDfx; }
            set { _numberMeasurementsDfx = value; }
        }
        [DataMember(Order = 6)]
        public string ResultFileName
        {
            get { return _resultFileName; }
            set { _resultFileName = value; }
        }
        [DataMember(Order = 7)]
        public string TargetApplication
        {
            get { return _targetApplication; }
            set { _targetApplication = value; }
        }
        [DataMember(Order = 8)]
        public string XsltProcessFile
        {
            get { return _xsltProcessFile; }
            set { _xsltProcessFile = value; }
        }

        #region IDataMigration<ProcessResultExportProperties> Members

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
        public ProcessResultExportProperties UpdateToCurrentVersion()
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
