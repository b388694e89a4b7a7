using System;
using System.IO;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;
using EvmeVan.Utilities;
using Xunit;

namespace EvmeVan.Tests.Model
{
    /// <summary>
    /// Query templates are saved and loaded by the frontend through XmlToolkit and DataMigrationToolkit.
    /// </summary>
    public class QueryTemplateTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "evmevan-model-" + Guid.NewGuid().ToString("N"));

        public QueryTemplateTests()
        {
            Directory.CreateDirectory(_directory);
        }

        public void Dispose()
        {
            Directory.Delete(_directory, true);
        }

        [Fact]
        public void ProcessResultQueryTemplate_SavedAndLoaded_KeepsItsCriteria()
        {
            var template = new ProcessResultQueryTemplate();
            var definition = template.ProcessResultQueryDefinition;
            definition.SearchCriteriaPressControl.Use = true;
            definition.SearchCriteriaPressControl.Add(new SearchItem { Name = "press-1", Set = true, Visible = true },
                                                      new SearchItem { Name = "press-2", Visible = true });
            definition.SearchCriteriaDateTime.Use = true;
            definition.SearchCriteriaDateTime.PeriodStart = new DateTime(2026, 3, 1, 6, 0, 0);
            definition.SearchCriteriaDateTime.PeriodEnd = new DateTime(2026, 3, 2, 18, 30, 0);
            definition.SearchCriteriaTotalQualityNotOk.Use = true;
            definition.SearchCriteriaObserver.Use = true;
            definition.SearchCriteriaObserver.Add(new SearchItemValueRange { Name = "Force", Set = true, Visible = true, MinValue = 1.5, MaxValue = 9.25 });
            var choice = new SearchItemChoice { Name = "Mode", Set = true, Visible = true, SelectedChoiceText = "Slow" };
            choice.AddChoiceItems(new[] { new ChoiceEntry(0, 10.0, "Fast"), new ChoiceEntry(1, 20.0, "Slow") });
            definition.SearchCriteriaChoiceParameter.Use = true;
            definition.SearchCriteriaChoiceParameter.Add(choice);
            definition.SearchCriteriaProject.Use = true;
            definition.SearchCriteriaProject.UsePattern = true;
            definition.SearchCriteriaProject.SearchValue = "gear \"left shaft\"";
            var file = Path.Combine(_directory, "ProcessResult.xml");

            XmlToolkit.SerializeObjectToFile(template, file);
            var loaded = DataMigrationToolkit.DeserializeObjectFromFile<ProcessResultQueryTemplate>(file);

            Assert.False(loaded.WasUpdatedToCurrentVersion);
            Assert.True(XmlToolkit.IsEqual(template, loaded));
            var loadedDefinition = loaded.ProcessResultQueryDefinition;
            Assert.Equal(new[] { "press-1" }, loadedDefinition.SearchCriteriaPressControl.SearchValues());
            Assert.Equal(new DateTime(2026, 3, 2, 18, 30, 0), loadedDefinition.SearchCriteriaDateTime.ToTimespan().To.Value);
            Assert.Equal(ProcessResultQuality.IsNotOk, loadedDefinition.SearchCriteriaTotalQualityNotOk.SearchValue);
            var observer = Assert.IsType<SearchItemValueRange>(Assert.Single(loadedDefinition.SearchCriteriaObserver.GetSearchItems()));
            Assert.Equal(9.25, observer.MaxValue);
            var loadedChoice = Assert.IsType<SearchItemChoice>(Assert.Single(loadedDefinition.SearchCriteriaChoiceParameter.GetSearchItems()));
            Assert.Equal(new[] { "Fast", "Slow" }, loadedChoice.GetChoiceItems());
            Assert.Equal(20.0, loadedChoice.SelectChoiceValue);
            Assert.Equal(definition.SearchCriteriaProject, loadedDefinition.SearchCriteriaProject);
        }

        [Fact]
        public void SystemEventQueryTemplate_SavedAndLoaded_KeepsItsCriteria()
        {
            var template = new SystemEventQueryTemplate();
            var definition = template.SystemEventQueryDefinition;
            definition.SearchCriteriaPressControl.Add(new SearchItem { Name = "press-1", Visible = true }, new SearchItem { Name = "press-2", Visible = true });
            definition.SearchCriteriaDateTime.Use = true;
            definition.SearchCriteriaDateTime.PeriodStart = new DateTime(2026, 1, 5, 8, 0, 0);
            definition.SearchCriteriaDateTime.PeriodEnd = new DateTime(2026, 1, 5, 8, 0, 0);
            var file = Path.Combine(_directory, "SystemEvent.xml");

            XmlToolkit.SerializeObjectToFile(template, file);
            var loaded = DataMigrationToolkit.DeserializeObjectFromFile<SystemEventQueryTemplate>(file).SystemEventQueryDefinition;

            // not in use: all press controls are searched
            Assert.Equal(new[] { "press-1", "press-2" }, loaded.SearchCriteriaPressControl.SearchValues());
            Assert.Equal(definition.SearchCriteriaDateTime, loaded.SearchCriteriaDateTime);
            Assert.True(loaded.SearchCriteriaDateTime.RepresentsPointInTime);
            Assert.True(loaded.SearchCriteriaDateTime.ToTimespan().RepresentsTimestamp);
        }

        [Fact]
        public void ProcessResultQueryTemplate_OfOlderVersion_IsUpgradedOnLoad()
        {
            var file = Path.Combine("Model", "Data", "ProcessResultQueryTemplate_V1.xml");

            Assert.True(XmlToolkit.DeserializeObjectFromFile<ProcessResultQueryTemplate>(file).NeedsUpdateToCurrentVersion());
            var loaded = DataMigrationToolkit.DeserializeObjectFromFile<ProcessResultQueryTemplate>(file);

            Assert.True(loaded.WasUpdatedToCurrentVersion);
            Assert.False(loaded.NeedsUpdateToCurrentVersion());
            var definition = loaded.ProcessResultQueryDefinition;
            Assert.True(definition.WasUpdatedToCurrentVersion);
            Assert.Equal(500, definition.MaximumResultRows);
            // the old quality criteria become the total quality criteria, searching the stored quality names
            Assert.True(definition.SearchCriteriaTotalQualityOk.Use);
            Assert.False(definition.SearchCriteriaTotalQualityNotOk.Use);
            Assert.True(definition.SearchCriteriaTotalQualityNotAvailable.Use);
            Assert.Equal("IsOk", definition.SearchCriteriaTotalQualityOk.SearchValue.ToString());
            Assert.Equal("IsNotOk", definition.SearchCriteriaTotalQualityNotOk.SearchValue.ToString());
            Assert.Equal("IsNotAvailable", definition.SearchCriteriaTotalQualityNotAvailable.SearchValue.ToString());

            var file2 = Path.Combine(_directory, "Upgraded.xml");
            XmlToolkit.SerializeObjectToFile(loaded, file2);
            Assert.False(DataMigrationToolkit.DeserializeObjectFromFile<ProcessResultQueryTemplate>(file2).WasUpdatedToCurrentVersion);
        }
    }
}
