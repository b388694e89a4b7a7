/*
 * Builds in-memory query results for the export tests. PressResult assembles a press result
 * package with a supervision, a tolerance file, one observer, parameters and a curve.
 * FurtherResult builds an axis-independent result with a failed observer. QueryResult places both
 * kinds under two press controls. Every timestamp is Start plus a whole number of seconds, so the
 * curve id together with that offset tells the exported files apart. NewFolder only returns a
 * unique path and does not create the folder.
 */
using System;
using System.IO;
using System.Linq;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.Tests.Export
{
    /// <summary>
    /// Results as the press-control side hands them to the export: a force and a stroke tolerance, observers, parameters.
    /// </summary>
    internal static class ExportData
    {
        /// <summary>
        /// The 125 milliseconds carry through to the millisecond part of the exported file names.
        /// </summary>
        public static readonly DateTime Start = new DateTime(2026, 12, 18, 10, 0, 0, 125);

        public static PressResultPackage PressResult(string host, int axis, int second, string curveId, Parameter[] parameters = null, int tolerances = 2)
        {
            var force = new ForceTolerance(1000, 12.5, 1.0, 10.0, 2.0, true, 0, "F1", ToleranceLogic.Normal, ToleranceRelevance.Always);
            var stroke = new StrokeTolerance(2000, 20.0, 3.0, 5.0, 3.5, true, 0, "S1", ToleranceLogic.Normal, ToleranceRelevance.Always);
            // Tolerance results alternate by index, force on even indexes and stroke on odd ones.
            // Two tolerances give force then stroke, and twelve give six of each.
            var supervision = new SupervisionResult(QualityResult.IsOk, 1.25, 0.5, 11.0, 9.0, 4.0, 3.2, Enumerable.Range(0, tolerances).Select(i => i % 2 == 0
                ? (ToleranceSupervisionResult)new ForceToleranceSupervisionResult(force, 11.1, false, false)
                : new StrokeToleranceSupervisionResult(stroke, 3.3, false, true)).ToArray());
            // The tolerance file holds both definitions and the bytes {7,7}, whatever the number
            // of tolerance results.
            supervision.ToleranceFile = new ToleranceFile("Tolerance.tol", new Tolerance[] { force, stroke }, new byte[] { 7, 7 });
            var observers = new[] { new Observer(new ObserverDefinition(1, "Depth", ObserverType.PressOperationRelated, true, true, "mm"), new ObserverValue(1, 1.5, 1.0, 2.0, QualityObserver.IsOk)) };
            // One timestamp serves both the result and its curve file, so second 5 gives both
            // Start plus 5 s.
            var time = new Timestamp(Start.AddSeconds(second));
            return new PressResultPackage(time, new ProductInformation("A1", "B1", "C1", "D1"), observers, QualityObserver.IsOk,
                parameters ?? Parameters(10.0), new Parameter[0], "Project1", "Variant1", "DataSet1", new Axis(axis), supervision,
                new CurveFile(time, curveId, curveId + ".crv", new byte[] { 1, 2, 3 }), ProcessResultQuality.IsOk, host);
        }

        public static AxisIndependentResultPackage FurtherResult(string host, int second)
        {
            var observers = new[] { new Observer(new ObserverDefinition(2, "Weight", ObserverType.WorkPieceRelated, true, true, "kg"), new ObserverValue(2, 3.5, 1.0, 5.0, QualityObserver.IsNotOk)) };
            return new AxisIndependentResultPackage(new Timestamp(Start.AddSeconds(second)), new ProductInformation("A1", "B1", "C1", "D1"), observers,
                QualityObserver.IsNotOk, ProcessResultQuality.IsNotOk, "Project1", "Variant1", host);
        }

        /// <summary>
        /// maximum sets Speed's upper limit and choiceMaximum sets Mode's. Mode's off/on entries
        /// stay fixed, so changing choiceMaximum changes only the limits, which the import check
        /// test uses.
        /// </summary>
        public static Parameter[] Parameters(double maximum, double choiceMaximum = 1)
        {
            return new[]
            {
                new Parameter(new ParameterDefinition(5, "Speed", 0, maximum, "mm/s", 0, 1, 1, "1421"), new ParameterValue(5, 7)),
                new Parameter(new ChoiceParameterDefinition(6, "Mode", 0, choiceMaximum, "", 0, 1, 1, "1422", new[] { new ChoiceEntry(0, 0, "off"), new ChoiceEntry(1, 1, "on") }), new ChoiceParameterValue(6, 1, 1))
            };
        }

        /// <summary>
        /// MM01: three press results of axis 1 and a further result; MM02: one press result of axis 0 with the given number of tolerances.
        /// </summary>
        public static ProcessResultQueryResult QueryResult(int tolerances = 2)
        {
            var first = new PressControlResultHistory(100, new PressControl("MM01"));
            // The offsets 1 to 4 keep the times ascending, and the further result at 3 sits
            // between press results without a curve.
            first.SetProcessResults(new ProcessResultBase[] { PressResult("MM01", 1, 1, "C1"), PressResult("MM01", 1, 2, "C2"), FurtherResult("MM01", 3), PressResult("MM01", 1, 4, "C4") });
            var second = new PressControlResultHistory(100, new PressControl("MM02"));
            // The tolerances argument affects only MM02's single press result, at offset 5.
            second.SetProcessResults(new ProcessResultBase[] { PressResult("MM02", 0, 5, "C5", tolerances: tolerances) });
            var result = new ProcessResultQueryResult();
            result.AddPressControlHistories(new[] { first, second });
            return result;
        }

        public static string NewFolder()
        {
            // The "N" format gives the GUID without hyphens, so each call yields a new folder name
            // under the temp path.
            return Path.Combine(Path.GetTempPath(), "evmevan-export-" + Guid.NewGuid().ToString("N"));
        }
    }
}
