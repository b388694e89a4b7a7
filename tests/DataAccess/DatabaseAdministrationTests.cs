/*
 * Checks that the press control configuration survives saving and reloading through the
 * administration service, and that a connection state stored through the data storage channel
 * shows up in it. A second test checks that an unreadable configuration file is left untouched.
 * Both tests work on the real settings file in the common data folder and delete it afterwards.
 */
using System.IO;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Db.Services;
using EvmeVan.EntityModel;
using Xunit;

namespace EvmeVan.Tests.DataAccess
{
    public class DatabaseAdministrationTests
    {
        [Fact]
        public void SavesAndLoadsThePressControlConfigurationWithItsConnectionState()
        {
            string file = Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), ImpExpToolkit.SettingsFolderName,
                ImpExpToolkit.ControllerAdmin_File);
            // Deleting the file first makes the load below start from the case with no file.
            File.Delete(file);
            try
            {
                IDatabaseAdministration administration = new DatabaseAdministration();
                // no file yet: an empty configuration
                PressControlConfiguration configuration = administration.LoadCurrentPressControlConfiguration();
                Assert.Empty(configuration.Entries);
                var press1 = new PressControl("press1");
                configuration.AddEntry(new PressControlConfigurationEntry(press1) { IsRegistered = true, IsDataAcquisitionEnabled = true });
                configuration.AddEntry(new PressControlConfigurationEntry(new PressControl("press2")) { IsRegistered = false });

                administration.SaveCurrentPressControlConfiguration(configuration);

                Assert.True(File.Exists(file));
                PressControlConfiguration loaded = new DatabaseAdministration().LoadCurrentPressControlConfiguration();
                // After reloading only the registered press1 is expected; Assert.Single confirms
                // the unregistered press2 was not kept.
                Assert.Equal(new[] { "press1" }, new[] { loaded.Entries[0].PressControl.HostName });
                Assert.Single(loaded.Entries);
                Assert.True(loaded.GetEntry("press1").IsDataAcquisitionEnabled);
                // Before any status is stored, the connection state reads as not connected.
                Assert.False(administration.GetConnectionStateStatus(press1).IsConnected);

                // the service stores the connection state through its data storage channel
                new DataStorage().SelectPressControl(press1).StoreStatusEntry(new ConnectionStateStatusEntry(press1, true), new SystemTimestamp());
                Assert.True(administration.GetConnectionStateStatus(press1).IsConnected);
                // Saving again after the status was stored must write connection_status as true
                // into the file.
                administration.SaveCurrentPressControlConfiguration(loaded);
                Assert.True(administration.LoadCurrentPressControlConfiguration().GetEntry("press1").connection_status);

                // The change is checked by reloading, so DisableDataAcquisition must persist it
                // rather than only change memory.
                administration.DisableDataAcquisition();
                Assert.False(administration.LoadCurrentPressControlConfiguration().GetEntry("press1").IsDataAcquisitionEnabled);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AnUnreadableConfigurationIsNotOverwrittenByAConnectionState()
        {
            string file = Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), ImpExpToolkit.SettingsFolderName,
                ImpExpToolkit.ControllerAdmin_File);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Text that is not XML makes the configuration unreadable. Storing a status must then
            // throw DataAccessException and leave the file exactly as it was.
            File.WriteAllText(file, "no xml");
            try
            {
                var press1 = new PressControl("press1");
                Assert.Throws<DataAccessException>(() => new DataStorage().SelectPressControl(press1).StoreStatusEntry(new ConnectionStateStatusEntry(press1, true), new SystemTimestamp()));
                Assert.Equal("no xml", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
