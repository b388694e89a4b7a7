/*
 * Checks parts of the query model on their own, without the UI: the result-row limit's fallback to
 * its default, when a date criteria counts as a point in time, the press control left out of the
 * search and restored, quoted search words, and the merging of system-event histories. The
 * row-limit test runs in a second application domain whose configuration file it writes itself, so
 * the definition sees only that file's settings; the limit comes back through the domain's data.
 * The other tests build their objects directly.
 */
using System;
using System.IO;
using System.Linq;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.DataQueryModel.SystemEvents;
using EvmeVan.EntityModel;
using EvmeVan.Utilities;
using Xunit;

namespace EvmeVan.Tests.Model
{
    public class QueryDefinitionTests
    {
        private const string MaximumResultRowsKey = "EvmeVan.Db.DataQueryModel.ProcessResultQueryDefinition.MaximumResultRows";

        [Theory]
        [InlineData("<add key=\"" + MaximumResultRowsKey + "\" value=\"10001\" />")] // above the upper limit
        [InlineData("")]                                                              // no setting
        public void MaximumResultRows_WithoutValidSetting_IsTheDefault(string setting)
        {
            // The temp file is a minimal configuration whose appSettings hold only this case's
            // setting, or nothing for the empty case.
            var configFile = Path.GetTempFileName();
            File.WriteAllText(configFile, "<configuration><appSettings>" + setting + "</appSettings></configuration>");
            var domain = AppDomain.CreateDomain("MaximumResultRows", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile });
            try
            {
                // DoCallBack runs the static method inside the new domain, so the definition is
                // created there and reads that domain's configuration; a static target means no
                // test instance has to cross the domain boundary.
                domain.DoCallBack(CreateDefinitionInDomain);
                Assert.Equal(1000, domain.GetData("MaximumResultRows"));
            }
            finally
            {
                // The finally block unloads the domain and deletes the temp file even when the
                // assertion fails.
                AppDomain.Unload(domain);
                File.Delete(configFile);
            }
        }

        private static void CreateDefinitionInDomain()
        {
            // The new domain's objects don't reach the test directly, so the limit is handed back
            // as domain data under the key the test reads.
            AppDomain.CurrentDomain.SetData("MaximumResultRows", new ProcessResultQueryDefinition().MaximumResultRows);
        }

        [Fact]
        public void DateTimeCriteria_RepresentsAPointInTimeOnlyWhileStartEqualsEnd()
        {
            var criteria = new SearchCriteriaDateTime { Use = true };
            var pointInTime = new DateTime(2026, 2, 1, 12, 0, 0, 250);

            // With start equal to end the criteria is a point in time; moving the end one hour
            // later makes it a range whose timespan keeps the start as From and isn't a timestamp.
            criteria.PeriodStart = pointInTime;
            criteria.PeriodEnd = pointInTime;
            Assert.True(criteria.RepresentsPointInTime);

            criteria.PeriodEnd = pointInTime.AddHours(1);
            Assert.False(criteria.RepresentsPointInTime);
            var timespan = criteria.ToTimespan();
            Assert.Equal(pointInTime, timespan.From.Value);
            Assert.False(timespan.RepresentsTimestamp);
            // The changed criteria differs from one with equal start and end, so equality takes
            // the period end into account.
            Assert.NotEqual(criteria, new SearchCriteriaDateTime { Use = true, PeriodStart = pointInTime, PeriodEnd = pointInTime });
        }

        [Fact]
        public void TemporarilyDisabledPressControl_IsLeftOutUntilRestored()
        {
            var definition = new ProcessResultQueryDefinition();
            definition.SearchCriteriaPressControl.Add(new SearchItem { Name = "press-1", Visible = true }, new SearchItem { Name = "press-2", Visible = true });

            // A null press control is rejected with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => definition.TemporaryDisablePressControlInSearchCriteria(null));
            definition.TemporaryDisablePressControlInSearchCriteria(new PressControl("press-2"));

            // "all press controls" became a choice of all but the disabled one
            Assert.True(definition.SearchCriteriaPressControl.Use);
            Assert.Equal(new[] { "press-1" }, definition.SearchCriteriaPressControl.SearchValues());

            definition.RestoreTemporaryDisabledPressControlsInSearchCriteria();
            // Restoring goes back to "all press controls": the criteria is unused again and both
            // names are search values.
            Assert.False(definition.SearchCriteriaPressControl.Use);
            Assert.Equal(new[] { "press-1", "press-2" }, definition.SearchCriteriaPressControl.SearchValues());
        }

        [Fact]
        public void QuotedSearchWords_AreSplitWithoutAnEmptyWordBetweenThem()
        {
            // Space separates words and the double quote groups them, so "a b" stays one word and
            // the space between the two quoted words yields no empty word.
            Assert.Equal(new[] { "a b", "c" }, StringTokenizer.TokenizeString("\"a b\" \"c\"", new[] { ' ' }, '"'));
        }

        [Fact]
        public void SystemEventQueryResult_MergesTheHistoriesOfAPressControl()
        {
            var result = new SystemEventQueryResult();

            // press-1 comes in both calls and ends up as a single history holding both events,
            // beside press-2's; the period runs from press-2's 9:00 event to press-1's latest
            // event on the third.
            result.AddPressControlHistories(new[]
            {
                History("press-1", new ConnectionRestarted { SystemTimestamp = new SystemTimestamp(new DateTime(2026, 4, 1, 10, 0, 0)) }),
                History("press-2", new DataAcquisitionStarted { SystemTimestamp = new SystemTimestamp(new DateTime(2026, 4, 1, 9, 0, 0)) }),
            });
            result.AddPressControlHistories(new[]
            {
                History("press-1", new NotClassifiedEvent { Event = "Other", EventDetail = "detail", SystemTimestamp = new SystemTimestamp(new DateTime(2026, 4, 3, 7, 0, 0)) }),
            });

            var histories = result.GetPressControlHistories();
            Assert.Equal(2, histories.Length);
            var events = histories.Single(h => h.PressControl.HostName == "press-1").GetSystemEvents();
            // The not-classified event's description is its EventDetail.
            Assert.Equal(new[] { "Data acquisition successfully restarted an established connection.", "detail" }, events.Select(e => e.Description));
            Assert.Equal(new DateTime(2026, 4, 1, 9, 0, 0), (DateTime)result.Period.From);
            Assert.Equal(new DateTime(2026, 4, 3, 7, 0, 0), (DateTime)result.Period.To);
        }

        /// <summary>
        /// Wraps one event in the history of the host's press control.
        /// </summary>
        private static SystemEventHistory History(string hostName, SystemEvent systemEvent)
        {
            var history = new SystemEventHistory { PressControl = new PressControl(hostName) };
            history.SetSystemEvents(new[] { systemEvent });
            return history;
        }
    }
}
