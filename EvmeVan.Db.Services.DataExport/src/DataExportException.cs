using System;

namespace EvmeVan.Db.Services.DataExport
{
    /// <summary>
    /// Error of the data export.
    /// </summary>
    public class DataExportException : Exception
    {
        public DataExportException(string message)
            : base(message)
        {
        }
    }
}
