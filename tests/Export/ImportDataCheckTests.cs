/*
 * Tests the import check that compares a product file with the current project configuration of a
 * press control. It writes that configuration under the common data folder for a host name that is
 * unique to the run. It then checks the automatic check, which is given the file and host, and the
 * manual check, which finds the product file through the product data export settings file. The
 * expected return values are 0 for a match and -1 for a mismatch. The settings file is shared, so
 * its bytes are saved beforehand and restored, or the file is deleted, in finally together with
 * the folders.
 */
using System;
using System.IO;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Db.Services.DataExport;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;
using EvmeVan.Utilities;
using Xunit;

namespace EvmeVan.Tests.Export
{
    /// <summary>
    /// The product-data import check: the file to import must fit the press control's current project configuration
    /// (CurrentProjectConfigurations/&lt;host&gt;/CurrentProjectConfiguration.xml in the common data folder).
    /// </summary>
    public class ImportDataCheckTests
    {
        /// <summary>
        /// axisCount sets both the axis array and Number_Axis, and every axis gets ModuleType 3.
        /// The package itself uses axis 0 and leaves the supervision and the curve null.
        /// </summary>
        private static PressResultPackage ProductData(int axisCount, double parameterMaximum, double choiceMaximum = 1)
        {
            var axes = new Axis[axisCount];
            for (int i = 0; i < axisCount; i++)
            {
                axes[i] = new Axis(i) { ModuleType = 3 };
            }
            var package = new PressResultPackage(new Timestamp(ExportData.Start), new ProductInformation("", "", "", ""), new Observer[0], QualityObserver.IsOk,
                ExportData.Parameters(parameterMaximum, choiceMaximum), new Parameter[0], "Project1", "Variant1", "DataSet1", new Axis(0), null, null, ProcessResultQuality.IsOk, "MM01");
            package.ProjectConfiguration = new ToleranceFile_1 { Number_Axis = axisCount, Number_Parameters = 2, AxisConf = new AxisConfiguration(axes) };
            return package;
        }

        [Fact]
        public void ImportFileMustMatchTheCurrentProjectConfiguration()
        {
            // A unique host keeps the folder apart from any existing configuration and lets
            // finally delete it whole.
            var host = "MM" + Guid.NewGuid().ToString("N");
            var common = ImpExpToolkit.GetCommonDataFolderPath_();
            var current = Path.Combine(common, ImpExpToolkit.CurrPrjConfig_SubDir, host);
            var settings = Path.Combine(common, ImpExpToolkit.SettingsFolderName, ImpExpToolkit.ProductDataConfiguration_FileName);
            // null here means no settings file existed, so finally deletes the one the test
            // writes.
            var savedSettings = File.Exists(settings) ? File.ReadAllBytes(settings) : null;
            var source = ExportData.NewFolder();
            var product = Path.Combine(source, host, "Product1.xml");
            Directory.CreateDirectory(current);
            Directory.CreateDirectory(Path.GetDirectoryName(product));
            Directory.CreateDirectory(Path.GetDirectoryName(settings));
            try
            {
                // This is the reference configuration: two axes and a Speed maximum of 10.
                XmlToolkit.SerializeObjectToFile(ProductData(2, 10.0), Path.Combine(current, "CurrentProjectConfiguration.xml"));
                var service = new DataExportService();

                // automatic check (service) of an import file
                XmlToolkit.SerializeObjectToFile(ProductData(2, 10.0), product);
                Assert.Equal(0, service.StartImportDataCheck_Auto(1, product, host));
                XmlToolkit.SerializeObjectToFile(ProductData(1, 10.0), product);
                // One axis against the configured two gives -1.
                Assert.Equal(-1, service.StartImportDataCheck_Auto(1, product, host));

                // manual check (frontend) of the product file named by the product data export settings
                XmlToolkit.SerializeObjectToFile(new ProductDataExportConfiguration { HostName = host, SrcDestPath = source, ProductName = "Product1" }, settings);
                XmlToolkit.SerializeObjectToFile(ProductData(2, 10.0), product);
                Assert.Equal(0, service.StartImportDataCheck_Man(ExportImportTypes.MatchProdData));
                XmlToolkit.SerializeObjectToFile(ProductData(2, 20.0), product);
                // A Speed maximum of 20 against the configured 10 gives -1.
                Assert.Equal(-1, service.StartImportDataCheck_Man(ExportImportTypes.MatchProdData));
                // a choice parameter whose limits differ, with the same choice entries
                XmlToolkit.SerializeObjectToFile(ProductData(2, 10.0, 2.0), product);
                Assert.Equal(-1, service.StartImportDataCheck_Man(ExportImportTypes.MatchProdData));
            }
            finally
            {
                if (savedSettings != null)
                {
                    File.WriteAllBytes(settings, savedSettings);
                }
                else
                {
                    File.Delete(settings);
                }
                Directory.Delete(current, true);
                Directory.Delete(source, true);
            }
        }
    }
}
