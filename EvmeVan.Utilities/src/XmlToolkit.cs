using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;
using log4net;

namespace EvmeVan.Utilities
{
    /// <summary>
    /// XML toolkit helper functions for serialization/deserialization/performing XSL transformations.
    /// </summary>
    public static class XmlToolkit
    {
        /// <summary>
        /// Deserialize XML document from file.
        /// </summary>
        /// <param name="inputXmlFilePath">Input XML document file path</param>
        /// <typeparam name="T">Type of the deserialized object</typeparam>
        public static T DeserializeObjectFromFile<T>(string inputXmlFilePath) where T : class
        {
            FileStream inputFile = null;

            try
            {
                inputFile = new FileStream(inputXmlFilePath, FileMode.Open, FileAccess.Read);
                var serializer = new DataContractSerializer(typeof(T));
                
                return (T)serializer.ReadObject(inputFile);
            }
            finally
            {
                if (inputFile != null)
                {
                    inputFile.Close();
                }
            }
        }

        /// <summary>
        /// Performs deep clone of serializable object.
        /// </summary>
        /// <param name="objectToSerialize">Serializable object</param>
        /// <typeparam name="T">Type of serializable object.</typeparam>
        public static T Clone<T>(this T objectToSerialize)
        {
            MemoryStream stream = null;

            try
            {
                stream = new MemoryStream();
                var serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(stream, objectToSerialize);
                stream.Position = 0L;

                return (T)serializer.ReadObject(stream);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Serializes object into the file followed by XSLT transformation.
        /// </summary>
        /// <param name="objectToSerialize">Object to be serialized</param>
        /// <param name="outputXmlFilePath">Output XML file path</param>
        /// <param name="xslFilePath">XSL transformation file path</param>
        /// <param name="outputHtmlFilePath">Output HTML file path after transformation is performed</param>
        /// <remarks>Do not change method name as the excel management tool uses it.</remarks>
        public static void SerializeObjectToFile<T>(T objectToSerialize, string outputXmlFilePath, string xslFilePath, string outputHtmlFilePath) where T : class
        {
            FileStream outFile = null;

            try
            {                
                outFile = new FileStream(outputXmlFilePath, FileMode.Create);
                XmlWriter xmlWriter = null;

                try
                {
                    var settings = new XmlWriterSettings {Indent = true, NewLineChars = "\r\n"};
                    xmlWriter = XmlWriter.Create(outFile, settings);

                    var serializer = new DataContractSerializer(typeof(T));
                    serializer.WriteObject(xmlWriter, objectToSerialize);
                }
                finally
                {
                    if (xmlWriter != null)
                    {
                        xmlWriter.Close();
                    }
                }
            }
            finally
            {
                if (outFile != null)
                {
                    outFile.Close();
                }
            }

            if (xslFilePath != null)
            {
                // File size limited to 16MB due to memory lack
                var xmlFile = new FileInfo(outputXmlFilePath);
                if (xmlFile.Length < 16777216) // 2^24
                {
                    var transform = new XslCompiledTransform();
                    transform.Load(xslFilePath);
                    transform.Transform(outputXmlFilePath, outputHtmlFilePath);                    
                }
                else
                {
                    string[] contents = {"<head/>", "<body><p>XML document exceeds 16MB. XSL transformation was not executed.</p></body>"};
                    FileToolkit.WriteTextFile(contents, outputHtmlFilePath);
                    Logger.Warn("XML document exceeds 16MB. XSL transformation was not executed.");
                }
            }
        }


        /// <summary>
        /// Serializes object into the file followed by XSLT transformation.
        /// </summary>
        /// <param name="objectToSerialize">Object to be serialized</param>
        /// <param name="outputXmlFilePath">Output XML file path</param>
        /// <param name="xslFilePath">XSL transformation file path</param>
        /// <param name="outputHtmlFilePath">Output HTML file path after transformation is performed</param>
        /// <remarks>Do not change method name as the excel management tool uses it.</remarks>
        public static void SerializeObjectToFile_1<T>(T objectToSerialize, string outputXmlFilePath, string xslFilePath, string outputHtmlFilePath) where T : class
        {
            FileStream outFile = null;

            try
            {                
                outFile = new FileStream(outputXmlFilePath, FileMode.Create);
                XmlWriter xmlWriter = null;

                try
                {
                    var settings = new XmlWriterSettings {Indent = true, NewLineChars = "\r\n"};
                    xmlWriter = XmlWriter.Create(outFile, settings);

                    var serializer = new DataContractSerializer(typeof(T));
                    serializer.WriteObject(xmlWriter, objectToSerialize);
                }
                finally
                {
                    if (xmlWriter != null)
                    {
                        xmlWriter.Close();
                    }
                }
            }
            finally
            {
                if (outFile != null)
                {
                    outFile.Close();
                }
            }

            if (xslFilePath != null)
            {
                // File size limited to 16MB due to memory lack
                var xmlFile = new FileInfo(outputXmlFilePath);
                if (xmlFile.Length < 16777216) // 2^24
                {
                    var transform = new XslCompiledTransform();
                    transform.Load(xslFilePath);
                    transform.Transform(outputXmlFilePath, outputHtmlFilePath);                    
                }
                else
                {
                    String emptyString = "";
                    FileToolkit.WriteTextFile(emptyString, outputHtmlFilePath);                }
            }
        }

        /// <summary>
        /// Serializes object into the XML file.
        /// </summary>
        /// <param name="objectToSerialize">Object to serialize</param>
        /// <param name="outputXmlFilePath">Output XML file path</param>
        /// <typeparam name="T">Object type</typeparam>
        public static void SerializeObjectToFile<T>(this T objectToSerialize, string outputXmlFilePath) where T : class
        {
            SerializeObjectToFile(objectToSerialize, outputXmlFilePath, null, null);
        }
        /// <summary>
        /// Determines whether or not two objects are equal.
        /// </summary>
        /// <param name="firstObject">First object</param>
        /// <param name="secondObject">Second object</param>
        /// <typeparam name="T">Type of the objects being compared</typeparam>
        /// <returns>true - if objects are equal<br/>false - otherwise</returns>
        public static bool IsEqual<T>(T firstObject, T secondObject) where T : class
        {
            MemoryStream firstMemoryStream = null;
            MemoryStream secondMemoryStream = null;

            try
            {
                var serializer = new DataContractSerializer(typeof(T));
                firstMemoryStream = new MemoryStream();
                serializer.WriteObject(firstMemoryStream, firstObject);

                secondMemoryStream = new MemoryStream();
                serializer.WriteObject(secondMemoryStream, secondObject);

                firstMemoryStream.Position = 0;
                secondMemoryStream.Position = 0;

                var firstBytes = firstMemoryStream.ToArray();
                var secondBytes = secondMemoryStream.ToArray();

                if (firstBytes.Length != secondBytes.Length)
                {
                    return false;
                }

                for (var i = 0; i < firstBytes.Length; i++)
                {
                    if (firstBytes[i] != secondBytes[i])
                    {
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                if (firstMemoryStream != null)
                {
                    firstMemoryStream.Close();
                }

                if (secondMemoryStream != null)
                {
                    secondMemoryStream.Close();
                }
            }
        }
        
        private static readonly ILog Logger = LogManager.GetLogger(typeof(XmlToolkit)); 
    }
}
