using System;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataQueryModel;

namespace EvmeVan.Db.Services.DataExport
{
    /// <summary>
    /// The data export service: exports process results into the formats of <see cref="GetExportFormat"/>.
    /// </summary>
    public interface IDataExportService
    {
        /// <summary>
        /// Starts the export of a given <paramref name="processResultQueryResult" /> to a specified <paramref name="exportFormat" />.
        /// </summary>
        void StartExportData(ProcessResultQueryResult processResultQueryResult, int exportFormat, String resultFile, int exportNrMeasurements, int exportModeSubdirectory, int exportIncMode, int DecSep, ProgressMessageNotification progressMessageNotification, int progressStartOffset, ExportFinished exportFinished);

        /// <summary>
        /// Starts the export of a given <paramref name="processResultQueryResult" /> using the specified <paramref name="xsltTransformFile" />.
        /// </summary>
        void StartExportData(ProcessResultQueryResult processResultQueryResult, String xsltTransformFile, String resultFile, ProgressMessageNotification progressMessageNotification, int progressStartOffset, ExportFinished exportFinished);

        /// <summary>
        /// Gets the export configuration.
        /// </summary>
        DataExportConfigurationEntry[] GetExportFormat();
    }
}
