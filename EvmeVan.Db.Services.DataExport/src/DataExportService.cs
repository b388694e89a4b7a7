/*
 * Turns query results and single press results into export files, and checks whether an imported
 * project configuration matches the current one. The two StartExportData overloads check their
 * arguments, may clear press-result parameters, store the run settings in instance fields and
 * start a worker thread. The worker runs either an XSLT pass (PostProcess) or a binary
 * curve/tolerance dump (PostProcess_CrvTol), then restores the parameters and reports through
 * exportFinished. StartExportData_NT handles one result synchronously and routes it by format
 * number to the Export_* helpers, which read the same instance fields, so those fields must be set
 * before any helper runs. The import checks compare the two configurations step by step, returning
 * 0 when all pass and -1 at the first mismatch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using System.Xml.Xsl;
using log4net;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.QueryTemplateModel;
using System.Globalization;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;
using EvmeVan.Utilities;

namespace EvmeVan.Db.Services.DataExport
{
    /// <summary>
    /// The data export service implementation
    /// </summary>
    public class DataExportService : IDataExportService
    {
        #region Fields

        /// <summary>
        /// Prefix for the per-axis subfolder under a host folder, so zero-based axis 0 gives
        /// "Axis-0".
        /// </summary>
        private const string cAxis = "Axis-";
        /// <summary>
        /// Subfolder under the host folder that receives exports of further results (resultType
        /// other than 0) instead of an axis folder.
        /// </summary>
        private const string cFurtherResults = "FurtherResults";
        private const string cExt_XML = ".xml";
        private const string cExt_CSV = ".csv";
        private const string cExt_CRV = ".crv";
        private const string cExt_TOL = ".tol";
        /// <summary>
        /// Stands in for the curve id in file names when a press result package has no curve file,
        /// so the name keeps its timestamp_id shape.
        /// </summary>
        private const string cNoCrvId = "NoCrvID";
        /// <summary>
        /// Copied into QDASToolkit.number just before a DFX file is written; set by StartExportData
        /// or StartExportData_NT and read later, possibly on the worker thread.
        /// </summary>
        private int _numberMeasurements;
        /// <summary>
        /// Copied into the StructureSubdir setting of the DFX writer; it holds whatever the most
        /// recent StartExportData or StartExportData_NT call stored.
        /// </summary>
        private int _modeSubdirectory;
        /// <summary>
        /// Copied into the IncrementMode setting of the DFX writer, like _modeSubdirectory.
        /// </summary>
        private int _incMode;
        /// <summary>
        /// Format table that maps an export key to a display name, short name, description and
        /// stylesheet path. StartExportData picks the first entry whose Key matches, and
        /// GetExportFormat hands out the list as an array. Key 2 is routed to the binary
        /// curve/tolerance path, so its stylesheet is never loaded.
        /// </summary>
        private readonly List<DataExportConfigurationEntry> _dataExportConfigurationEntries = new List<DataExportConfigurationEntry>();

        /// <summary>
        /// define char strings that are illegal for file names
        /// </summary>
        private string cIllegalChars = "/\\?%*:|<>.;,^=+ ´`$§" + '"';

        /// <summary>
        /// define the replace char for illegal chars of the source string
        /// </summary>
        private char cReplaceChar = '_';

        /// <summary>
        /// Decimal separator choice. In the NT CSV export, 0 selects the plain stylesheets and any
        /// other value the _Point variants. In PostProcess, only the value 1 with key 0 switches to
        /// the point stylesheet.
        /// </summary>
        private int _DecSeparator;
        /// <summary>
        /// Export format used by PostProcess_NT to choose its target file (0 writes a CSV under
        /// host/axis folders, 1 writes the fixed QSS file); only StartExportData_NT sets it.
        /// </summary>
        private int _exportFormat;

        #endregion

        #region Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataExportService"/> class.
        /// </summary>
        public DataExportService()
        {
            // One log4net logger per type, shared by the export thread and the synchronous NT
            // path.
            Logger = LogManager.GetLogger(typeof(DataExportService));

            //default mappings - not configurable at the moment
            _dataExportConfigurationEntries.Add(new DataExportConfigurationEntry(0, "CSV V2.0", @"csv", "comma separated list for importing to excel", @"PRCDBTransformCSV_2_0.xsl"));
            // Keys 1 and 2 name the same stylesheet, but key 2 never reaches the XSLT pass because
            // PostProcessResultThread sends it to PostProcess_CrvTol.
            _dataExportConfigurationEntries.Add(new DataExportConfigurationEntry(1, "ZENTANOR Q-DAS V2.0", @"QSS", "Input file for importing to Q-DAS", @"PRCDBTransformQSSTAT_2_0.xsl"));
            _dataExportConfigurationEntries.Add(new DataExportConfigurationEntry(2, "OBVOZO CRV/TOL", @"CRV", "Input file for importing to Q-DAS", @"PRCDBTransformQSSTAT_2_0.xsl"));
            _dataExportConfigurationEntries.Add(new DataExportConfigurationEntry(3, "XML", @"xml", "comma separated list for importing to excel", @"PRCDBTransformCSV_1_0.xsl"));

            // AppSettingsReader.GetValue throws InvalidOperationException when the key is missing
            // or its value cannot be converted to the requested type, which is what the catch
            // below relies on.
            var appSettings = new System.Configuration.AppSettingsReader();
            // catch expections to ensure backwards compatibility 
            try
            {
                 // Chunk size later passed to ProcessResultQueryResult.Split in PostProcess; each
                 // chunk is serialized and transformed separately into the same output stream.
                 XmlExportSplitSize = (int)appSettings.GetValue("EvmeVan.Db.Services.DataExport.XmlExportSplitSize", typeof(int));
            }
            catch (InvalidOperationException)
            {
                // With 0 stored, PostProcess uses the whole result's Size as the split size
                // instead.
                XmlExportSplitSize = 0; //value to disable chunking if no value is set in the config
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        /// <value>The logger.</value>
        private ILog Logger { get; set; }
        
        /// <summary>
        /// Gets or sets the size in which the exported xml file should be splitted
        /// </summary>
        /// <value>The XML split size.</value>
        private int XmlExportSplitSize { get; set; }

        #endregion


        #region Method

        /// <summary>
        /// Starts the export of a given <paramref name="processResultQueryResult" /> to a specified <paramref name="exportFormat" />.
        /// </summary>
        /// <param name="processResultQueryResult">The process result query result.</param>
        /// <param name="exportFormat">The format the result will exported to.</param>
        /// <param name="resultFile">The result file.</param>
        /// <param name="exportNrMeasurements"> </param>
        /// <param name="exportModeSubdirectory"> </param>
        /// <param name="exportIncMode"> </param>
        /// <param name="DecSep"> </param>
        /// <param name="progressMessageNotification">The progress notification delegate</param>
        /// <param name="progressStartOffset">The progress start offset.</param>
        /// <param name="exportFinished">The callback which is called when export finished</param>
        public void StartExportData(ProcessResultQueryResult processResultQueryResult, int exportFormat, String resultFile, int exportNrMeasurements, int exportModeSubdirectory, int exportIncMode, int DecSep, ProgressMessageNotification progressMessageNotification, int progressStartOffset, ExportFinished exportFinished)
        {
            // These checks run on the caller's thread, so bad arguments raise at once instead of
            // failing later on the worker thread.
            if (null == processResultQueryResult)
            {
                throw new ArgumentNullException("processResultQueryResult");
            }

            if (String.IsNullOrEmpty(resultFile))
            {
                throw new ArgumentNullException("resultFile");
            }

            if (null == exportFinished)
            {
                throw new ArgumentNullException("exportFinished");
            }

            // Linear search of the format table; the first entry whose Key equals exportFormat
            // wins, and no match raises DataExportException before any file is touched.
            DataExportConfigurationEntry entry = null;
            //determine the xslt filename used based on the mapping and outputformat
            foreach (DataExportConfigurationEntry dataExportConfigurationEntry in _dataExportConfigurationEntries)
            {
                if (dataExportConfigurationEntry.Key == exportFormat)
                {
                    entry = dataExportConfigurationEntry;
                    break;
                }
            }

            if (entry == null)
            {
                throw new DataExportException(Resources.E_NoValidTransformation);
            }

            // OmitParameters defaults to true when the setting is absent. The parameters are
            // cleared here on the caller's thread and put back by RestoreParameters in
            // PostProcessResultThread after both success and DataExportException.
            if (OmitParameters())
            {
                processResultQueryResult.BackupAndClearPressResultParameters(); //clear parameter result on pressresults to decrease the number of transformation steps
            }

            // Settings are kept in fields rather than passed in the tuple, so PostProcess reads
            // whatever values these fields hold when the worker reaches them.
            _numberMeasurements = exportNrMeasurements;
            _modeSubdirectory = exportModeSubdirectory;
            _incMode = exportIncMode;
            _DecSeparator = DecSep;

            // The worker copies the caller's UI culture, so resource lookups such as
            // Resources.E_ErrorWhileXsltTransform made on the worker use the caller's language.
            // The thread is a foreground thread by default.
            var t = new Thread(PostProcessResultThread) { Name = GetType().FullName + @"PostProcessResultThread", CurrentUICulture = Thread.CurrentThread.CurrentUICulture };
            // The tuple's item order must match the unpacking in PostProcessResultThread: result,
            // key, stylesheet path, result file name, progress delegate, progress offset, finish
            // callback.
            t.Start(new Tuple<ProcessResultQueryResult, int, String, String, ProgressMessageNotification, int, ExportFinished>(processResultQueryResult, entry.Key, entry.XsltFilePath, resultFile, progressMessageNotification, progressStartOffset, exportFinished));
        }

        /// <summary>
        /// Starts the export of a given <paramref name="processResultQueryResult" /> using the specified <paramref name="xsltTransformFile" />.
        /// </summary>
        /// <param name="processResultQueryResult">The process result query result.</param>
        /// <param name="xsltTransformFile">The XSLT transformation file.</param>
        /// <param name="resultFile">The result file.</param>
        /// <param name="progressMessageNotification">The progress notification delegate</param>
        /// <param name="progressStartOffset">The progress start offset.</param>
        /// <param name="exportFinished">The callback which is called when export finished</param>
        public void StartExportData(ProcessResultQueryResult processResultQueryResult, String xsltTransformFile, String resultFile, ProgressMessageNotification progressMessageNotification, int progressStartOffset, ExportFinished exportFinished)
        {
            // Same checks as the format-based overload, plus a required stylesheet path, because
            // this overload takes the stylesheet directly instead of looking it up.
            if (null == processResultQueryResult)
            {
                throw new ArgumentNullException("processResultQueryResult");
            }

            if (String.IsNullOrEmpty(resultFile))
            {
                throw new ArgumentNullException("resultFile");
            }

            if (String.IsNullOrEmpty(xsltTransformFile))
            {
                throw new ArgumentNullException("xsltTransformFile");
            }

            if (null == exportFinished)
            {
                throw new ArgumentNullException("exportFinished");
            }

            // Parameters are cleared and later restored exactly as in the format-based overload.
            if (OmitParameters())
            {
                processResultQueryResult.BackupAndClearPressResultParameters(); //clear parameter result on pressresults to decrease the number of transformation steps
            }

            // The run settings fields are not written by this overload, so PostProcess uses
            // whatever an earlier call left in them.
            var t = new Thread(PostProcessResultThread) { Name = GetType().FullName + @"PostProcessResultThread", CurrentUICulture = Thread.CurrentThread.CurrentUICulture };
            // Key 0 is passed, so PostProcess treats this run like CSV: forward chunk order, no
            // DFX step. If _DecSeparator is 1, the point CSV stylesheet is used in place of the
            // one supplied.
            t.Start(new Tuple<ProcessResultQueryResult, int, String, String, ProgressMessageNotification, int, ExportFinished>(processResultQueryResult, 0, xsltTransformFile, resultFile, progressMessageNotification, progressStartOffset, exportFinished));
        }

        /// <summary>
        /// Gets the export configuration.
        /// </summary>
        /// <returns></returns>
        public DataExportConfigurationEntry[] GetExportFormat()
        {
            // ToArray gives a new array each call, so callers cannot add or remove formats, though
            // the entry objects themselves are shared.
            return _dataExportConfigurationEntries.ToArray();
        }


        #endregion

        #region Private methods

        /// <summary>
        /// Returns true unless the app settings hold a bool under this key; a missing or
        /// unconvertible value falls back to the default of true.
        /// </summary>
        private static bool OmitParameters()
        {
            var appSettings = new System.Configuration.AppSettingsReader();
            bool omitparams = true;
            try
            {
                omitparams = (bool)appSettings.GetValue(@"EvmeVan.Db.Services.DataExport.DataExportService.OmitParameters", typeof(bool));
            }
            catch (InvalidOperationException)
            {
            }

            return omitparams;
        }

        /// <summary>
        /// Worker-thread entry point. It reports the start offset, runs the chosen export, then
        /// always restores parameters before calling exportFinished with null on success or the
        /// DataExportException on failure.
        /// </summary>
        private void PostProcessResultThread(Object state)
        {
            //extract state
            var arguments = (Tuple<ProcessResultQueryResult, int, string, string, ProgressMessageNotification, int, ExportFinished>)state;
            ProcessResultQueryResult processResultQueryResult = arguments.Item1;
            int targetApplication = arguments.Item2;
            string xsltFilename = arguments.Item3;
            string resultFilename = arguments.Item4;
            ProgressMessageNotification progressMessageNotification = arguments.Item5;
            int progressStartOffset = arguments.Item6;
            ExportFinished exportFinished = arguments.Item7;

            // The progress delegate is called directly, so callers must pass a non-null one.
            progressMessageNotification(String.Empty, String.Empty, progressStartOffset, true);
            try
            {
                // Key 2 writes the raw .crv/.tol files instead of running a stylesheet.
                if (targetApplication != 2)
                {
                    PostProcess(processResultQueryResult, targetApplication, xsltFilename, resultFilename, progressMessageNotification, progressStartOffset);
                }
                else
                {
                    PostProcess_CrvTol(processResultQueryResult, targetApplication, xsltFilename, resultFilename, progressMessageNotification, progressStartOffset);
                }
            }
            catch (DataExportException dataExportException)
            {
                processResultQueryResult.RestoreParameters();
                exportFinished(dataExportException);
                return;
            }

            // The parameters cleared for the transformation belong to the caller's result again.
            processResultQueryResult.RestoreParameters();
            // A null argument tells the caller the export completed.
            exportFinished(null);
        }

        /// <summary>
        /// Walks every press control history and every result in it. For each PressResultPackage
        /// that has a curve file, it writes the curve bytes and its tolerance file bytes as two
        /// files in resultPath, named id_date_time with .crv and .tol extensions.
        /// </summary>
        private void PostProcess_CrvTol(ProcessResultQueryResult processResultQueryResult, int targetApplication, string xsltFilename, string resultPath, ProgressMessageNotification progressMessageNotification, int progressStartOffset)
        {
            PressControlResultHistory[] pressControlResultHistories = processResultQueryResult.GetPressControlResultHistories();
            PressResultPackage pressResultPackage = null;
            string resultpath = resultPath;

            foreach (PressControlResultHistory pressControlResultHistory in pressControlResultHistories)
            {
                ProcessResultBase[] processResults = pressControlResultHistory.GetProcessResults();

                foreach (ProcessResultBase processResultBase in processResults)
                {
                    pressResultPackage = processResultBase as PressResultPackage;
                    if (pressResultPackage != null)
                    {
                        byte[] curveFileBytes = null;
                        // Both buffers are filled only when a curve file exists. The tolerance
                        // file is read from SupervisionResult with no separate check, so a package
                        // with a curve must also carry a tolerance file.
                        byte[] toleranceFileBytes = null;
                        
                        var curveFile = pressResultPackage.CurveFile;
                        if(curveFile != null)
                        {
                        curveFileBytes = curveFile.GetBinaryContent();
                        toleranceFileBytes = pressResultPackage.SupervisionResult.ToleranceFile.GetBinaryContent();

                        string filename = null;
                        // The name is built from the package timestamp. For 09:05:07.042 the time
                        // part is "09-05-07-042", the third field being the seconds even though
                        // the variable is named day; the date part is the year padded to four
                        // digits and month and day padded to two, joined by hyphens.
                        System.DateTime dtCurrent = pressResultPackage.Timestamp.Value;
                        string hr = String.Format("{0:00}", dtCurrent.Hour);
                        string min = String.Format("{0:00}", dtCurrent.Minute);
                        string day = String.Format("{0:00}", dtCurrent.Second);
                        string msec = String.Format("{0:000}", dtCurrent.Millisecond);

                        string dYear = String.Format("{0:0000}", dtCurrent.Year);
                        string dMonth = String.Format("{0:00}", dtCurrent.Month);
                        string dDay = String.Format("{0:00}", dtCurrent.Day);
                        string date_1 = dYear + "-" + dMonth + "-" + dDay;
                        string timestamp_1 = hr + "-" + min + "-" + day + "-" + msec;

                        // The curve id is used as it stands here, unlike the NT helpers, which run
                        // it through ReplaceIllegalChars first. A char '_' concatenated with the
                        // string id yields a string.
                        filename = curveFile.Id + '_' + date_1 + '_' + timestamp_1 + cExt_CRV;
                        // resultPath is treated as a directory here, not as a file name.
                        filename = Path.Combine(resultpath, filename);
                        FileToolkit.WriteBinaryFile(curveFileBytes, filename);

                        filename = curveFile.Id + '_' + date_1 + '_' + timestamp_1 + cExt_TOL;
                        filename = Path.Combine(resultpath, filename);
                        FileToolkit.WriteBinaryFile(toleranceFileBytes, filename);
                        }
                        else
                        {
                            // String.Format renders the package through its ToString in the
                            // warning.
                            Logger.Warn(String.Format(CultureInfo.CurrentCulture, " {0} has no Curve File.", pressResultPackage));
                        }

                    }
                    else
                    {
                        // For results that are not a PressResultPackage, the variable is null, and
                        // String.Format writes an empty string in its place.
                        Logger.Warn(String.Format(CultureInfo.CurrentCulture, " {0} has no Curve File.", pressResultPackage));
                    }
                }
            }
        }

        /// <summary>
        /// Runs the XSLT export for a query result. It creates the output file, splits the result
        /// into chunks and, per chunk, serializes it to an intermediate XML file and transforms it
        /// into the one output stream. For keys 1 and 4 it then turns the output into a DFX file
        /// using an ini template from the current directory. Failures in the transform part come
        /// out as DataExportException.
        /// </summary>
        private void PostProcess(ProcessResultQueryResult processResultQueryResult, int targetApplication, String xsltFilename, String resultFilename, ProgressMessageNotification progressMessageNotification, int progressStartOffset)
        {
            int i;
            int DS;
            const string resultnameQSS = "QS-STAT_EXPORT.QSS";
            FileStream transformedXmlFile = null;
            try
            {
                 DS = this._DecSeparator;
                 // The replacement stylesheet name is relative, so it resolves against the
                 // process's current directory.
                 if (targetApplication == 0 && DS == 1) // --> csv and point as decimal-separator
                 {
                      xsltFilename = "PRCDBTransformCSV_2_0_Point.xsl";
                 }
                 // For keys 1 and 4, resultFilename is taken as a folder and the fixed QSS name is
                 // appended, so "out" becomes "out\QS-STAT_EXPORT.QSS".
                 if (targetApplication == 1 || targetApplication == 4)
                      { resultFilename = Path.Combine(resultFilename, resultnameQSS); }

                string path = Path.GetDirectoryName(resultFilename);
                string filename = Path.GetFileName(resultFilename);
                // A bare file name has an empty directory part, so no folder is created and the
                // file lands in the current directory.
                if (path != String.Empty)
                {
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                        resultFilename = Path.Combine(path, filename);
                    }
                }

                // FileMode.Create truncates an existing file; every chunk's output is then written
                // into this one stream in loop order.
                transformedXmlFile = new FileStream(resultFilename, FileMode.Create, FileAccess.Write);
                string fileContents = String.Empty;
                var builder = new StringBuilder(fileContents);
                var encoding = new UTF8Encoding();
                transformedXmlFile.Write(encoding.GetBytes(builder.ToString()), 0, builder.Length);
                // The stylesheet is compiled once and reused for every chunk.
                var xsltTransform = new XslCompiledTransform();
                xsltTransform.Load(xsltFilename);
                var xsltTransformArguments = new XsltArgumentList();

                // Example: with no configured split size and a result whose Size is 500, the split
                // size is 500.
                int XMLExportSplitSize = XmlExportSplitSize != 0 ? XmlExportSplitSize : processResultQueryResult.Size;

                ProcessResultQueryResult[] processResultQueryResultSplit = processResultQueryResult.Split(XMLExportSplitSize);

                // Progress is spread over the range from the start offset up to 98. With start 10
                // and 4 chunks, each step adds 22 and ends at 98. With 3 chunks, 29.33 is
                // truncated to 29 each time and ends at 97. With no chunks, the loop does not run.
                double progress = ((98 - progressStartOffset) / ((double)processResultQueryResultSplit.Length));
                string finalXmlContent = String.Empty;

                Logger.Debug(@"number of steps the result will be transformed: " + processResultQueryResultSplit.Length);
                int currentLineOffset = 0; //needed for the current line number (for error analysis) in the tranformation files
                for (i = 0; i < processResultQueryResultSplit.Length; i++)
                {
                    // The intermediate file sits next to the output with ".xml" appended:
                    // "out.csv" gives "out.csv.xml", or "out.csv(1).xml", "out.csv(2).xml" and so
                    // on when there is more than one chunk. These files are not deleted here.
                    finalXmlContent = String.Format(CultureInfo.InvariantCulture, "{0}.xml", resultFilename);

                    if (processResultQueryResultSplit.Length > 1) //more than one product dataset is stored on transformation path step
                    {
                        finalXmlContent = String.Format(CultureInfo.InvariantCulture, "{0}({1}).xml", resultFilename, (i + 1));
                    }
                    // Keys 0 and 3 transform chunks in their original order.
                    if (targetApplication == 0 || targetApplication == 3)
                    {
                        XmlToolkit.SerializeObjectToFile(processResultQueryResultSplit[i], finalXmlContent);
                    }
                    else //Q-DAS in reverse order
                    {
                        // Other keys take chunks from the end, so with 3 chunks the passes use
                        // chunk 2, then 1, then 0.
                        XmlToolkit.SerializeObjectToFile(processResultQueryResultSplit[processResultQueryResultSplit.Length - 1 - i], finalXmlContent);
                    }

                    // The stylesheet receives the running line offset. After each pass it grows by
                    // the Size of chunk i, in forward index order in both branches.
                    xsltTransformArguments.AddParam("currentLineOffset", String.Empty, currentLineOffset);
                    xsltTransform.Transform(finalXmlContent, xsltTransformArguments, transformedXmlFile);
                    // XsltArgumentList.AddParam throws when a parameter of the same name is
                    // already present, so the list is cleared before the next pass adds
                    // currentLineOffset again.
                    xsltTransformArguments.Clear();
                    currentLineOffset = currentLineOffset + processResultQueryResultSplit[i].Size;
                    progressStartOffset = progressStartOffset + (int)progress;

                    progressMessageNotification(String.Empty, String.Empty, progressStartOffset, true);
                    Logger.Debug(@"end of step " + (i + 1));
                }
            }
            catch (Exception e)
            {
                // Every exception from file creation, stylesheet loading, serialization or
                // transformation is logged and rethrown as DataExportException, which
                // PostProcessResultThread passes to exportFinished.
                string error = String.Format(CultureInfo.InvariantCulture, Resources.E_ErrorWhileXsltTransform, e.Message);
                Logger.Error(error);
                throw new DataExportException(error);
            }
            finally
            {
                // The stream is closed on every path. If closing throws, the new
                // DataExportException replaces any exception already in flight.
                try
                {
                    if (transformedXmlFile != null)
                    {
                        transformedXmlFile.Close();
                    }
                }
                catch (Exception)
                {
                    Logger.Error(@"finally closing the filestream");
                    throw new DataExportException(@"finally closing the filestream");
                }
            }

            // Key 1 builds a DFX file from the QSS output using the version 2.0 template, which
            // must exist in the process's current directory. The toolkit's static settings are set
            // just before the write.
            if (targetApplication == 1)
            {
                string pathBEx = System.Environment.CurrentDirectory;
                string dirName = Path.GetDirectoryName(resultFilename);

                string pathMasterDFDFile = String.Empty;
                string pathMasterDFDFile_1 = String.Empty;
                string pathOutputDFDFile = String.Empty;

                pathMasterDFDFile = Path.Combine(pathBEx, "DFD_Vorlage_2_0.ini");
                pathMasterDFDFile_1 = pathBEx;
                pathOutputDFDFile = dirName;

                try
                {
                    if (!File.Exists(pathMasterDFDFile))
                    {
                        // A missing template is sent to the catch below. Any failure inside
                        // Write_DFX_File is also logged and raised as "file not found" for the
                        // template path.
                        throw new System.Exception();
                    }

                    // These static settings are shared by all users of QDASToolkit, so they are
                    // set right before each write from this instance's fields.
                    QDASToolkit.number = _numberMeasurements;
                    QDASToolkit.StructureSubdir = _modeSubdirectory;
                    QDASToolkit.IncrementMode = _incMode;

                    QDASToolkit.Write_DFX_File(resultFilename, pathMasterDFDFile_1, pathOutputDFDFile);
                }
                catch (System.Exception)
                {
                    Logger.Error(@"file not found: " + pathMasterDFDFile);
                    throw new DataExportException(@"file not found: " + pathMasterDFDFile);
                }

            }

            // for Q-DAS V1.0
            if (targetApplication == 4)
            {
                string pathBEx = System.Environment.CurrentDirectory;
                string dirName = Path.GetDirectoryName(resultFilename);

                string pathMasterDFDFile = String.Empty;
                string pathMasterDFDFile_1 = String.Empty;
                string pathOutputDFDFile = String.Empty;

                pathMasterDFDFile = Path.Combine(pathBEx, "DFD_Vorlage.ini");
                pathMasterDFDFile_1 = pathBEx;
                pathOutputDFDFile = dirName;

                try
                {
                    if (!File.Exists(pathMasterDFDFile))
                    {
                        throw new System.Exception();
                    }

                    QDASToolkit_V1_0.number = _numberMeasurements;
                    QDASToolkit_V1_0.StructureSubdir = _modeSubdirectory;
                    QDASToolkit_V1_0.IncrementMode = _incMode;

                    QDASToolkit_V1_0.Write_DFX_File(resultFilename, pathMasterDFDFile_1, pathOutputDFDFile);
                }
                catch (System.Exception)
                {
                    Logger.Error(@"file not found: " + pathMasterDFDFile);
                    throw new DataExportException(@"file not found: " + pathMasterDFDFile);
                }

            }


        }

        /// <summary>
        /// Compares the current project configuration, read for the given host from the common data
        /// folder, with the one in the given import file. Axis count, axis ids, module types,
        /// parameter count and parameter settings are checked in that order. It returns 0 when all
        /// pass, otherwise -1 from the first failing check; later checks are skipped.
        /// </summary>
        public int StartImportDataCheck_Auto(int mode, String filePathName2, String hostName)
        {
            int retval = 0;

            Logger.Debug(@"StartImportDataCheck_Auto");

            var dataExportConfiguration = ImpExpToolkit.ReadProductDataExportConfiguration_();

            // Current configuration path: common data folder / configuration subfolder / hostName
            // / configuration file name plus the XML extension.
            String pathFileCurrent = Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), ImpExpToolkit.CurrPrjConfig_SubDir, hostName, ImpExpToolkit.CurrPrjConfig_FileName + ImpExpToolkit.extXML);
            var currentDataPackage = XmlToolkit.DeserializeObjectFromFile<PressResultPackage>(pathFileCurrent);
            var currentAxisConfig = currentDataPackage.ProjectConfiguration.AxisConf;

            String fileNameSource = String.Empty;

            fileNameSource = filePathName2;

            var importDataPackage = XmlToolkit.DeserializeObjectFromFile<PressResultPackage>(fileNameSource);
            var importAxisConfig = importDataPackage.ProjectConfiguration.AxisConf;
            //Start checking
            if (retval == 0)
            {
                retval = CheckNumberAxis(currentAxisConfig, importAxisConfig);
            }

            if (retval == 0)
            {
                retval = CheckAxisId(currentAxisConfig, importAxisConfig);
            }

            if (retval == 0)
            {
                retval = CheckModuleType(currentAxisConfig, importAxisConfig);
            }

            if (retval == 0)
            {
                // Parameter counts are compared before the per-symbol check, so a size mismatch is
                // reported without looking at individual parameters.
                retval = CheckNumberParameters(currentDataPackage, importDataPackage);
            }

            if (retval == 0)
            {
                retval = Check_ParameterSettings(currentDataPackage, importDataPackage);
            }

            Logger.Debug(@"EndImportDataCheck_Auto");

            return retval;
        }

        /// <summary>
        /// Same check chain as StartImportDataCheck_Auto, but the host name comes from the stored
        /// export configuration.
        /// </summary>
        public int StartImportDataCheck_Man(int mode)
        {
            int retval = 0;

            Logger.Debug(@"StartImportDataCheck_Man");

            ProductDataExportConfiguration dataExportConfiguration = ImpExpToolkit.ReadProductDataExportConfiguration_();

            String pathFileCurrent = Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), ImpExpToolkit.CurrPrjConfig_SubDir, dataExportConfiguration.HostName, ImpExpToolkit.CurrPrjConfig_FileName + ImpExpToolkit.extXML);
            PressResultPackage currentDataPackage = XmlToolkit.DeserializeObjectFromFile<PressResultPackage>(pathFileCurrent);
            var currentAxisConfig = currentDataPackage.ProjectConfiguration.AxisConf;

            String fileNameSource = String.Empty;
            // Only mode 0 builds the import path as SrcDestPath / HostName / ProductName plus the
            // XML extension. For any other mode, the empty name is passed to
            // DeserializeObjectFromFile as it stands.
            if(mode == 0)
            {
            fileNameSource = Path.Combine(dataExportConfiguration.SrcDestPath, dataExportConfiguration.HostName, dataExportConfiguration.ProductName+ ImpExpToolkit.extXML);
            }

            PressResultPackage importDataPackage = XmlToolkit.DeserializeObjectFromFile<PressResultPackage>(fileNameSource);
            var importAxisConfig = importDataPackage.ProjectConfiguration.AxisConf;
            

            //Start checking
            if (retval == 0)
            {
                retval = CheckNumberAxis(currentAxisConfig, importAxisConfig);
            }

            if (retval == 0)
            {
                retval = CheckAxisId(currentAxisConfig, importAxisConfig);
            }

            if (retval == 0)
            {
                retval = CheckModuleType(currentAxisConfig, importAxisConfig);
            }

            if (retval == 0)
            {
                retval = CheckNumberParameters(currentDataPackage, importDataPackage);
            }

            if (retval == 0)
            {
               retval = Check_ParameterSettings(currentDataPackage, importDataPackage);
            }

            Logger.Debug(@"EndImportDataCheck_Man");
            
            return retval;
        }


        /// <summary>
        /// Returns 0 when both configurations report the same AxisCount and -1 otherwise, logging
        /// both counts on a mismatch.
        /// </summary>
        private int CheckNumberAxis(AxisConfiguration currentAxisConfig, AxisConfiguration processPresetAxisConfig)
        {
            int retval = 0;
            if (currentAxisConfig.AxisCount == processPresetAxisConfig.AxisCount)
            {
                Logger.Debug(@"Check number axis is ok!");
            }
            else
            {
                Logger.Error(@"Check number axis is not ok! " + "Number axis current configuration: " + currentAxisConfig.AxisCount + ", number axis import configuration: " + processPresetAxisConfig.AxisCount);
                retval = -1;
            }

            return retval;
        }

        /// <summary>
        /// Compares the axes position by position on ZeroBasedNumber, stopping at the first
        /// mismatch with -1. It assumes the import configuration has at least as many axes as the
        /// current one.
        /// </summary>
        private int CheckAxisId(AxisConfiguration currentAxisConfig, AxisConfiguration processPresetAxisConfig)
        {
            int retval = 0;
            for (int i = 0; i < currentAxisConfig.AxisCount; i++)
            {
                Axis axis1 = currentAxisConfig.GetAxis(i);
                Axis axis2 = processPresetAxisConfig.GetAxis(i);

                if (axis1.ZeroBasedNumber == axis2.ZeroBasedNumber)
                {
                    Logger.Debug(@"Check axis id is ok! " + "Current axis id: " + axis1.ZeroBasedNumber + ",  import axis id: " + axis2.ZeroBasedNumber);
                }
                else
                {
                    Logger.Error(@"Check axis id is not ok! " + "Current axis id: " + axis1.ZeroBasedNumber + ",  import axis id: " + axis2.ZeroBasedNumber);
                    retval = -1;
                    break;
                }
            }

            return retval;
        }

        /// <summary>
        /// Compares Number_Parameters of the two project configurations; equal counts give 0,
        /// anything else -1.
        /// </summary>
        private int CheckNumberParameters(ProcessResultBase currentDataPackage, PressResultPackage processPresetDataPackage)
        {
            int retval = 0;
            int nrParaCurrent = currentDataPackage.ProjectConfiguration.Number_Parameters;
            int nrParaImport = processPresetDataPackage.ProjectConfiguration.Number_Parameters;

            if (nrParaCurrent == nrParaImport)
            {
                Logger.Debug(@"Check number parameters is ok!");
                Logger.Debug(@"Current number parameters: " + nrParaCurrent + "  import number parameters: " + nrParaImport);
            }
            else
            {
                Logger.Error(@"Check number parameters is not ok!");
                Logger.Error(@"Current number parameters: " + nrParaCurrent + "  import number parameters: " + nrParaImport);
                retval = -1;
            }

            return retval;
        }

        /// <summary>
        /// For each import parameter, looks up the current parameter with the same Symbol (first
        /// match) and compares their properties. It stops with -1 when a symbol is missing or the
        /// properties differ. Only the import side is walked, so current parameters without an
        /// import counterpart raise no error.
        /// </summary>
        private int Check_ParameterSettings(PressResultPackage currentDataPackage, PressResultPackage processPresetDataPackage)
        {
            int retval = 0;

            Parameter[] prms1 = null;
            prms1 = ReadParameterDefinitionArray(currentDataPackage);

            Parameter[] prms2 = null;
            prms2 = ReadParameterDefinitionArray(processPresetDataPackage);

            string symbolName1 = "";
            string symbolName2 = "";

            bool symbExists = false;
            int i = 0;
            int j = 0;
            for (i = 0; i < prms2.Length; i++)
            {
                symbExists = false;
                symbolName1 = prms2[i].Definition.Symbol;

                // The skip happens before the lookup, so this symbol is neither required in the
                // current set nor compared.
                if (symbolName1 == "1420")
                {
                    continue; //the bsz parameter is not checked
                }

                // Linear search through all current parameters for each import parameter, so the
                // work grows with the product of the two counts.
                for (j = 0; j < prms1.Length; j++)
                {
                    symbolName2 = prms1[j].Definition.Symbol;

                    if (symbolName1 == symbolName2)
                    {
                        symbExists = true;
                        break;
                    }
                }

                // After the break, j still indexes the matching current parameter, which the
                // following lines rely on.
                if (symbExists == true)
                {
                    Logger.Debug(@"Parameter found in current configuration: " + "importParaName: " + prms2[i].Definition.Name + " currentParaName: " + prms1[j].Definition.Name);
                    int resCheckParameterProps = CheckParameterProperties(prms2[i], prms1[j]);
                    if (resCheckParameterProps == 0)
                    {
                        Logger.Debug(@"Parameter property check OK for parameter " + prms2[i].Definition.Name);
                    }

                    if (resCheckParameterProps != 0)
                    {
                        Logger.Error(@"Parameter property check was not OK for parameter " + prms2[i].Definition.Name);
                        retval = -1;
                        break;
                    }
                }
                else
                {
                    Logger.Error(@"Parameter not found in the current configuration! " + "importSymbolName: " + symbolName1);
                    retval = -1;
                    break;
                }
            }

            return retval;
        }

        /// <summary>
        /// Returns 0 only when maximum, minimum, unit, scale and data group are all equal,
        /// otherwise -1. The doubles are compared exactly, so 1.0 and 1.0000001 count as different.
        /// </summary>
        private int CheckParaProps_1(Parameter importParaPackage, Parameter currentParaPackage)
        {
            int retval = 0;
            double maxImp = importParaPackage.Definition.MaximumValue;
            double minImp = importParaPackage.Definition.MinimumValue;
            string unitImp = importParaPackage.Definition.DimensionUnit;
            double scaleImp = importParaPackage.Definition.Scale;
            int dataGroupImp = importParaPackage.Definition.DataGroup;


            double maxCurr = currentParaPackage.Definition.MaximumValue;
            double minCurr = currentParaPackage.Definition.MinimumValue;
            string unitCurr = currentParaPackage.Definition.DimensionUnit;
            double scaleCurr = currentParaPackage.Definition.Scale;
            int dataGroupCurr = currentParaPackage.Definition.DataGroup;

            Logger.Debug(@"Name: " + importParaPackage.Definition.Name);
            
            if (maxCurr == maxImp && minCurr == minImp && unitCurr == unitImp && scaleCurr == scaleImp && dataGroupCurr == dataGroupImp)
            {
                Logger.Debug(@"Max, min, unit, scale, datagroup check is OK.  " + "currMax: " + maxCurr + ", importMax: " + maxImp + "  currMin: " + minCurr + ", importMin: " + minImp + "  currUnit: " + unitCurr + ", importUnit: " + unitImp + "  currScale: " + scaleCurr + ", importScale: " + scaleImp + "  currDataGroup: " + dataGroupCurr + ", importDataGroup: " + dataGroupImp);
            }
            else
            {
                Logger.Error(@"Max, min, unit, scale, datagroup check is NOK.  " + "currMax: " + maxCurr + ", importMax: " + maxImp + "  currMin: " + minCurr + ", importMin: " + minImp + "  currUnit: " + unitCurr + ", importUnit: " + unitImp + "  currScale: " + scaleCurr + ", importScale: " + scaleImp + "  currDataGroup: " + dataGroupCurr + ", importDataGroup: " + dataGroupImp);
                retval = -1;
            }

            return retval;
        }

        /// <summary>
        /// Two paths depending on the import definition. A choice parameter gets the five-property
        /// check, then an entry-count comparison, then a position-by-position comparison of choice
        /// index and value. Any other parameter gets only the five-property comparison written out
        /// inline. The choice text is only logged.
        /// </summary>
        private int CheckParameterProperties(Parameter importParaPackage, Parameter currentParaPackage)
        {
            int retval = 0;
            
            //helper objects for comparing
            int[] arrChoiceIndex1 = new int[0];
            double[] arrChoiceValue1 = new double[0];
            string[] arrChoiceText1 = new string[0];
            int[] arrChoiceIndex2 = new int[0];
            double[] arrChoiceValue2 = new double[0];
            string[] arrChoiceText2 = new string[0];
            int nrChoiceListEntries1 = 0;
            int nrChoiceListEntries2 = 0;
           
            // Only the import side's type picks the path. If the current definition is not a
            // choice, its entry count stays 0, so an import choice with entries fails the count
            // check.
            var choiceParaPackageImp = importParaPackage.Definition as ChoiceParameterDefinition;
            if (choiceParaPackageImp != null)
            {
            //Check parameter properties
               retval = CheckParaProps_1(importParaPackage, currentParaPackage);

                //check choicelist entries
                ChoiceParameterDefinition choiceparam1 = importParaPackage.Definition as ChoiceParameterDefinition;
                if (choiceparam1 != null)
                {
                ChoiceEntry[] choiceEntries1 = choiceparam1.GetChoiceEntries();
                nrChoiceListEntries1 = choiceEntries1.Length;

                if (choiceEntries1 != null && choiceEntries1.Length > 0)
                {
                    arrChoiceIndex1 = new int[choiceEntries1.Length];
                    arrChoiceText1 = new string[choiceEntries1.Length];
                    arrChoiceValue1 = new double[choiceEntries1.Length];

                    for (int j = 0; j < choiceEntries1.Length; j++)
                    {
                        arrChoiceIndex1[j] = choiceEntries1[j].ChoiceIndex;
                        arrChoiceText1[j] = choiceEntries1[j].ChoiceText;
                        arrChoiceValue1[j] = choiceEntries1[j].ChoiceValue;
                    }
                }
                }

                ChoiceParameterDefinition choiceparam2 = currentParaPackage.Definition as ChoiceParameterDefinition;
                if (choiceparam2 != null)
                {
                ChoiceEntry[] choiceEntries2 = choiceparam2.GetChoiceEntries();
                nrChoiceListEntries2 = choiceEntries2.Length;

                if (choiceEntries2 != null && choiceEntries2.Length > 0)
                {
                    arrChoiceIndex2 = new int[choiceEntries2.Length];
                    arrChoiceText2 = new string[choiceEntries2.Length];
                    arrChoiceValue2 = new double[choiceEntries2.Length];

                    for (int j = 0; j < choiceEntries2.Length; j++)
                    {
                        arrChoiceIndex2[j] = choiceEntries2[j].ChoiceIndex;
                        arrChoiceText2[j] = choiceEntries2[j].ChoiceText;
                        arrChoiceValue2[j] = choiceEntries2[j].ChoiceValue;
                    }
                }
                }

                // Example: 3 import entries against 2 current entries gives -1, and the entry loop
                // below is skipped.
                if (nrChoiceListEntries1 == nrChoiceListEntries2)
                {
                    Logger.Debug(@"The number of choice list entries is equal.");
                }
                else
                {
                    Logger.Error(@"The number of choice list entries is not equal. " + "ParaName: " + choiceparam1.Name);
                    retval = -1;
                }

                // The entry loop also runs only if the property check above passed, since both
                // results share retval.
                if (retval == 0)
                {
                    int error = 0;
                    int n = 0;
                    // Entries are matched by position, so the same entries in a different order
                    // fail at the first differing position.
                    for (n = 0; n < nrChoiceListEntries1; n++)
                    {
                        if (arrChoiceIndex1[n] != arrChoiceIndex2[n] || arrChoiceValue1[n] != arrChoiceValue2[n])
                        {
                            error = -1;
                            break;
                        }
                    }

                    if (error == 0)
                    {
                        Logger.Debug(@"Check choice list entries is OK. " + "Parameter name: " + importParaPackage.Definition.Name);
                    }
                    else
                    {
                        // n still holds the failing position here, so the log shows that pair of
                        // entries.
                        Logger.Error(@"Check choice list entries is not OK. " + "Parameter name: " + importParaPackage.Definition.Name + "  impChoiceIndex: " + arrChoiceIndex1[n] + "  curChoiceIndex: " + arrChoiceIndex2[n] + "  impChoiceText: " + arrChoiceText1[n] + "  curChoiceText: " + arrChoiceText2[n] + "  impChoicevalue: " + arrChoiceValue1[n] + "  curChoiceValue: " + arrChoiceValue2[n]);
                        retval = -1;
                    }
                }
            }
            else
            {
            //Check parameter properties
              double maxImp = importParaPackage.Definition.MaximumValue;
              double minImp = importParaPackage.Definition.MinimumValue;
              string unitImp = importParaPackage.Definition.DimensionUnit;
              double scaleImp = importParaPackage.Definition.Scale;
              int dataGroupImp = importParaPackage.Definition.DataGroup;

              double maxCurr = currentParaPackage.Definition.MaximumValue;
              double minCurr = currentParaPackage.Definition.MinimumValue;
              string unitCurr = currentParaPackage.Definition.DimensionUnit;
              double scaleCurr = currentParaPackage.Definition.Scale;
              int dataGroupCurr = currentParaPackage.Definition.DataGroup;

             // Same equality rule as CheckParaProps_1, without its extra name log line.
             if (maxCurr == maxImp && minCurr == minImp && unitCurr == unitImp && scaleCurr == scaleImp && dataGroupCurr == dataGroupImp)
             {
              Logger.Debug(@"Max, min, unit, scale, datagroup check is OK.  " + "currMax: " + maxCurr + ", importMax: " + maxImp + "  currMin: " + minCurr + ", importMin: " + minImp + "  currUnit: " + unitCurr + ", importUnit: " + unitImp + "  currScale: " + scaleCurr + ", importScale: " + scaleImp + "  currDataGroup: " + dataGroupCurr + ", importDataGroup: " + dataGroupImp);
             }
             else
             {
              Logger.Error(@"Max, min, unit, scale, datagroup check is NOK.  " + "currMax: " + maxCurr + ", importMax: " + maxImp + "  currMin: " + minCurr + ", importMin: " + minImp + "  currUnit: " + unitCurr + ", importUnit: " + unitImp + "  currScale: " + scaleCurr + ", importScale: " + scaleImp + "  currDataGroup: " + dataGroupCurr + ", importDataGroup: " + dataGroupImp);
              retval = -1;
             }
            }
            
            return retval;
        }

        /// <summary>
        /// Concatenates related parameters followed by axis-independent ones. This order decides
        /// which parameter a duplicate symbol matches first in Check_ParameterSettings.
        /// </summary>
        private Parameter[] ReadParameterDefinitionArray(PressResultPackage pressResultDataPackage)
        {
            Parameter[] parameterDefinitionRelated = null;
            Parameter[] parameterDefinitionAxisIndependent = null;
            parameterDefinitionRelated = pressResultDataPackage.GetRelatedParameters();
            parameterDefinitionAxisIndependent = pressResultDataPackage.GetAxisIndependentRelatedParameters();

            List<Parameter> listResult = new List<Parameter>();
            for (int i = 0; i < parameterDefinitionRelated.Length; i++)
            {
                listResult.Add(parameterDefinitionRelated[i]);
            }

            for (int i = 0; i < parameterDefinitionAxisIndependent.Length; i++)
            {
                listResult.Add(parameterDefinitionAxisIndependent[i]);
            }

            return listResult.ToArray();
        }


        /// <summary>
        /// Compares ModuleType of the axes position by position and stops with -1 at the first
        /// difference; a summary line is logged either way.
        /// </summary>
        private int CheckModuleType(AxisConfiguration currentAxisConfig, AxisConfiguration processPresetAxisConfig)
        {
            int retval = 0;
            for (int i = 0; i < currentAxisConfig.AxisCount; i++)
            {
                Axis axis1 = currentAxisConfig.GetAxis(i);
                Axis axis2 = processPresetAxisConfig.GetAxis(i);

                if (axis1.ModuleType == axis2.ModuleType)
                {
                    Logger.Debug(@"Axis id: " + axis1.ZeroBasedNumber + ", module type current config: " + axis1.ModuleType + ", module type import config: " + axis2.ModuleType);
                }
                else
                {
                    Logger.Error(@"Axis id: " + axis1.ZeroBasedNumber + ", module type current config: " + axis1.ModuleType + ",  module type import config: " + axis2.ModuleType);
                    retval = -1;
                    break;
                }
            }

            if (retval == 0)
            {
                Logger.Debug(@"Check module type is ok!");
            }
            else
            {
                Logger.Error(@"Check module type is not ok!");
            }

            return retval;
        }

        #endregion

        #region NT Export Data

        /// <summary>
        /// Starts the export of a given process result
        /// </summary>
        /// <param name="processResult">the process result</param>
        /// <param name="hostname">the hostname</param>
        /// <param name="resultType">0 --> result doc; 1 --> further result</param>
        /// <param name="exportProperties">the export configuration</param>
        public void StartExportData_NT(ProcessResultBase processResult, string hostname, int resultType, ExportConfiguration exportProperties)
        {
            // Settings are copied into fields before dispatching, because the Export_* helpers and
            // PostProcess_NT read them from there; this path runs synchronously on the caller's
            // thread.
            this._modeSubdirectory = exportProperties.ModeSubdirectory;
             this._numberMeasurements = exportProperties.NumberMeasurementsDfx;
             this._incMode = exportProperties.ModeIncrement;
             this._DecSeparator = exportProperties.DecSeparator;
             this._exportFormat = exportProperties.ExportFormat;

            string resultpath = exportProperties.ResultPath;
            // Format 0 writes CSV files, 1 the QSS/DFX output, 2 raw curve and tolerance files, 3
            // plain serialized XML; any other value writes nothing.
            switch (exportProperties.ExportFormat)
            {
                case 0: //csv
                    Export_CSV(processResult, resultpath, resultType, exportProperties);
                    break;

                case 1: //Q-DAS
                    Export_Q_DAS(processResult, resultpath, resultType, exportProperties);
                    break;

                case 2: //.crv/.tol
                    Export_CRV_TOL(processResult, resultpath, resultType, exportProperties);
                    break;

                case 3: //XML
                    Export_XML(processResult, resultpath, resultType, exportProperties);
                    break;

                default:
                    return;
            }

        }


/// <summary>
/// For a press result package, builds timestamp_curveId plus sType plus ".csv" with illegal
/// characters in the id replaced. Example: id "A/B.1" with sType "_Tol" gives
/// "&lt;timestamp&gt;_A_B_1_Tol.csv", and a package with no curve file gets "NoCrvID" in place of
/// the id. Any other result type yields an empty name.
/// </summary>
private string GetResultFileName(ProcessResultBase processResult, string sType)
{
 string filename = "";
 string sCrvId;
 var pressResultDataPackage = processResult as PressResultPackage;
            
            if (pressResultDataPackage != null)
            {
                if (pressResultDataPackage.CurveFile != null)
                {
                 sCrvId = ReplaceIllegalChars(pressResultDataPackage.CurveFile.Id);
                 filename = GetTimeStamp(pressResultDataPackage.Timestamp) + "_" + sCrvId + sType + cExt_CSV;
                 }
                else 
                {
                  filename = GetTimeStamp(pressResultDataPackage.Timestamp) + "_" + cNoCrvId + sType + cExt_CSV;
                }
            }

   return filename;

}

/// <summary>
/// Replaces semicolons with underscores in the curve id, host name, project name, data set name and
/// the first four product idents. The changes are made on the caller's object and remain after the
/// export.
/// </summary>
private void CheckAndReplaceSemicolons(ProcessResultBase processResult)
        {
            int cnt = 0;

            // Ticks are 100-nanosecond units, so dividing the difference by 10000.0 gives
            // milliseconds; the start line always logs close to zero.
            DateTime T1 = DateTime.Now;
            Logger.Debug(String.Format(CultureInfo.InvariantCulture, "{0,7:F2} ms CheckAndReplaceSemicolon start", ((DateTime.Now.Ticks - T1.Ticks) / 10000.0)));

            var pressResultDataPackage = processResult as PressResultPackage;
            if (pressResultDataPackage != null && pressResultDataPackage.CurveFile != null)
            {
             string sCrvId = pressResultDataPackage.CurveFile.Id;
                       pressResultDataPackage.CurveFile.Id = ReplaceSemicolons(sCrvId, out cnt);
                       
                 if (cnt > 0) {Logger.Info(@"There were at least one semicolon in the 'curve id' replaced.");}         }

            cnt = 0;
            // A null host name passes through ReplaceSemicolons unchanged.
            processResult.HostName_NT = ReplaceSemicolons(processResult.HostName_NT, out cnt);
            if (cnt > 0) { Logger.Info(@"There were at least one semicolon in the 'host name' replaced."); }

            cnt = 0;
            processResult.RelatedProjectName = ReplaceSemicolons(processResult.RelatedProjectName, out cnt);
            if (cnt > 0) { Logger.Info(@"There were at least one semicolon in the 'project name' replaced."); }

            cnt = 0;
            processResult.DatasetName_NT = ReplaceSemicolons(processResult.DatasetName_NT, out cnt);
            if (cnt > 0) { Logger.Info(@"There were at least one semicolon in the 'data set' replaced."); }

            // Idents 0 to 3 are visited; empty or null idents are left as they are.
            for (int i = 0; i < 4; i++)
            {
                cnt = 0;
                string sIdent = processResult.ProductInformation.GetIdent(i);
                if (!String.IsNullOrEmpty(sIdent))
                {
                    sIdent = ReplaceSemicolons(sIdent, out cnt);
                    processResult.ProductInformation.SetIdent(i, sIdent);
                    if (cnt > 0) { Logger.Info(@"There were at least one semicolon in the 'ident " + i.ToString() + "' replaced."); }
                }
            }

            Logger.Debug(String.Format(CultureInfo.InvariantCulture, "{0,7:F2} ms CheckAndReplaceSemicolon end", ((DateTime.Now.Ticks - T1.Ticks) / 10000.0)));
        }

        /// <summary>
        /// This Method checks for semicolons in the given string.
        /// If semicolons are found, they will be counted and replaced by an underscore
        /// </summary>
        /// <param name="sInput">input string</param>
        /// <returns>new string with replaced semicolons</returns>
        private string ReplaceSemicolons(string sInput, out int cnt)
        {
            // cnt ends as 0 or 1, not as the number of semicolons: "a;b;c" becomes "a_b_c" with
            // cnt 1. A null input is returned as null.
            string sResult = sInput;
            cnt = 0;
            if (sInput != null && sInput.Contains(@";")) { cnt = cnt + 1; sResult = sInput.Replace(@";", @"_"); }
            return sResult;
        }

        /// <summary>
        /// Replaces each character listed in cIllegalChars with '_', so "A/B.1" becomes "A_B_1".
        /// </summary>
        private string ReplaceIllegalChars(string sInput)
        {
            string sOutput = Replace(sInput, cIllegalChars, cReplaceChar);
            return sOutput;
        }

        /// <summary>
        /// One Replace pass per listed character. Because '_' is not in the list, the result
        /// contains none of the listed characters.
        /// </summary>
        private static string Replace(string s, string c, char n)
        {
            for (int i = 0; i < c.Length; i++)
                s = s.Replace(c[i], n);

            return s;
        }



        /// <summary>
        /// Like GetResultFileName but with the .xml extension and no type suffix. A result that is
        /// not a press package gets only its timestamp, such as "&lt;timestamp&gt;.xml".
        /// </summary>
        private string GetResultFileName_XML(ProcessResultBase processResult)
        {
            string resultname = "";
            string sCrvId;
            var pressResultDataPackage = processResult as PressResultPackage;
            if (pressResultDataPackage != null)
            {
                if (pressResultDataPackage.CurveFile != null)
                {
                   sCrvId = ReplaceIllegalChars(pressResultDataPackage.CurveFile.Id);
                   resultname = GetTimeStamp(pressResultDataPackage.Timestamp) + "_" + sCrvId + cExt_XML;
                }
                else 
                {
                    resultname = GetTimeStamp(pressResultDataPackage.Timestamp) + "_" + cNoCrvId + cExt_XML;
                }
            }
            else
            {
                resultname = GetTimeStamp(processResult.Timestamp) + cExt_XML;
                
            }

            return resultname;
        }

        /// <summary>
        /// Writes the result to TmpProcessResult.xml in ResultPath, which PostProcess_NT reads as
        /// its source. Each enabled CSV flag then runs its stylesheet, the raw and curve CSV files
        /// go to the host's axis folder, and the temporary XML is deleted. resultType 0 covers
        /// press results and any other value covers further results.
        /// </summary>
        private void Export_CSV(ProcessResultBase processResult, String resultpath, int resultType, ExportConfiguration exportProperties)
        {
            CheckAndReplaceSemicolons(processResult);
            
            //Create tmpprocessresult.XML-Dokument
            var path1 = Path.Combine(exportProperties.ResultPath, @"TmpProcessResult.xml");
            XmlToolkit.SerializeObjectToFile(processResult, path1);

            string resultFileName_1;
            string xsltFilename;
            
            Logger.Debug(@"exportproperties.ResultPath: " + exportProperties.ResultPath);
            if (resultType == 0) //resultdatenXML
            {
                if (exportProperties.CSVExp_PressResult == 1)
                {
                    resultFileName_1 = GetResultFileName(processResult, "");
                    // 0 selects the plain stylesheet and any other value the _Point variant, the
                    // same rule for every CSV block below.
                    if (_DecSeparator == 0)
                    {
                        xsltFilename = @"PRCEXPTransformCSV.xsl";
                    }
                    else
                    {
                        xsltFilename = @"PRCEXPTransformCSV_Point.xsl";
                    }
                    // resultType 0 makes PostProcess_NT place the file under host/Axis-n.
                    PostProcess_NT(processResult, resultpath, resultFileName_1, xsltFilename, 0);
                }


                if (exportProperties.CSVExp_Tolerances == 1)
                {
                    resultFileName_1 = GetResultFileName(processResult, "_Tol");
                    if (_DecSeparator == 0)
                    {
                        xsltFilename = @"PRCEXPTransformCSV_Tol.xsl";
                    }
                    else
                    {
                        xsltFilename = @"PRCEXPTransformCSV_Tol_Point.xsl";
                    }
                    PostProcess_NT(processResult, resultpath, resultFileName_1, xsltFilename, 0);
                }

                if (exportProperties.CSVExp_Observers == 1)
                {
                    resultFileName_1 = GetResultFileName(processResult, "_Obs");
                    if (_DecSeparator == 0)
                    {
                        xsltFilename = @"PRCEXPTransformCSV_Obs.xsl";
                    }
                    else
                    {
                        xsltFilename = @"PRCEXPTransformCSV_Obs_Point.xsl";
                    }
                    PostProcess_NT(processResult, resultpath, resultFileName_1, xsltFilename, 0);
                }

                if (exportProperties.CSVExp_Parameters == 1)
                {
                    resultFileName_1 = GetResultFileName(processResult, "_Par");
                    if (_DecSeparator == 0)
                    {
                        xsltFilename = @"PRCEXPTransformCSV_Par.xsl";
                    }
                    else
                    {
                        xsltFilename = @"PRCEXPTransformCSV_Par_Point.xsl";
                    }
                    PostProcess_NT(processResult, resultpath, resultFileName_1, xsltFilename, 0);
                }

                var axisNr_NT_01 = String.Empty;
                axisNr_NT_01 = processResult.AxisNr_NT.ZeroBasedNumber.ToString();
                // resultpath now points at host/Axis-n for the binary outputs; the transforms
                // above built that folder on their own.
                resultpath = Path.Combine(resultpath, processResult.HostName_NT, cAxis + axisNr_NT_01);

                // File.Exists returns false for a directory, so CreateDirectory is always called;
                // it does nothing when the folder already exists.
                if (!File.Exists(resultpath)) { Directory.CreateDirectory(resultpath); }

                // Curve and tolerance files are written independently by PostProcess_CrvTol_NT_1
                // according to their own flags.
                if (exportProperties.CSVExp_CurveFile == 1 || exportProperties.CSVExp_TolFile == 1)
                {
                    PostProcess_CrvTol_NT_1(processResult, processResult.HostName_NT, resultpath, exportProperties);
                }


                if (exportProperties.CSVExp_CurveFileCSV == 1)
                {
                    Export_CrvFile_As_CSV(processResult, resultpath, exportProperties);
                }
            }
            else //Further-Resultdaten
            {
                // Further results have no curve id, so their file names are built from the
                // timestamp alone and PostProcess_NT places them in the FurtherResults folder.
                var filenameBase = GetTimeStamp(processResult.Timestamp);

                if (exportProperties.CSVExp_FurtherResult == 1)
                {
                    resultFileName_1 = filenameBase + ".csv";
                    if (_DecSeparator == 0)
                    {
                        xsltFilename = @"PRCEXPTransformCSV.xsl";
                    }
                    else
                    {
                        xsltFilename = @"PRCEXPTransformCSV_Point.xsl";
                    }
                    PostProcess_NT(processResult, resultpath, resultFileName_1, xsltFilename, 1);
                }


                if (exportProperties.CSVExp_FurtherResult_Observers == 1)
                {
                    resultFileName_1 = filenameBase + "_Obs.csv";
                    if (_DecSeparator == 0)
                    {
                        xsltFilename = @"PRCEXPTransformCSV_Obs.xsl";
                    }
                    else
                    {
                        xsltFilename = @"PRCEXPTransformCSV_Obs_Point.xsl";
                    }
                    PostProcess_NT(processResult, resultpath, resultFileName_1, xsltFilename, 1);
                }
            }

            // Reached only when every transform above succeeded.
            File.Delete(path1);
        }


        /// <summary>
        /// The result file name is left empty because PostProcess_NT, with _exportFormat 1, always
        /// writes ResultPath\QS-STAT_EXPORT.QSS and then converts it to a DFX file. The resultType
        /// argument does not change the target in that branch.
        /// </summary>
        private void Export_Q_DAS(ProcessResultBase processResult, String resultpath, int resultType, ExportConfiguration exportProperties)
        {
            CheckAndReplaceSemicolons(processResult);

            var path1 = Path.Combine(exportProperties.ResultPath, @"TmpProcessResult.xml");
            XmlToolkit.SerializeObjectToFile(processResult, path1);

            if (resultType == 0) //resultdatenXML
            {
                PostProcess_NT(processResult, resultpath, "", @"PRCEXPTransformQSSTAT.xsl", 0);
            }
            else
            {
                PostProcess_NT(processResult, resultpath, "", @"PRCEXPTransformQSSTAT.xsl", 1);
            }

            File.Delete(path1);
        }

        /// <summary>
        /// Target folder is host/Axis-n for press results and host/FurtherResults otherwise. The
        /// axis number is read only for resultType 0.
        /// </summary>
        private void Export_CRV_TOL(ProcessResultBase processResult, String resultpath, int resultType, ExportConfiguration exportProperties)
        {
            var axisNr_NT_01 = String.Empty;
            if (resultType == 0) { axisNr_NT_01 = processResult.AxisNr_NT.ZeroBasedNumber.ToString(); }

            var path1 = Path.Combine(exportProperties.ResultPath, processResult.HostName_NT, resultType == 0 ? cAxis + axisNr_NT_01 : cFurtherResults);
            if (!File.Exists(path1)) { Directory.CreateDirectory(path1); }

            PostProcess_CrvTol_NT(processResult, path1);
        }

        /// <summary>
        /// No stylesheet is involved: the result is serialized directly into host/Axis-n or
        /// host/FurtherResults under a timestamp-based name.
        /// </summary>
        private void Export_XML(ProcessResultBase processResult, String resultpath, int resultType, ExportConfiguration exportProperties)
        {
            string path1;

            if (resultType == 0) //resultdatenXML
            {
                var axisNr_NT_01 = String.Empty;
                axisNr_NT_01 = processResult.AxisNr_NT.ZeroBasedNumber.ToString();
                path1 = Path.Combine(exportProperties.ResultPath, processResult.HostName_NT, cAxis + axisNr_NT_01);
            }
            else //Further-Resultdaten
            {
                path1 = Path.Combine(exportProperties.ResultPath, processResult.HostName_NT, cFurtherResults);
            }

            if (!File.Exists(path1)) { Directory.CreateDirectory(path1); }

            var resultFileName_1 = GetResultFileName_XML(processResult);
            var path2 = Path.Combine(path1, resultFileName_1);
            XmlToolkit.SerializeObjectToFile(processResult, path2);
        }

        /// <summary>
        /// Runs one stylesheet over TmpProcessResult.xml in resultpath and writes the output file.
        /// With _exportFormat 0 the output goes to host/Axis-n or host/FurtherResults under
        /// resultFileName_1. With 1 it goes to a fixed QSS file in resultpath, which is then turned
        /// into a DFX file and deleted. For other formats both paths stay empty.
        /// </summary>
        private void PostProcess_NT(ProcessResultBase processResult, String resultpath, String resultFileName_1, String xsltFilename, int resultType)
        {
            string resultFilename_3 = String.Empty;
            string path2 = String.Empty;
            const string resultnameQSS = "QS-STAT_EXPORT.QSS";
            string pathMaster = resultpath;
            string path1;

            string filename2 = String.Empty;
            if (_exportFormat == 0)
            {
                if (resultType == 0) //resultdatenXML -> subfolder axis_x
                {
                    filename2 = processResult.AxisNr_NT.ZeroBasedNumber.ToString();
                    path1 = Path.Combine(pathMaster, processResult.HostName_NT, cAxis + filename2);
                }
                else //Further-Resultdaten -> subfolder FurtherResults
                {
                    path1 = Path.Combine(pathMaster, processResult.HostName_NT, cFurtherResults);
                }

                if (!File.Exists(path1)) { Directory.CreateDirectory(path1); }

                resultFilename_3 = Path.Combine(path1, resultFileName_1);

                // Must match where Export_CSV and Export_Q_DAS serialized the result, which is
                // ResultPath, the same value passed in as resultpath.
                path2 = Path.Combine(pathMaster, @"TmpProcessResult.xml");
            }

            FileStream transformedXmlFile = null;
            try
            {
                if(_exportFormat == 1)
                {
                resultFilename_3 = Path.Combine(pathMaster, resultnameQSS);

                path2 = Path.Combine(pathMaster, @"TmpProcessResult.xml");
                }

                string path = Path.GetDirectoryName(resultFilename_3);
                string filename = Path.GetFileName(resultFilename_3);
                if (path != String.Empty)
                {
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                        resultFilename_3 = Path.Combine(path, filename);
                    }
                }

                // FileMode.Create overwrites, so in format 1 each exported result replaces the
                // previous QSS file before it is converted.
                transformedXmlFile = new FileStream(resultFilename_3, FileMode.Create, FileAccess.Write);
                string fileContents = String.Empty;
                var builder = new StringBuilder(fileContents);
                var encoding = new UTF8Encoding();
                transformedXmlFile.Write(encoding.GetBytes(builder.ToString()), 0, builder.Length);
                var xsltTransform = new XslCompiledTransform();
                xsltTransform.Load(xsltFilename);

                var xsltTransformArguments = new XsltArgumentList();

                int currentLineOffset = 0; //needed for the current line number (for error analysis) in the tranformation files

                // Single pass, so the line offset is always 0.
                xsltTransformArguments.AddParam(@"currentLineOffset", String.Empty, currentLineOffset);
                xsltTransform.Transform(path2, xsltTransformArguments, transformedXmlFile);
                xsltTransformArguments.Clear();

                Logger.Debug(@"After the transformation");

                string st_Log1 = xsltTransform.ToString();
                Logger.Debug(st_Log1);
            }
            catch (Exception e)
            {
                string error = String.Format(CultureInfo.InvariantCulture, Resources.E_ErrorWhileXsltTransform, e.Message);
                Logger.Error(error);
                throw new DataExportException(error);
            }
            finally
            {
                try
                {
                    if (transformedXmlFile != null)
                    {
                        transformedXmlFile.Close();
                    }
                }
                catch (Exception)
                {
                    Logger.Error(@"finally closing the filestream");
                    throw new DataExportException(@"finally closing the filestream");
                }
            }

            // Converts the QSS output with the version 2.0 template from the current directory,
            // then deletes the QSS file. Any failure in these steps is raised as "file not found"
            // for the template.
            if (_exportFormat == 1)
            {
                string pathBEx = System.Environment.CurrentDirectory;
                string dirName = Path.GetDirectoryName(resultFilename_3);

                string pathMasterDFDFile = String.Empty;
                string pathMasterDFDFile_1 = String.Empty;
                string pathOutputDFDFile = String.Empty;

                // for Q-DAS V2.0 
                 pathMasterDFDFile = Path.Combine(pathBEx, "DFD_Vorlage_2_0.ini");
                 pathMasterDFDFile_1 = pathBEx;
                 pathOutputDFDFile = dirName;
                

                 Logger.Debug(@"pathMasterDFDFile: " + pathMasterDFDFile);
                 Logger.Debug(@"pathMasterDFDFile_1: " + pathMasterDFDFile_1);
                 Logger.Debug(@"pathOutputDFDFile: " + pathOutputDFDFile);

                 try
                {
                    if (!File.Exists(pathMasterDFDFile))
                    {
                        throw new System.Exception();
                    }

                    // The static toolkit settings are filled from the fields set in
                    // StartExportData_NT just before the write.
                    QDASToolkit.number = _numberMeasurements;
                    QDASToolkit.StructureSubdir = _modeSubdirectory;
                    QDASToolkit.IncrementMode = _incMode;

                    QDASToolkit.Write_DFX_File(resultFilename_3, pathMasterDFDFile_1, pathOutputDFDFile);
                    FileToolkit.DeleteFile(resultFilename_3);
                }
                catch (System.Exception)
                {
                    Logger.Error(@"file not found: " + pathMasterDFDFile);
                    throw new DataExportException(@"file not found: " + pathMasterDFDFile);
                }

            }

            
        }


        /// <summary>
        /// Writes the curve bytes and tolerance bytes to timestamp_id.crv and timestamp_id.tol in
        /// resultpath, with illegal characters in the id replaced. Results without a package or
        /// curve file only log a warning.
        /// </summary>
        private void PostProcess_CrvTol_NT(ProcessResultBase processResult, String resultpath)
        {
            string path1 = resultpath;
            var pressResultDataPackage = processResult as PressResultPackage;

            if (pressResultDataPackage != null)
            {
                var curveFile = pressResultDataPackage.CurveFile;
                
                if (curveFile != null)
                {
                byte[] curveFileBytes = curveFile.GetBinaryContent();
                byte[] toleranceFileBytes = pressResultDataPackage.SupervisionResult.ToleranceFile.GetBinaryContent();

                //timestamp
                
                var timestamp = GetTimeStamp(processResult.Timestamp);
                
                var path2 = Path.Combine(path1, timestamp + @"_" + ReplaceIllegalChars(curveFile.Id) + cExt_CRV);
                FileToolkit.WriteBinaryFile(curveFileBytes, path2);
                path2 = Path.Combine(path1, timestamp + @"_" + ReplaceIllegalChars(curveFile.Id) + cExt_TOL);
                FileToolkit.WriteBinaryFile(toleranceFileBytes, path2);
                }                
                else
                {
                    Logger.Warn(String.Format(CultureInfo.CurrentCulture, " {0} has no Curve File.", pressResultDataPackage));
                }
            }
            else
            {
                Logger.Warn(String.Format(CultureInfo.CurrentCulture, " {0} has no Curve File.", pressResultDataPackage));
            }
        }

        /// <summary>
        /// Like PostProcess_CrvTol_NT, but the .crv and .tol files are each written only when their
        /// own export flag is 1.
        /// </summary>
        private void PostProcess_CrvTol_NT_1(ProcessResultBase processResult, String hostname, String resultpath, ExportConfiguration expProps)
        {
            string path1 = resultpath;
            var pressResultDataPackage = processResult as PressResultPackage;

            if (pressResultDataPackage != null)
            {
                var curveFile = pressResultDataPackage.CurveFile;

                if (curveFile != null)
                {
                    String timestamp = GetTimeStamp(processResult.Timestamp);
                    if (expProps.CSVExp_CurveFile == 1)
                    {
                        byte[] curveFileBytes = curveFile.GetBinaryContent();
                        var path2 = Path.Combine(path1, timestamp + @"_" + ReplaceIllegalChars(curveFile.Id) + cExt_CRV);
                        FileToolkit.WriteBinaryFile(curveFileBytes, path2);
                    }
                    if (expProps.CSVExp_TolFile == 1)
                    {
                        byte[] toleranceFileBytes = pressResultDataPackage.SupervisionResult.ToleranceFile.GetBinaryContent();
                        var path2 = Path.Combine(path1, timestamp + @"_" + ReplaceIllegalChars(curveFile.Id) + cExt_TOL);
                        FileToolkit.WriteBinaryFile(toleranceFileBytes, path2);
                    }
                }
                else
                {
                    Logger.Warn(String.Format(CultureInfo.CurrentCulture, " {0} has no Curve File.", pressResultDataPackage));
                }
            }
            else
            {
                Logger.Warn(String.Format(CultureInfo.CurrentCulture, " {0} has no Curve File.", pressResultDataPackage));
            }

        }


        /// <summary>
        /// Writes the curve to a temporary timestamp_id_Crv.crv file and passes it with the decimal
        /// separator setting to Draw_NT2, then deletes it. The "_Crv" suffix keeps it from
        /// overwriting the .crv that PostProcess_CrvTol_NT_1 writes into the same axis folder.
        /// </summary>
        private void Export_CrvFile_As_CSV(ProcessResultBase processResult, String resultpath, ExportConfiguration expProps)
        {
            string path1 = resultpath;
            var pressResultDataPackage = processResult as PressResultPackage;

            if (pressResultDataPackage != null)
            {
                var curveFile = pressResultDataPackage.CurveFile;

                if (curveFile != null)
                {
                    byte[] curveFileBytes = curveFile.GetBinaryContent();

                    //timestamp
                    var timestamp = GetTimeStamp(pressResultDataPackage.Timestamp);

                    var path2 = Path.Combine(path1,
                        timestamp + @"_" + ReplaceIllegalChars(curveFile.Id) + @"_Crv.crv");
                    FileToolkit.WriteBinaryFile(curveFileBytes, path2);

                    PressResultViewerAdapter.Draw_NT2(path2, _DecSeparator);

                    FileToolkit.DeleteFile(path2);  //.crv - Temp-Datei löschen (csv files bleiben erhalten)

                }
                else
                {
                    Logger.Warn(String.Format(CultureInfo.CurrentCulture, " {0} has no Curve File.", pressResultDataPackage));
                }
            }
            else
            {
                Logger.Warn(String.Format(CultureInfo.CurrentCulture, " {0} has no Curve File.", pressResultDataPackage));
            }

        }

        /// <summary>
        /// Formats a timestamp as zero-padded year-month-day, an underscore, then
        /// hour-minute-second-millisecond with a 24-hour hour. For 14:05:07.042 the time part is
        /// "14-05-07-042". The value is used as stored, with no time-zone conversion.
        /// </summary>
        private string GetTimeStamp(Timestamp timeStamp)
        {
            System.DateTime Dt = timeStamp.Value;

            string sHour = String.Format("{0:00}", Dt.Hour);
            string sMinute = String.Format("{0:00}", Dt.Minute);
            string sSecond = String.Format("{0:00}", Dt.Second);
            string sMillisecond = String.Format("{0:000}", Dt.Millisecond);

            string sDateYear = String.Format("{0:0000}", Dt.Year);
            string sDateMonth = String.Format("{0:00}", Dt.Month);
            string sDateDay = String.Format("{0:00}", Dt.Day);
            string sDateYYYYMMDD = sDateYear + @"-" + sDateMonth + @"-" + sDateDay;

            string sTimestamp = sHour + @"-" + sMinute + @"-" + sSecond + @"-" + sMillisecond;

            String sResult = sDateYYYYMMDD + @"_" + sTimestamp;
            return sResult;
        }

#endregion
    }
}
