/*
 * Installs a fresh productive database, seeds the presets and four system events for press1, then
 * runs the system-event query and the four subordinate list queries through DataQuery's callback
 * API. The callbacks assert on each result. eventResult is read right after StartQueryExecution
 * returns, so the test relies on the callback having run by then. A second test expects the
 * creation of a query definition to fail when its database does not exist.
 */
using System;
using System.Linq;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.DataQueryModel;
using Xunit;

namespace EvmeVan.Tests.DataAccess
{
    public class SystemEventAndSubordinateQueryTests
    {
        [Fact]
        public void QueriesSystemEventsAndTheSubordinateListsOfAPressControl()
        {
            PgTestServer.DropDatabases();
            new DatabaseInstallation(PgTestServer.ProductiveDatabaseInfo).InstallProductiveDatabase();
            QueryTestData.InsertPresets("prcdb");
            // The four raw events include one with a NULL detail and one with a NULL time. Only
            // press1 gets them, and the test below expects each to come back as a different event
            // class, with 'Unknown' ending up as NotClassifiedEvent.
            PgTestServer.Scalar("prcdb", @"INSERT INTO system_event (controller_id, event, detail, point_in_time)
                SELECT controller_id, e.event, e.detail, e.point_in_time FROM controller,
                  (VALUES ('RegisterController', NULL, now()), ('DataAcquisition', 'Started', now()), ('Connection', 'Closed', NULL),
                          ('Unknown', 'x', now())) e (event, detail, point_in_time)
                WHERE name = 'press1'");
            // null is passed as the second database info of the combined info.
            IDataQuery query = new DataQuery(new EvmeVan.Db.Services.CombinedDatabaseInfo(PgTestServer.ProductiveDatabaseInfo, null));

            SystemEventQueryDefinition events = query.CreateNewSystemEventQuery();
            events.SearchCriteriaPressControl.Use = true;
            events.SearchCriteriaPressControl.Set("press1", true);
            SystemEventQueryResult eventResult = null;
            query.StartQueryExecution(events, null, (r, e) =>
            {
                Assert.Null(e);
                eventResult = r;
            });
            // The class names are sorted so the order in which the query returns the events does
            // not matter. Single holds because the criterion selects press1 alone.
            Assert.Equal(new[] { "ConnectionDisturbed", "DataAcquisitionStarted", "NotClassifiedEvent", "PressControlRegistered" },
                eventResult.GetPressControlHistories().Single().GetSystemEvents().Select(e => e.GetType().Name).OrderBy(n => n));

            SubordinateProjectQueryDefinition projects = query.CreateNewSubordinateProjectQuery();
            projects.SearchCriteriaPressControl.Use = true;
            projects.SearchCriteriaPressControl.Set("press1", true);
            // The press1 criterion leaves only the Gear project.
            query.StartQueryExecution(projects, null, (r, e) => Assert.Equal(new[] { "Gear" }, r.GetProjectList()));
            SubordinateDataSetQueryDefinition dataSets = query.CreateNewSubordinateDataSetQuery();
            // This query sets no press criterion, so the data sets of both presses come back.
            query.StartQueryExecution(dataSets, null, (r, e) => Assert.Equal(new[] { "DS_Gear", "DS_Shaft" }, r.GetDataSetList().OrderBy(n => n)));
            SubordinateObserverQueryDefinition observers = query.CreateNewSubordinateObserverQuery();
            query.StartQueryExecution(observers, null, (r, e) => Assert.Equal(new[] { "Depth" }, r.GetObserverList()));
            SubordinateParameterQueryDefinition parameters = query.CreateNewSubordinateParameterQuery();
            query.StartQueryExecution(parameters, null, (r, e) =>
            {
                // Mode carries choice values, so it appears only in the choice list and Speed
                // alone is in the plain parameter list.
                Assert.Equal(new[] { "Speed" }, r.GetParameterList().Select(p => p.Name));
                Assert.Equal(new[] { "off", "on" }, ((SearchItemChoice)r.GetChoiceParameterList().Single()).GetChoiceItems().OrderBy(n => n));
            });
        }

        [Fact]
        public void AMissingDatabaseFailsThePreparationOfTheQuery()
        {
            PgTestServer.DropDatabases();
            // DropDatabases has just run, so the archive database named here does not exist.
            Assert.Throws<DataAccessException>(() => new DataQuery(ProcessResultQueryTests.Databases("archive_missing")).CreateNewSystemEventQuery());
        }
    }
}
