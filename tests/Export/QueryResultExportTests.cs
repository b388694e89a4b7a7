/*
 * Exports ExportData's query result through DataExportService.StartExportData, which reports
 * progress and its end through callbacks. Export collects the percentages and the ExportFinished
 * calls and waits up to 60 seconds for the first one. ExportFormat passes the format index, the
 * target, the measurements per file, the subdirectory mode, the increment mode and the decimal
 * separator. The tests check the files written by the CSV, CRV/TOL, XML and DFD/DFX formats, and
 * the refusal of bad input, including a failed transformation that is reported once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Services.DataExport;
using Xunit;

namespace EvmeVan.Tests.Export
{
    /// <summary>
    /// Export of a query result through DataExportService.StartExportData, as the frontend's export wizard starts it.
    /// The XSLT files and Q-DAS templates are read from the working directory, where the build copies them.
    /// </summary>
    public class QueryResultExportTests
    {
        /// <summary>
        /// The callbacks may come from other threads, hence the locks. done is set by the first
        /// finish call. The sleep afterwards gives a second, unexpected finish call time to arrive
        /// so that Assert.Single catches it.
        /// </summary>
        private static List<int> Export(Action<DataExportService, ProgressMessageNotification, ExportFinished> start, out DataExportException error)
        {
            var progress = new List<int>();
            var finished = new List<DataExportException>();
            var done = new ManualResetEventSlim();
            // Only the percentage is recorded; the title, message and show flag are ignored.
            start(new DataExportService(), (title, message, percent, show) => { lock (progress) progress.Add(percent); },
                e => { lock (finished) finished.Add(e); done.Set(); });
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)), "export did not finish");
            Thread.Sleep(300);
            lock (finished)
            {
                Assert.Single(finished);
                error = finished[0];
            }
            return progress;
        }

        private static DataExportException ExportFormat(int format, string file, int measurements, int subdirectoryMode, int incrementMode, int decimalSeparator, out List<int> progress)
        {
            DataExportException error;
            progress = Export((s, p, f) => s.StartExportData(ExportData.QueryResult(), format, file, measurements, subdirectoryMode, incrementMode, decimalSeparator, p, 10, f), out error);
            return error;
        }

        [Fact]
        public void CsvCrvTolAndXmlFormatsWriteTheirFiles()
        {
            var root = ExportData.NewFolder();
            try
            {
                List<int> progress;
                // CSV V2.0 with decimal comma into a folder that does not exist yet
                var csv = Path.Combine(root, "csv", "export.csv");
                // Format 0 with decimal separator 0 writes commas, as the "1,25" below shows, and
                // the missing csv folder is created by the export.
                Assert.Null(ExportFormat(0, csv, 1, 0, 0, 0, out progress));
                Assert.Equal(10, progress.First());
                // Exactly three reports are expected, the third above the second and none of them
                // beyond 98.
                Assert.True(progress.Count == 3 && progress.Last() <= 98 && progress[2] > progress[1], string.Join(",", progress));
                var lines = File.ReadAllLines(csv);
                // One header line and five results: four press results and one further result.
                Assert.Equal(6, lines.Length);
                Assert.StartsWith("No;Type;TotalQuality;", lines[0]);
                // The time prefix matches all four press results because their offsets lie between
                // 1 and 5 seconds.
                Assert.Equal(4, lines.Count(l => l.Contains(";PressResult;IsOk;IsOk;IsOk;2026-12-18T10:00:0")));
                var mm02 = lines.Single(l => l.Contains(";MM02;"));
                // The supervision values 1.25, 0.5, 11, 9, 4 and 3.2 from ExportData come out in
                // the order 1,25;9;11;4;3,2;0,5. The force tolerance's value 11.1 follows its 1000
                // and logic columns.
                Assert.Contains(";MM02;Project1;0;DataSet1;C5;1,25;9;11;4;3,2;0,5;;;A1;B1;C1;D1;ForceTolerance;1000;Normal;Always;11,1;;false;false;12,5;10;1;2;StrokeTolerance;2000;", mm02);
                Assert.EndsWith(";PressOperationRelated;1;Depth;IsOk;1,5;1;2;mm;true;true;", mm02);
                Assert.Contains(lines, l => l.Contains(";FurtherResult;IsNotOk;;IsNotOk;") && l.EndsWith(";WorkPieceRelated;2;Weight;IsNotOk;3,5;1;5;kg;true;true;"));

                // decimal point
                var csvPoint = Path.Combine(root, "csv", "point.csv");
                // Decimal separator 1 gives points in the same values.
                Assert.Null(ExportFormat(0, csvPoint, 1, 0, 0, 1, out progress));
                Assert.Contains(File.ReadAllLines(csvPoint), l => l.Contains(";C5;1.25;9;11;4;3.2;0.5;"));

                // CRV/TOL: one curve and one tolerance file per press result
                var crv = Path.Combine(root, "crv");
                Directory.CreateDirectory(crv);
                // The CRV/TOL target is a folder that must exist. The further result has no curve,
                // so only C1, C2, C4 and C5 get a file pair.
                Assert.Null(ExportFormat(2, crv, 1, 0, 0, 0, out progress));
                Assert.Equal(new[] { "C1_2026-12-18_10-00-01-125.crv", "C1_2026-12-18_10-00-01-125.tol", "C2_2026-12-18_10-00-02-125.crv", "C2_2026-12-18_10-00-02-125.tol",
                                     "C4_2026-12-18_10-00-04-125.crv", "C4_2026-12-18_10-00-04-125.tol", "C5_2026-12-18_10-00-05-125.crv", "C5_2026-12-18_10-00-05-125.tol" },
                             Directory.GetFiles(crv).Select(Path.GetFileName).OrderBy(n => n).ToArray());
                // The curve file holds the exact bytes of the package's CurveFile.
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(crv, "C5_2026-12-18_10-00-05-125.crv")));

                // XML: the DataContract XML of each press control's part
                var xml = Path.Combine(root, "xml", "export.xml");
                Assert.Null(ExportFormat(3, xml, 1, 0, 0, 0, out progress));
                var text = File.ReadAllText(xml);
                // Counting the root element shows one serialized part per press control. The
                // per-control files append "(1).xml" and "(2).xml" to the full target name.
                Assert.Equal(2, text.Split(new[] { "<ProcessResultQueryResult " }, StringSplitOptions.None).Length - 1);
                Assert.Contains("HostName>MM02</", text);
                Assert.True(File.Exists(xml + "(1).xml") && File.Exists(xml + "(2).xml"));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void QdasFormatWritesDfdAndDfxFilesPerControlAxisAndDataSet()
        {
            var root = ExportData.NewFolder();
            try
            {
                List<int> progress;
                // two measurements a DFX file, data-set folder below the axis folder
                Assert.Null(ExportFormat(1, Path.Combine(root, "a"), 2, 0, 0, 0, out progress));
                var axis = Path.Combine(root, "a", "MM01", "Axis-1", "DataSet1");
                Assert.Equal(new[] { "QSSTAT_00000001.DFD", "QSSTAT_00000001.DFX", "QSSTAT_00000002.DFD", "QSSTAT_00000002.DFX" },
                             Directory.GetFiles(axis, "QSSTAT_*").Select(Path.GetFileName).OrderBy(n => n).ToArray());
                var dfd = File.ReadAllLines(Path.Combine(axis, "QSSTAT_00000001.DFD"));
                // The observer entry follows the two tolerance entries at 10 and 11.
                Assert.Equal(new[] { "K0100 12", "K1001 DataSet1", "K1002 Project1", "K1003 MM01", "K1004 2" }, dfd.Take(5).ToArray());
                Assert.Contains("K2002/10 Tol.1", dfd);
                Assert.Contains("K2002/11 STol.1", dfd);
                Assert.Contains("K2002/12 Depth", dfd);
                // With the empty lines dropped, each of the two measurements is a value line
                // followed by its K0014 line. The first value line holds 11.1, 3.3 and 1.5 from
                // ExportData.
                var dfx = File.ReadAllLines(Path.Combine(axis, "QSSTAT_00000001.DFX")).Where(l => l.Length > 0).ToArray();
                Assert.Equal(4, dfx.Length);
                Assert.StartsWith("1000\u00140\u00140\u00140\u00142026-12-18/10:00:0", dfx[0]);
                Assert.Contains("\u000f11.1\u00140\u000f3.3\u00140\u000f1.5\u00140\u00140\u000f", dfx[0]);
                Assert.Equal(new[] { "K0014/1 C1", "K0014/1 C2" }, new[] { dfx[1], dfx[3] });
                Assert.Single(File.ReadAllLines(Path.Combine(axis, "QSSTAT_00000002.DFX")), l => l.StartsWith("K0014/1 C4"));
                Assert.True(File.Exists(Path.Combine(root, "a", "MM02", "Axis-0", "DataSet1", "QSSTAT_00000001.DFX")));
                // The further result is written to its own folder at the top of the target, not
                // under a press control.
                var further = Path.Combine(root, "a", "Obs_WorkpieceRelated");
                Assert.Contains("K2002/2 Weight", File.ReadAllLines(Path.Combine(further, "QSSTAT_00000001.DFD")));
                Assert.True(File.Exists(Path.Combine(root, "a", "QS-STAT_EXPORT.QSS")));

                // axis folder below the data-set folder; increment mode writes a DFD only when it changed
                Assert.Null(ExportFormat(1, Path.Combine(root, "b"), 2, 1, 1, 0, out progress));
                Assert.Equal(new[] { "QSSTAT_00000001.DFD", "QSSTAT_00000001.DFX", "QSSTAT_00000002.DFX" },
                             Directory.GetFiles(Path.Combine(root, "b", "MM01", "DataSet1", "Axis-1"), "QSSTAT_*").Select(Path.GetFileName).OrderBy(n => n).ToArray());
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void QdasFormatReadsTheObserverBehindTwelveTolerances()
        {
            var root = ExportData.NewFolder();
            try
            {
                // MM01's results with two tolerances go first, then MM02's with twelve (the most a line holds)
                DataExportException error;
                // Here MM02's result has twelve tolerances. Compared with two tolerances, where
                // the file shows K0100 12 and Depth at 12, both values rise by ten to 22.
                Export((s, p, f) => s.StartExportData(ExportData.QueryResult(12), 1, root, 2, 0, 0, 0, p, 10, f), out error);
                Assert.Null(error);
                var dfd = File.ReadAllLines(Path.Combine(root, "MM02", "Axis-0", "DataSet1", "QSSTAT_00000001.DFD"));
                Assert.Equal("K0100 22", dfd[0]);
                Assert.Contains("K2002/22 Depth", dfd);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void RefusedInputsAndFailedTransformationsAreReportedOnce()
        {
            var service = new DataExportService();
            ExportFinished finished = e => { };
            // The formats offered are keys 0 to 3.
            Assert.Equal(new[] { 0, 1, 2, 3 }, service.GetExportFormat().Select(e => e.Key).ToArray());
            // A null result and an empty file name are refused synchronously with
            // ArgumentNullException, before any callback.
            Assert.Throws<ArgumentNullException>(() => service.StartExportData(null, 0, "export.csv", 1, 0, 0, 0, (t, m, p, s) => { }, 0, finished));
            Assert.Throws<ArgumentNullException>(() => service.StartExportData(ExportData.QueryResult(), 0, "", 1, 0, 0, 0, (t, m, p, s) => { }, 0, finished));
            // Q-DAS V1.0 (ExtDumpQSA) has no entry in the export formats
            var refused = Assert.Throws<DataExportException>(() => service.StartExportData(ExportData.QueryResult(), (int)DataExportConfigurationEntry.ExportFormatType.ExtDumpQSA,
                                                                                            "export", 1, 0, 0, 0, (t, m, p, s) => { }, 0, finished));
            Assert.Equal("No valid transformation is defined for the selected export format.", refused.Message);

            var root = ExportData.NewFolder();
            try
            {
                DataExportException error;
                // This overload takes an XSL file name. A missing transformation is not thrown but
                // delivered as the single ExportFinished error.
                Export((s, p, f) => s.StartExportData(ExportData.QueryResult(), "NoSuchTransformation.xsl", Path.Combine(root, "export.txt"), p, 0, f), out error);
                Assert.NotNull(error);
                Assert.StartsWith("Error while transforming the export data: ", error.Message);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
