using System;
using System.Windows.Forms;
using EvmeVan.Tests.FrontendAdmin;
using Xunit;

namespace EvmeVan.Tests.FrontendSearch
{
    /// <summary>
    /// The HTML report of a search result.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// The report button asks for the sections, turns the result into HTML with the sections chosen and shows it.
        /// </summary>
        [Fact]
        public void ReportShowsTheResultAsHtml()
        {
            SearchUi.Run(ui =>
            {
                Form container = SearchUi.OpenNewSearch(ui);
                SearchUi.SetTimeRange(container, DateTime.Now.AddDays(-1), DateTime.Now.AddHours(1));
                SearchUi.Search(ui, container);

                string report = SearchUi.Report(ui, container, false);
                Assert.Contains("PART-1", report);
                Assert.Contains("Temperature", report);
                Assert.DoesNotContain("Speed", report);
            });
        }
    }
}
