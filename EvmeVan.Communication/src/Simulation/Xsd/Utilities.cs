/*
 * Loads simulation XML files into the xsd-generated classes. DeserializeXml first validates the
 * file against an XSD schema by reading it to the end. It then opens the file a second time and
 * deserializes it with XmlSerializer. A file that fails validation never reaches the deserializer,
 * because the error is logged and rethrown.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using log4net;

namespace EvmeVan.Communication.Simulation.Xsd {
    internal class Utilities {
        /// <summary>
        /// The constructor is private, so the class is only a holder for its static helpers.
        /// </summary>
        private Utilities() {
        }

        /// <summary>
        /// Path.Combine joins the two parts, so folder "Sim" and file "a.xml" give the path of
        /// a.xml inside Sim; an absolute xmlFileName replaces the folder entirely.
        /// </summary>
        internal static T DeserializeXml<T>(string xmlRootFolderPath, string xmlFileName, string xsdFilePath) where T : class {
            var xmlFilePath = Path.Combine(xmlRootFolderPath, xmlFileName);
            return DeserializeXml<T>(xmlFilePath, xsdFilePath);
        }

        internal static T DeserializeXml<T>(string xmlFilePath, string xsdFilePath) where T : class {
            // Validation runs before the file is deserialized and throws on any schema error, so
            // XmlSerializer only sees files that matched the schema.
            ValidateXml(xmlFilePath, xsdFilePath);

            FileStream fileStream = null;
            try {
                fileStream = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read);
                var serializer = new XmlSerializer(typeof(T));
                return serializer.Deserialize(fileStream) as T;
            }
            finally {
                if (fileStream != null) {
                    fileStream.Close();
                }
            }
        }

        private static void ValidateXml(string xmlFilePath, string xsdFilePath) {
            try {
                FileStream fileStream = null;
                try {
                    fileStream = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read);
                    XmlReader xmlValidatingReader = null;
                    try {
                        var settings = new XmlReaderSettings();
                        // The schema is registered under the same namespace that the generated
                        // classes name in their XmlType and XmlRoot attributes.
                        settings.Schemas.Add("MELRERO/Zentanor/Communication/Simulation", xsdFilePath);
                        settings.ValidationType = ValidationType.Schema;
                        // The empty read loop that follows is what drives validation: every node
                        // is visited, and since no ValidationEventHandler is set, the first schema
                        // error is thrown as an exception.
                        xmlValidatingReader = XmlReader.Create(fileStream, settings);

                        while (xmlValidatingReader.Read()) ;
                    }
                    finally {
                        if (xmlValidatingReader != null) {
                            xmlValidatingReader.Close();
                        }
                    }
                }
                finally {
                    if (fileStream != null) {
                        fileStream.Close();
                    }
                }
            }
            catch (Exception ex) {
                // Any failure, such as a missing file, malformed XML or a schema error, is logged
                // as fatal together with the file path and then rethrown unchanged.
                var logger = LogManager.GetLogger(typeof(Utilities));
                logger.Fatal(xmlFilePath, ex);
                throw;
            }
        }
    }
}
