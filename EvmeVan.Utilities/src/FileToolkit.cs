using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using log4net;

namespace EvmeVan.Utilities
{

    /// <summary>
    ///this class reads and write text file
    /// </summary>
    public class FileToolkit
    {
        public string fileName
        {
            get
            {
                return this.FileName;
            }
            set
            {
                FileName = value;
            }
        }
        // a list used to store strings
        List<string> lines = new List<string>();
        // file name
        string FileName = "";

        /// <summary>
        ///write a string into a text file pointed by the file name and path
        /// </summary>
        public static void WriteTextFile(string textLine, string outputTextFilePath)
        {
            string[] lines = { textLine };
            WriteTextFile(lines, outputTextFilePath);
        }


        /// <summary>
        ///read lines from a text file and return as string array
        /// </summary>
        public static string[] ReadTextFile(string filename)
        {
            List<string> textLines = new List<string>();

            if (!File.Exists(filename))
            {
                throw new IOException("File " + filename + "  not found");
            }

            #region read file
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Read);
                using (StreamReader streamReader = new StreamReader(fileStream))
                {
                    fileStream = null;

                    string line;

                    while ((line = streamReader.ReadLine()) != null)
                        textLines.Add(line);
                }
            }

            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
            #endregion

            return (textLines.ToArray());
        }




        /// <summary>
        ///read the first line of a count file and return it as a number
        /// </summary>
        public static int ReadCountFile(string filename)
        {
            if (!File.Exists(filename))
            {
                return 0;
            }

            #region read file
            string line;
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                using (StreamReader streamReader = new StreamReader(fileStream))
                {
                    fileStream = null;
                    line = streamReader.ReadLine();
                }
            }

            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
            #endregion

            return Convert.ToInt32(line);
        }


        /// <summary>
        ///read lines from a text file discarding the comment line and return result in string list
        /// </summary>
        public static int ReadTextFile_WithoutCommentLines(ref List<String> textLines, string filename)
        {
           
            int ret = 0;
            int posit = 0;
            int cnt = 0;
            try
            {
                if (!File.Exists(filename)) { throw new IOException("File " + filename + "  not found"); }
                #region read file
                FileStream fileStream = null;
                try
                {
                    fileStream = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Read);
                    using (StreamReader streamReader = new StreamReader(fileStream, Encoding.Default))
                    {
                        fileStream = null;
                        cnt = 0;
                   
                        string line;
                        while ((line = streamReader.ReadLine()) != null)
                        {
                            posit = -1;
                            posit = line.IndexOf(';');
                            
                            if (posit != 0) //only store lines that is not a comment (not start with ';')
                            {
                                if (posit > 0)
                                {
                                    if (cnt == 0)
                                    {
                                        textLines.Add("K0100 1");
                                    }
                                    textLines.Add(line.Substring(0, posit).TrimEnd()); //only read characters before the ";", along with removing closing white spaces
                                    cnt++;
                                }
                                else
                                {
                                    if (cnt == 0)
                                    {
                                        textLines.Add("K0100 1");
                                    }
                                    textLines.Add(line); //read entire line
                                    cnt++;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Dispose();
                    }
                }
                #endregion
            }
            catch (Exception)
            {
                Console.WriteLine("File " + filename + "  not found");
                ret = -1;
            }
            return ret;
        }
        #region 文字檔寫出相關函數

        /// <summary>
        ///write lines in a string array to a target file pointed by the file path, each line will be seperated with an carriage return
        /// </summary>
        public static void WriteTextFile(string[] textLines, string outputTextFilePath)
        {
            FileStream fileStream = null;

            try
            {
                fileStream = new FileStream(outputTextFilePath, FileMode.Create);
                using (StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.Default))
                {
                    fileStream = null;
                    if (textLines != null)
                        foreach (string line in textLines)
                            streamWriter.WriteLine(line);
                }

            }
            finally
            {
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        /// <summary>
        ///write binary contents into a binary file pointed by the output file path
        /// </summary>
        public static void WriteBinaryFile(byte[] binaryContent, string outputBinaryFilePath)
        {
            FileStream fileStream = null;

            try
            {
                fileStream = new FileStream(outputBinaryFilePath, FileMode.Create);
                using (BinaryWriter binaryWriter = new BinaryWriter(fileStream))
                {
                    fileStream = null;
                    if (binaryContent != null)
                        binaryWriter.Write(binaryContent);
                }

            }
            finally
            {
                if (fileStream != null)
                    fileStream.Close();
            }
        }



        /// <summary>
        ///delete all files in the directory matching the file name pattern
        /// </summary>
        public static void DeleteAllFiles(string fileDir, string fileName)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(fileDir);
            var files = directoryInfo.GetFiles(fileName);


            foreach (FileInfo file in files)
            {
                file.Delete();
            }
        }

        /// <summary>
        /// write text to the count file; the file is set hidden afterwards
        /// </summary>
        public static void WriteCountFile(string textLines, string outputTextFilePath)
        {
            FileStream fileStream = null;

            try
            {
                if (File.Exists(outputTextFilePath))
                {
                    File.SetAttributes(outputTextFilePath, FileAttributes.Normal);

                }

                fileStream = new FileStream(outputTextFilePath, FileMode.Create, FileAccess.ReadWrite);
                using (StreamWriter streamWriter = new StreamWriter(fileStream))
                {
                    fileStream = null;
                    if (textLines != null)
                        streamWriter.WriteLine(textLines);

                }

            }
            finally
            {
                File.SetAttributes(outputTextFilePath, FileAttributes.Hidden);
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        #endregion
        /// <summary>
        ///delete file pointed by the input file name
        /// </summary>
        public static void DeleteFile(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            fileInfo.Delete();
        }
    }
}
