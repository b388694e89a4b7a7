/*
 * Writes the curve files of a batch of press results, and optionally their tolerance files, into a
 * temporary folder and then shows them with the CRV file viewer. Draw and Draw_NT run the same
 * steps in order: create the shared viewer lazily, clear old .crv and .tol files, collect
 * curve/tolerance pairs, write numbered binary files plus an Associations.ini that links each
 * curve to its tolerance, call the viewer, and then delete what was written. Draw_NT2 instead
 * passes a folder to a lazily created CrvConverter. The viewer, converter and logger are static
 * and shared by all calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using log4net;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.Utilities;
using EvmeVan.Utilities.Nci;


namespace EvmeVan.EntityModel.ProcessResult {
    /// <summary>
    /// Adapter class to connect the PressResult with curves and tolerances
    /// and display them with the CrvFileViewer of ZENTANOR Batch.
    /// </summary>
    public class PressResultViewerAdapter {
        /// <summary>
        /// Runs once before any static member is used, so the catch blocks in the Draw methods
        /// always have a logger.
        /// </summary>
        static PressResultViewerAdapter() {
            Logger = LogManager.GetLogger(typeof(PressResultViewerAdapter));
        }


        /// <summary>
        /// Wraps the single package in a one-element list so the collection overload does all the
        /// work.
        /// </summary>
        public static void Draw(string tempFolderPath, PressResultPackage pressResult, bool alsoDrawTolerances) {
            List<PressResultPackage> list = new List<PressResultPackage>(1) {pressResult};
            Draw(tempFolderPath, list.AsReadOnly(), alsoDrawTolerances);
        }


        /// <summary>
        /// ToList copies the array, so the batch is fixed at call time; a null array throws
        /// ArgumentNullException from ToList before the try block.
        /// </summary>
        public static void Draw(string tempFolderPath, PressResultPackage[] pressResults, bool alsoDrawTolerances) {
            List<PressResultPackage> list = pressResults.ToList();
            Draw(tempFolderPath, list.AsReadOnly(), alsoDrawTolerances);
        }


        /// <summary>
        /// The steps must run in this order: old files are cleared before new ones are written, and
        /// temporary files are removed only after ShowCurve returns.
        /// </summary>
        public static void Draw(string tempFolderPath, ReadOnlyCollection<PressResultPackage> pressResults, bool alsoDrawTolerances) {
            try {
                // The viewer is created and initialized on first use and then reused by every
                // later call to Draw and Draw_NT.
                if (CrvFileViewer == null) {
                    CrvFileViewer viewer = new CrvFileViewer();
                    viewer.Initialize();
                    CrvFileViewer = viewer;
                }
                // delete old binary files...
                FileToolkit.DeleteAllFiles(tempFolderPath, "*.crv");
                // Clears leftovers from an earlier batch, including files left behind when a
                // previous ShowCurve threw and its cleanup was skipped.
                FileToolkit.DeleteAllFiles(tempFolderPath, "*.tol");

                // create new batch...
                IEnumerable<Tuple<CurveFile, ToleranceFile>> fileList = CollectFiles(pressResults, alsoDrawTolerances);
                List<string> associationFileTextLines;
                Dictionary<string, string> temporaryFilePathDictionary;
                // Returns the lines for the association file and the set of full paths written,
                // which DeleteTemporaryBinaryFiles later uses.
                CreateTemporaryBinaryFiles(tempFolderPath, fileList, out associationFileTextLines, out temporaryFilePathDictionary);

                // save text file...
                string associationFilePath = Path.Combine(tempFolderPath, "Associations.ini");
                // Associations.ini sits in the same folder as the binary files, and its lines
                // refer to them by bare file name.
                FileToolkit.WriteTextFile(associationFileTextLines.ToArray(), associationFilePath);

                // view files with CRV file viewer...
                string commandLine = string.Format(CultureInfo.InvariantCulture, "\"{0}\" {1}", associationFilePath, "-g");
                // The command line is the quoted association file path followed by -g; cleanup
                // below runs only after this call returns.
                CrvFileViewer.ShowCurve(commandLine);
                FileToolkit.DeleteFile(associationFilePath);
                DeleteTemporaryBinaryFiles(temporaryFilePathDictionary);
            }
            catch (CrvFileViewerException exception) {
                // Only CrvFileViewerException is caught and logged; any other exception
                // propagates, and the temporary files stay in place.
                PressResultViewerAdapter.Logger.Fatal(exception);
            }
        }


        /// <summary>
        /// Same sequence as Draw with alsoDrawTolerances fixed to false, so every association line
        /// names only a curve file.
        /// </summary>
        public static void Draw_NT(string tempFolderPath, ReadOnlyCollection<PressResultPackage> pressResults) {
            try {
                if (CrvFileViewer == null) {
                    CrvFileViewer viewer = new CrvFileViewer();
                    viewer.Initialize();
                    CrvFileViewer = viewer;
                }
                // delete old binary files...
                FileToolkit.DeleteAllFiles(tempFolderPath, "*.crv");
                FileToolkit.DeleteAllFiles(tempFolderPath, "*.tol");

                // create new batch...
                IEnumerable<Tuple<CurveFile, ToleranceFile>> fileList = CollectFiles(pressResults, false);
                List<string> associationFileTextLines;
                Dictionary<string, string> temporaryFilePathDictionary;
                CreateTemporaryBinaryFiles(tempFolderPath, fileList, out associationFileTextLines, out temporaryFilePathDictionary);

                // save text file...
                string associationFilePath = Path.Combine(tempFolderPath, "Associations.ini");
                FileToolkit.WriteTextFile(associationFileTextLines.ToArray(), associationFilePath);

                // view files with CRV file viewer...
                string commandLine = string.Format(CultureInfo.InvariantCulture, "\"{0}\" {1}", associationFilePath, "-g");
                CrvFileViewer.ShowCurve(commandLine);
                FileToolkit.DeleteFile(associationFilePath);
                DeleteTemporaryBinaryFiles(temporaryFilePathDictionary);
            }
            catch (CrvFileViewerException exception) {
                PressResultViewerAdapter.Logger.Fatal(exception);
            }
        }

        /// <summary>
        /// Creates the converter on first use and passes the folder and DecSeparator through to it
        /// unchanged; only CrvConverterException is caught.
        /// </summary>
        public static void Draw_NT2(string tempFolderPath, int DecSeparator ) {
            try {
                if (CrvConverter == null) {
                    CrvConverter converter = new CrvConverter();
                    converter.Initialize();
                    CrvConverter = converter;
                }
                CrvConverter.ShowCurve(tempFolderPath, DecSeparator);
            }
            catch (CrvConverterException exception) {
                PressResultViewerAdapter.Logger.Fatal(exception);
            }
        }

        /// <summary>
        /// Builds a unique file name from the curve file's name: for example, "press" with number 3
        /// becomes "press.crv" and then "0003_press.crv", and an empty name with number 1 becomes
        /// "0001_CurveFile.crv".
        /// </summary>
        private static string CleanupCurveFileName(CurveFile curveFile, int curveFileNumber) {
            string result = curveFile.FileName;

            // if no file name: define a standard name
            if (string.IsNullOrEmpty(result)) {
                result = "CurveFile.crv";
            }

            // if no file extension: define a standard one
            if (string.IsNullOrEmpty(Path.GetExtension(result))) {
                result += ".crv";
            }

            // make the filename always unique...
            string prependums = string.Format(CultureInfo.InvariantCulture, "{0:0000}_", curveFileNumber);
            // The zero-padded counter keeps two curve files with the same name apart; numbers
            // above 9999 simply print more digits.
            result = prependums + result;

            return result;
        }


        /// <summary>
        /// Follows the same rules as CleanupCurveFileName, using the default name ToleranceFile.tol
        /// and extension .tol with its own counter.
        /// </summary>
        private static string CleanupToleranceFileName(ToleranceFile toleranceFile, int toleranceFileNumber) {
            string result = toleranceFile.FileName;

            // if no file name: define a standard name
            if (string.IsNullOrEmpty(result)) {
                result = "ToleranceFile.tol";
            }

            // if no file extension: define a standard one
            if (string.IsNullOrEmpty(Path.GetExtension(result))) {
                result += ".tol";
            }

            // make the filename always unique...
            string prependums = string.Format(CultureInfo.InvariantCulture, "{0:0000}_", toleranceFileNumber);
            result = prependums + result;

            return result;
        }


        /// <summary>
        /// Press results without a curve file are skipped, so the result can be shorter than the
        /// input; an empty input yields an empty list and an empty association file.
        /// </summary>
        private static IEnumerable<Tuple<CurveFile, ToleranceFile>> CollectFiles(IEnumerable<PressResultPackage> pressResults, bool alsoDrawTolerances) {
            List<Tuple<CurveFile, ToleranceFile>> fileList = new List<Tuple<CurveFile, ToleranceFile>>();

            foreach (PressResultPackage pressResult in pressResults) {
                CurveFile curveFile = pressResult.CurveFile;
                if (curveFile != null) {
                    // may be null...
                    ToleranceFile toleranceFile = null;

                    if (alsoDrawTolerances) {
                        // When tolerances are requested, each package that has a curve file needs
                        // a non-null SupervisionResult; a null ToleranceFile there still gives a
                        // curve-only entry.
                        toleranceFile = pressResult.SupervisionResult.ToleranceFile;
                    }

                    fileList.Add(new Tuple<CurveFile, ToleranceFile>(curveFile, toleranceFile));
                }
            }

            return fileList;
        }


        /// <summary>
        /// Curve numbers advance for every tuple and tolerance numbers only for non-null
        /// tolerances. For example, (c1,t1), (c2,null), (c3,t3) gives 0001_c1.crv=0001_t1.tol,
        /// 0002_c2.crv, and 0003_c3.crv=0002_t3.tol.
        /// </summary>
        private static void CreateTemporaryBinaryFiles(string tempFolderPath, IEnumerable<Tuple<CurveFile, ToleranceFile>> fileList, out List<string> associationFileTextLines, out Dictionary<string, string> temporaryFilePathDictionary) {
            associationFileTextLines = new List<string>();
            temporaryFilePathDictionary = new Dictionary<string, string>();

            int curveFileNumber = 0;
            int toleranceFileNumber = 0;
            foreach (Tuple<CurveFile, ToleranceFile> tuple in fileList) {
                CurveFile curveFile = tuple.Item1;

                // get cleaned-up file names...
                curveFileNumber++;
                string curveFileName = CleanupCurveFileName(curveFile, curveFileNumber);
                string curveFilePath = Path.Combine(tempFolderPath, curveFileName);

                // write curve binary file...
                if (temporaryFilePathDictionary.ContainsKey(curveFilePath) == false) {
                    // The dictionary acts as a set of written paths, so a path is written at most
                    // once and later deleted once.
                    FileToolkit.WriteBinaryFile(tuple.Item1.GetBinaryContent(), curveFilePath);
                    temporaryFilePathDictionary[curveFilePath] = curveFilePath;
                }

                ToleranceFile toleranceFile = tuple.Item2;

                // A non-null tolerance produces a "curve=tolerance" line; otherwise the line holds
                // only the curve file name.
                if (toleranceFile != null) { // tolerance should be drawn...
                    toleranceFileNumber++;

                    // get cleaned-up file names...
                    string toleranceFileName = CleanupToleranceFileName(toleranceFile, toleranceFileNumber);
                    string toleranceFilePath = Path.Combine(tempFolderPath, toleranceFileName);

                    // write tolerance file...
                    if (temporaryFilePathDictionary.ContainsKey(toleranceFilePath) == false) {
                        FileToolkit.WriteBinaryFile(toleranceFile.GetBinaryContent(), toleranceFilePath);
                        temporaryFilePathDictionary[toleranceFilePath] = toleranceFilePath;
                    }

                    // create association line of curve and tolerance file...
                    associationFileTextLines.Add(string.Format(CultureInfo.InvariantCulture, "{0}={1}", curveFileName, toleranceFileName));
                }
                else { // no tolerance should be shown...
                    // create association line for curve file only...
                    associationFileTextLines.Add(string.Format(CultureInfo.InvariantCulture, "{0}", curveFileName));
                }
            }
        }


        /// <summary>
        /// Shared by all callers for the lifetime of the process once it has been created.
        /// </summary>
        private static CrvFileViewer CrvFileViewer { get; set; }


        /// <summary>
        /// Used only by Draw_NT2, and created there on first use.
        /// </summary>
        private static CrvConverter CrvConverter { get; set; }


        /// <summary>
        /// Deletes exactly the binary files written by CreateTemporaryBinaryFiles; the association
        /// file is deleted separately by the caller.
        /// </summary>
        private static void DeleteTemporaryBinaryFiles(Dictionary<string, string> temporaryFilePathDictionary) {
            foreach (string path in temporaryFilePathDictionary.Values) {
                FileToolkit.DeleteFile(path);
            }
        }


        private static ILog Logger { get; set; }
    }
}
