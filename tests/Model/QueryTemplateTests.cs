/*
 * Loads a version-1 process-result query template from the test data: the plain XML loader only
 * reports that it is outdated, while the migration loader upgrades it and its definition, turning
 * the old quality criteria into total quality criteria. The upgraded template is then saved and
 * loaded again to check that the saved copy needs no further upgrade. Each test gets its own temp
 * directory, made in the constructor and deleted with its contents in Dispose, which xUnit calls
 * after the test.
 */
using System;
using System.IO;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Utilities;
using Xunit;

namespace EvmeVan.Tests.Model
{
    /// <summary>
    /// Query templates are saved and loaded by the frontend through XmlToolkit and DataMigrationToolkit.
    /// </summary>
    public class QueryTemplateTests : IDisposable
    {
        /// <summary>
        /// The Guid in the name keeps the directories of separate test instances apart.
        /// </summary>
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
        public void ProcessResultQueryTemplate_OfOlderVersion_IsUpgradedOnLoad()
        {
            var file = Path.Combine("Model", "Data", "ProcessResultQueryTemplate_V1.xml");

            // Plain deserialization keeps the old version and only reports that it needs an
            // update.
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
            // The upgraded template is written in the current version, so loading the saved copy
            // doesn't update it again.
            XmlToolkit.SerializeObjectToFile(loaded, file2);
            Assert.False(DataMigrationToolkit.DeserializeObjectFromFile<ProcessResultQueryTemplate>(file2).WasUpdatedToCurrentVersion);
        }
    }
}
