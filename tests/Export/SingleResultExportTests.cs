/*
 * Exports one press result and one further result through DataExportService into a new folder,
 * once for each export format and decimal separator under test, and checks which files appear.
 * Export builds settings with every CSV part switched on and runs both exports in turn. It then
 * lets a callback read the press result's files and returns the written paths relative to the
 * folder. The folder is removed afterwards in every case. CSV is checked line by line, the other
 * formats only by file names.
 */
using System;
using System.IO;
using System.Linq;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Db.Services.DataExport;
using EvmeVan.EntityModel.ProcessResult;
using Xunit;

namespace EvmeVan.Tests.Export
{
    /// <summary>
    /// DataExportService.StartExportData_NT, which the service runs for every press result (type 0) and further result (type 1) it stores.
    /// </summary>
    public class SingleResultExportTests
    {
        /// <summary>
        /// format picks the export, as the test's comments name them: 0 CSV, 1 Q-DAS, 2 CRV/TOL, 3
        /// XML, and 7 writes nothing. decimalSeparator 0 writes decimal commas and 1 writes points.
        /// check gets the press result's file path without extension.
        /// </summary>
        private static string[] Export(int format, int decimalSeparator, Action<string> check = null)
        {
            var root = ExportData.NewFolder();
            Directory.CreateDirectory(root);
            try
            {
                // All CSVExp_ switches are 1, so the CSV export writes every companion file the
                // first expectation lists.
                var settings = new ExportConfiguration
                {
                    ExportFormat = format, ResultPath = root, DecSeparator = decimalSeparator, NumberMeasurementsDfx = 5,
                    CSVExp_Observers = 1, CSVExp_Parameters = 1, CSVExp_CurveFile = 1, CSVExp_TolFile = 1, CSVExp_CurveFileCSV = 1,
                    CSVExp_FurtherResult = 1, CSVExp_FurtherResult_Observers = 1
                };
                var service = new DataExportService();
                // The third argument is the result type: 0 for a press result, 1 for a further
                // result.
                service.StartExportData_NT(ExportData.PressResult("MM01", 1, 1, "Crv;1"), "MM01", 0, settings);
                service.StartExportData_NT(ExportData.FurtherResult("MM01", 3), "MM01", 1, settings);
                if (check != null)
                {
                    // The curve name "Crv;1" appears as "Crv_1" in the file name, after the
                    // result's time stamp.
                    check(Path.Combine(root, "MM01", "Axis-1", "2026-12-18_10-00-01-125_Crv_1"));
                }
                // Substring(root.Length + 1) drops the folder and its separator, and both Replace
                // calls turn any separator into '/', so the expected paths hold on every platform.
                // Only names ending in upper-case ".DAT" are left out.
                return Directory.GetFiles(root, "*", SearchOption.AllDirectories)
                                .Select(f => f.Substring(root.Length + 1).Replace('\\', '/').Replace(Path.DirectorySeparatorChar, '/'))
                                .Where(f => !f.EndsWith(".DAT")).OrderBy(f => f).ToArray();
            }
            finally
            {
                // Deleting runs even when check throws, so a failed assertion leaves no folder
                // behind.
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void PressAndFurtherResultsAreExportedPerExportSettings()
        {
            // CSV: result, tolerances, observers, parameters, curve and tolerance copies; the curve-points CSV needs the
            // press-control library's curve converter, whose failure is logged; further result and its observers
            Assert.Equal(new[]
            {
                "MM01/Axis-1/2026-12-18_10-00-01-125_Crv_1.crv", "MM01/Axis-1/2026-12-18_10-00-01-125_Crv_1.csv", "MM01/Axis-1/2026-12-18_10-00-01-125_Crv_1.tol",
                "MM01/Axis-1/2026-12-18_10-00-01-125_Crv_1_Obs.csv", "MM01/Axis-1/2026-12-18_10-00-01-125_Crv_1_Par.csv", "MM01/Axis-1/2026-12-18_10-00-01-125_Crv_1_Tol.csv",
                "MM01/FurtherResults/2026-12-18_10-00-03-125.csv", "MM01/FurtherResults/2026-12-18_10-00-03-125_Obs.csv"
            }, Export(0, 0, file =>
            {
                Assert.Equal("1;PressResult;IsOk;IsOk;IsOk;2026-12-18T10:00:01.125;MM01;Project1;1;DataSet1;Crv_1;1,25;9;11;4;3,2;0,5;;;A1;B1;C1;D1;",
                             File.ReadAllLines(file + ".csv")[1]);
                // Skip(1) drops the header, leaving one row for each of the two tolerances.
                Assert.Equal(new[] { "1;2026-12-18T10:00:01.125;Crv_1;ForceTolerance;1000;Normal;Always;11,1;;false;false;12,5;10;1;2;",
                                     "1;2026-12-18T10:00:01.125;Crv_1;StrokeTolerance;2000;Normal;Always;;3,3;true;false;20;5;3;3,5;" },
                             File.ReadAllLines(file + "_Tol.csv").Skip(1).ToArray());
                Assert.Equal("1;2026-12-18T10:00:01.125;PressOperationRelated;1;Depth;IsOk;1,5;1;2;mm;true;true;", File.ReadAllLines(file + "_Obs.csv")[1]);
                Assert.Equal(new[] { "1;2026-12-18T10:00:01.125;5;Speed;7;mm/s;", "1;2026-12-18T10:00:01.125;6;Mode;1;;" }, File.ReadAllLines(file + "_Par.csv").Skip(1).ToArray());
            }));
            // decimal point
            Export(0, 1, file => Assert.Contains(";1.25;9;11;4;3.2;0.5;", File.ReadAllLines(file + ".csv")[1]));
            // Q-DAS: DFD/DFX below control, axis and data set; further results' observers in their own folder
            Assert.Equal(new[]
            {
                "MM01/Axis-1/DataSet1/QSSTAT_00000001.DFD", "MM01/Axis-1/DataSet1/QSSTAT_00000001.DFX",
                "Obs_WorkpieceRelated/QSSTAT_00000001.DFD", "Obs_WorkpieceRelated/QSSTAT_00000001.DFX"
            }, Export(1, 0));
            // CRV/TOL: a further result has no curve
            Assert.Equal(new[] { "MM01/Axis-1/2026-12-18_10-00-01-125_Crv_1.crv", "MM01/Axis-1/2026-12-18_10-00-01-125_Crv_1.tol" }, Export(2, 0));
            // XML
            Assert.Equal(new[] { "MM01/Axis-1/2026-12-18_10-00-01-125_Crv_1.xml", "MM01/FurtherResults/2026-12-18_10-00-03-125.xml" }, Export(3, 0));
            // no export for an unknown format
            Assert.Empty(Export(7, 0));
        }
    }
}
