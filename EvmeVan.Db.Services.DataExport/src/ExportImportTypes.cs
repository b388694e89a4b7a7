namespace EvmeVan.Db.Services.DataExport
{
    /// <summary>
    /// Modes of <see cref="DataExportService.StartImportDataCheck_Man"/>.
    /// </summary>
    public static class ExportImportTypes
    {
        /// <summary>
        /// Check the product data file of the product data export configuration.
        /// </summary>
        public const int MatchProdData = 0;
    }
}
