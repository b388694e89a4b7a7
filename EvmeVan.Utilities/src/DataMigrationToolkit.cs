using System;
using log4net;

namespace EvmeVan.Utilities
{
    public class DataMigrationToolkit
    {
        #region Logger

        private static readonly ILog Logger = LogManager.GetLogger(typeof(DataMigrationToolkit));

        #endregion Logger

        #region Deserialization

        /// <summary>
        /// Loads an XML file representation of an object into a new object instance with
        /// obsolete property data updated to the latest version.
        /// </summary>
        /// <remarks>
        /// If the data object does not support the <see cref="EvmeVan.Utilities.IDataMigration{T}" /> interface,
        /// this code will function the same as the original <see cref="EvmeVan.Utilities.XmlToolkit.DeserializeObjectFromFile{T}(string)" />.
        /// </remarks>
        /// <typeparam name="T">The <see cref="System.Type" /> of the data object supporting the <see cref="EvmeVan.Utilities.IDataMigration{T}" /> interface.</typeparam>
        /// <param name="inputXmlFilePath">The path of the file to read into an instance of the given data object type.</param>
        /// <returns>The instance of the given data object with obsolete data properties updated.
        /// <br />If the data object does not support the <see cref="EvmeVan.Utilities.IDataMigration{T}" /> interface, 
        /// this code will function the same as the original <see cref="EvmeVan.Utilities.XmlToolkit.DeserializeObjectFromFile{T}(string)" />.
        /// </returns>
        public static T DeserializeObjectFromFile<T>(string inputXmlFilePath) where T : class
        {
            T dataObject = XmlToolkit.DeserializeObjectFromFile<T>(inputXmlFilePath);
            var iObject = dataObject as IDataMigration<T>;

            if (iObject != null && iObject.NeedsUpdateToCurrentVersion())
            {
                T updatedDataObject = iObject.UpdateToCurrentVersion();
                if (updatedDataObject != null)
                {
                    dataObject = updatedDataObject;

                    Logger.Info(
                        string.Format(System.Globalization.CultureInfo.InvariantCulture,
                            "DataMigration succeeded after object deserialization from file '{0}'. Object type is {1}", inputXmlFilePath, typeof(T).Name));
                }
                else
                {
                    Logger.Error(
                        string.Format(System.Globalization.CultureInfo.InvariantCulture,
                            "DataMigration failed after object deserialization from file '{0}'. Object type is {1}. Some properties may have default values now.", inputXmlFilePath, typeof(T).Name));
                }
            }

            return dataObject;
        }

        #endregion Deserialization
    }
}
