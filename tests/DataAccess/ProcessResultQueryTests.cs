/*
 * Runs process result queries across the productive database and one archive and checks each
 * search criterion. The constructor rebuilds both databases before every test, since xUnit creates
 * a new instance for each one: press1 gets three results in prcdb and one in archive_q, and press2
 * gets two in prcdb, one of them expected to be axis-independent. Run starts a query, blocks on
 * the completion callback, fails on any error and groups the results by host name. The last test
 * points the query at an archive that was never created, to see it fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Services;
using EvmeVan.EntityModel.ProcessResult;
using Xunit;

namespace EvmeVan.Tests.DataAccess
{
    public class ProcessResultQueryTests
    {
        private readonly IDataQuery _query;

        public ProcessResultQueryTests()
        {
            PgTestServer.DropDatabases();
            new DatabaseInstallation(PgTestServer.ProductiveDatabaseInfo).InstallProductiveDatabase();
            QueryTestData.InsertPresets("prcdb");
            // The tests read the numbers after the quality back as the Speed parameter, the Mode
            // choice (1 for the results that "on" matches) and the Depth observer.
            QueryTestData.InsertResult("prcdb", "press1", new DateTime(2024, 1, 1, 10, 0, 0), "IsOk", 10, 1, 5);
            QueryTestData.InsertResult("prcdb", "press1", new DateTime(2024, 1, 2, 10, 0, 0), "IsNotOk", 50, 0, 8);
            QueryTestData.InsertResult("prcdb", "press1", new DateTime(2024, 1, 3, 10, 0, 0), "IsOk", 90, 1, 2);
            QueryTestData.InsertResult("prcdb", "press2", new DateTime(2024, 1, 2, 12, 0, 0), "IsOk", 20, 0, 4);
            QueryTestData.InsertResult("prcdb", "press2", new DateTime(2024, 1, 4, 12, 0, 0), "IsNotAvailable", 20, 0, 6, false);
            // Cloning from the template gives the archive the same schema; it then gets its own
            // presets and one older press1 result.
            PgTestServer.Scalar("postgres", "CREATE DATABASE archive_q TEMPLATE prcdb_template");
            QueryTestData.InsertPresets("archive_q");
            QueryTestData.InsertResult("archive_q", "press1", new DateTime(2023, 12, 1, 10, 0, 0), "IsOk", 30, 0, 1);
            _query = new DataQuery(Databases("archive_q"));
        }

        [Fact]
        public void FindsResultsOfProductiveAndArchiveDatabaseWithCurveAndToleranceFileOnDemand()
        {
            Dictionary<string, ProcessResultBase[]> results = Run(_query.CreateNewProcessResultQuery());

            // Four for press1: three productive rows plus the archive row.
            Assert.Equal(4, results["press1"].Length);
            Assert.Equal(2, results["press2"].Length);
            // The newest press1 result is the third productive insert, the one with speed 90.
            var newest = (PressResultPackage)results["press1"].OrderByDescending(r => r.Timestamp.Value).First();
            Assert.Equal("press1", newest.HostName_NT);
            Assert.Equal(ProcessResultQuality.IsOk, newest.TotalQuality);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, newest.CurveFile.GetBinaryContent());
            Assert.Equal(new byte[] { 9, 8, 7 }, newest.SupervisionResult.ToleranceFile.GetBinaryContent());
            Assert.Equal(12.0, newest.SupervisionResult.ToleranceFile.GetTolerances().Single().Top);
            Assert.Equal(90.0, newest.GetAxisIndependentRelatedParameters().Single(p => p.Definition.Name == "Speed").Value.Value);
            // The year check excludes the archive result; the first productive insert has depth 5.
            Assert.Equal(5.0, results["press1"].Single(r => r.Timestamp.Value.Day == 1 && r.Timestamp.Value.Year == 2024).GetObservers().Single().Value.Value);
            Assert.Single(results["press2"].OfType<AxisIndependentResultPackage>());
        }

        [Fact]
        public void AppliesEachCriterionAndTheMaximumRows()
        {
            ProcessResultQueryDefinition pressControl = _query.CreateNewProcessResultQuery();
            pressControl.SearchCriteriaPressControl.Use = true;
            pressControl.SearchCriteriaPressControl.Set("press2", true);
            Assert.Equal(new[] { "press2" }, Run(pressControl).Keys);

            ProcessResultQueryDefinition period = _query.CreateNewProcessResultQuery();
            period.SearchCriteriaDateTime.Use = true;
            period.SearchCriteriaDateTime.PeriodStart = new DateTime(2024, 1, 2);
            period.SearchCriteriaDateTime.PeriodEnd = new DateTime(2024, 1, 2, 23, 0, 0);
            // The period covers one day, holding press1's second result and press2's first result,
            // so each host has one.
            Assert.Equal(new[] { 1, 1 }, Counts(Run(period)));

            ProcessResultQueryDefinition quality = _query.CreateNewProcessResultQuery();
            // With the OK and not-available criteria switched off, only not-OK results remain, and
            // press1 has one.
            quality.SearchCriteriaTotalQualityOk.Use = false;
            quality.SearchCriteriaTotalQualityNotAvailable.Use = false;
            Assert.Equal(ProcessResultQuality.IsNotOk, Run(quality)["press1"].Single().TotalQuality);

            ProcessResultQueryDefinition project = _query.CreateNewProcessResultQuery();
            project.SearchCriteriaProject.Use = true;
            project.SearchCriteriaProject.GetAllSearchItems().Single(i => i.Name == "Shaft").Set = true;
            Assert.Equal(new[] { "press2" }, Run(project).Keys);

            ProcessResultQueryDefinition dataSet = _query.CreateNewProcessResultQuery();
            dataSet.SearchCriteriaDataSet.Use = true;
            dataSet.SearchCriteriaDataSet.GetAllSearchItems().Single(i => i.Name == "DS_Gear").Set = true;
            Assert.Equal(new[] { "press1" }, Run(dataSet).Keys);

            // an item left unset does not empty the result
            ProcessResultQueryDefinition parameter = _query.CreateNewProcessResultQuery();
            parameter.SearchCriteriaParameter.Use = true;
            var speed = (SearchItemValueRange)parameter.SearchCriteriaParameter.GetAllSearchItems().Single(i => i.Name == "Speed");
            speed.Set = true;
            // Of press1's speeds 10, 50 and 90 plus 30 in the archive, only 50 and 90 lie between
            // 40 and 100.
            speed.MinValue = 40;
            speed.MaxValue = 100;
            parameter.SearchCriteriaParameter.Add(new SearchItemValueRange { Name = "Unset", Set = false, Visible = true });
            Assert.Equal(new[] { 50.0, 90.0 }, Run(parameter)["press1"].Select(Speed).OrderBy(v => v));

            ProcessResultQueryDefinition choice = _query.CreateNewProcessResultQuery();
            choice.SearchCriteriaChoiceParameter.Use = true;
            var mode = (SearchItemChoice)choice.SearchCriteriaChoiceParameter.GetAllSearchItems().Single(i => i.Name == "Mode");
            mode.Set = true;
            // "on" matches the results inserted with 1 in the Mode position, whose speeds are 10
            // and 90.
            mode.SelectedChoiceText = "on";
            Assert.Equal(new[] { 10.0, 90.0 }, Run(choice)["press1"].Select(Speed).OrderBy(v => v));

            ProcessResultQueryDefinition observer = _query.CreateNewProcessResultQuery();
            observer.SearchCriteriaObserver.Use = true;
            var depth = (SearchItemValueRange)observer.SearchCriteriaObserver.GetAllSearchItems().Single(i => i.Name == "Depth");
            depth.Set = true;
            depth.MinValue = 4;
            depth.MaxValue = 5;
            // Depth 4 to 5 keeps press1's depth 5 and press2's depth 4, one each.
            Assert.Equal(new[] { 1, 1 }, Counts(Run(observer)));

            // an open range names no axis
            Assert.Equal(new[] { -1, 1 }, PgDatabaseAdapterUtil.PrepareSearchAxisList("1-"));

            ProcessResultQueryDefinition maximumRows = _query.CreateNewProcessResultQuery();
            // Both hosts are expected to return 2 results, so press1 is cut down from its four.
            maximumRows.MaximumResultRows = 2;
            Assert.Equal(new[] { 2, 2 }, Counts(Run(maximumRows)));
        }

        [Fact]
        public void AMissingArchiveDatabaseFailsTheQuery()
        {
            ProcessResultQueryDefinition definition = _query.CreateNewProcessResultQuery();
            var finished = new ManualResetEvent(false);
            DataAccessException error = null;
            // Only archive_q was created, so the query must report an error through the callback;
            // progress reports are ignored.
            new DataQuery(Databases("archive_missing")).StartQueryExecution(definition, (t, m, p, s) => { }, (r, e) =>
            {
                error = e;
                finished.Set();
            });
            // One minute at most; the callback must fire on failure too.
            Assert.True(finished.WaitOne(60000));
            Assert.NotNull(error);
        }

        /// <summary>
        /// Builds the query target from the productive database and the one named archive on the
        /// test server.
        /// </summary>
        internal static CombinedDatabaseInfo Databases(string archive)
        {
            var archives = new ArchiveDatabaseInfo(PgTestServer.ServerInfo, string.Empty);
            archives.Archives.Add(new ArchiveInfo(archive, true));
            return new CombinedDatabaseInfo(PgTestServer.ProductiveDatabaseInfo, archives);
        }

        private static double Speed(ProcessResultBase result)
        {
            // Reads the Speed parameter. The cast fails on an axis-independent result, so callers
            // use it only on press1 results.
            return ((PressResultPackage)result).GetAxisIndependentRelatedParameters().Single(p => p.Definition.Name == "Speed").Value.Value;
        }

        private static int[] Counts(Dictionary<string, ProcessResultBase[]> results)
        {
            // Ordering by key makes the counts list press1 first, then press2.
            return results.OrderBy(r => r.Key).Select(r => r.Value.Length).ToArray();
        }

        private Dictionary<string, ProcessResultBase[]> Run(ProcessResultQueryDefinition definition)
        {
            var finished = new ManualResetEvent(false);
            ProcessResultQueryResult result = null;
            DataAccessException error = null;
            _query.StartQueryExecution(definition, (t, m, p, s) => { }, (r, e) =>
            {
                result = r;
                error = e;
                finished.Set();
            });
            Assert.True(finished.WaitOne(60000));
            Assert.Null(error);
            // Each history becomes one entry keyed by host name; ToDictionary would throw on a
            // duplicate host.
            return result.GetPressControlResultHistories().ToDictionary(h => h.PressControl.HostName, h => h.GetProcessResults());
        }
    }
}
