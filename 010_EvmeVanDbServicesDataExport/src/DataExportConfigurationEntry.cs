namespace EvmeVan.Db.Services.DataExport
{
    public class DataExportConfigurationEntry
    {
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
