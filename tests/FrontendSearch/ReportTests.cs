using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using EvmeVan.Db.Services.Configuration;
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
            string html = Path.Combine(new GlobalConfigurationService().DefaultQueryTemplateFolderPath, "ProcessResultQuery_Result.xml.html");
            File.Delete(html);
            SearchUi.Run(ui =>
            {
                Form container = SearchUi.OpenNewSearch(ui);
                SearchUi.SetTimeRange(container, DateTime.Now.AddDays(-1), DateTime.Now.AddHours(1));
                SearchUi.Search(ui, container);

                var shown = new List<string>();
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Visible && (form.GetType().Name == "Form1" || form.GetType().Name == "Reporter")).ToList())
                        {
                            shown.Add(form.GetType().Name);
                            if (form.GetType().Name == "Form1")
                            {
                                AdminUi.Field<UltraCheckEditor>(form, "ultraChk_ParametersList").Checked = false;
                                AdminUi.Field<Button>(form, "_buttonOK").PerformClick();
                            }
                            else
                            {
                                form.Close();
                            }
                        }
                    };
                    timer.Start();
                    ui.Click(SearchUi.Button(container, "_buttonReport"));
                }
                Assert.Equal(new[] { "Form1", "Reporter" }, shown);
                string report = File.ReadAllText(html);
                Assert.Contains("PART-1", report);
                Assert.Contains("Temperature", report);
                Assert.DoesNotContain("Speed", report);
            });
        }
    }
}
