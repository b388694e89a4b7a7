namespace EvmeVan.Db.Services.DataExport
{
    public class DataExportConfigurationEntry
    {
        /// <summary>
        /// The export formats by their <see cref="Key"/>.
        /// </summary>
        public enum ExportFormatType
        {
            FullDumpDST = 0,   // CSV V2.0 (file)
            FullDumpQSA = 1,   // Q-DAS V2.0 (directory)
            AllOrdersHTML = 2, // CRV/TOL (directory)
            ExtDumpDST = 3,    // XML (file)
            ExtDumpQSA = 4     // Q-DAS V1.0 (directory)
        }

        public DataExportConfigurationEntry(int key, string text, string extension, string description, string xsltFilePath)
        {
            Key = key;
            Text = text;
            Extension = extension;
            Description = description;
            XsltFilePath = xsltFilePath;
        }

        public string Description { get; private set; }
        public string Extension { get; private set; }
        public int Key { get; private set; }
        public string Text { get; private set; }
        public string XsltFilePath { get; private set; }
    }
}
