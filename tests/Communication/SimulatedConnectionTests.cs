/*
 * Plays a simulated press control connection through to the end and checks that setups which are
 * not valid are refused. The main test subscribes to every connection, preset, property and result
 * event it expects. It funnels their names into one blocking queue and then takes them off in the
 * order the storyboard must raise them, reading the matching data after each one. Connection
 * states go to a separate queue, so the whole Connected, Disconnected sequence can be compared at
 * the end. The two refusal tests use a host the scenario lacks and a storyboard edited so that it
 * fails its schema, the latter in a temporary copy of SimulationData.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Xml.Schema;
using EvmeVan.Communication;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;
using Xunit;

namespace EvmeVan.Tests.Communication
{
    /// <summary>
    /// The simulated press control MM01 of SimulationData/PressControlScenario.xml, played through the connection the service creates.
    /// </summary>
    public class SimulatedConnectionTests
    {
        /// <summary>
        /// Upper bound for each wait on the next event, so a storyboard that stalls fails the test
        /// after ten seconds instead of hanging it.
        /// </summary>
        private static readonly TimeSpan EventTimeout = TimeSpan.FromSeconds(10);

        [Fact]
        public void SimulatedPressControlPlaysItsStoryboard()
        {
            var connection = new CommunicationAccessManager().CreateNewConnection_NT(new PressControl("MM01"), 0, true, 1000, 20, 100);
            var preset = connection.ProcessPresetTransfer;
            var result = connection.ProcessResultTransfer;
            // Both collections are thread-safe because the event handlers fill them while the test
            // thread drains them, and the test waits on them with timeouts.
            var states = new ConcurrentQueue<ConnectionState>();
            var events = new BlockingCollection<Tuple<string, TimestampEventArgs>>();
            // All handlers are attached before Connect, so an event raised while connecting cannot
            // be missed.
            connection.ConnectionStateChanged += (s, e) => states.Enqueue(e.NewConnectionState);
            preset.ProjectLoaded += (s, e) => events.Add(Tuple.Create("ProjectLoaded", e));
            preset.DataSetLoaded += (s, e) => events.Add(Tuple.Create("DataSetLoaded", e));
            preset.SettingsChanged += (s, e) => events.Add(Tuple.Create("SettingsChanged", e));
            preset.AnyParameterChanged += (s, e) => events.Add(Tuple.Create("AnyParameterChanged", e));
            // The specific event arguments are cast up to TimestampEventArgs so every event fits
            // one tuple type in the queue; the reader casts them back to AxisEventArgs or
            // GroupEventArgs.
            preset.ToleranceChanged += (s, e) => events.Add(Tuple.Create("ToleranceChanged", (TimestampEventArgs)e));
            connection.PressControlPropertiesTransfer.UserChanged += (s, e) => events.Add(Tuple.Create("UserChanged", e));
            result.PressResultAvailable += (s, e) => events.Add(Tuple.Create("PressResultAvailable", (TimestampEventArgs)e));
            result.AxisIndependentResultAvailable += (s, e) => events.Add(Tuple.Create("AxisIndependentResultAvailable", (TimestampEventArgs)e));
            // next takes one event and fails with the expected name if none arrives within
            // EventTimeout, or if a different event came first. The sequence of next calls below
            // therefore spells out the storyboard order exactly.
            Func<string, TimestampEventArgs> next = name =>
            {
                Tuple<string, TimestampEventArgs> item;
                Assert.True(events.TryTake(out item, EventTimeout), "no event, expected " + name);
                Assert.Equal(name, item.Item1);
                return item.Item2;
            };

            connection.SendDataStorageState(DataStorageState.DataStorageConnected);
            connection.Connect();
            try
            {
                Assert.True(connection.IsConnected());
                // Connecting must have raised exactly one state change so far.
                Assert.Equal(new[] { ConnectionState.Connected }, states.ToArray());

                Assert.Equal(new DateTime(2024, 1, 15, 8, 0, 0), next("ProjectLoaded").Timestamp.Value);
                var project = preset.ReadProject();
                Assert.Equal("Project1", Project.ExtractProjectName(project.Name));
                // ExtractProjectName must strip part of the full name, so the raw Name and the
                // extracted one differ.
                Assert.NotEqual(project.Name, Project.ExtractProjectName(project.Name));
                Assert.Equal(2, project.AxisConfiguration.AxisCount);
                Assert.Equal("DataSet1", preset.ReadSystemDataSet(project).Name);
                var axis0 = new Axis(0);
                var axis1 = new Axis(1);

                next("DataSetLoaded");
                next("SettingsChanged");
                // Item3 of the press result settings for axis 1 is the observer value acquisition
                // setting, which is None after the settings change.
                Assert.Equal(ObserverValueAcquisitionSetting.None, preset.ReadSettings(project.AxisConfiguration).ReadPressResultSettings(axis1).Item3);
                next("AnyParameterChanged");
                // Each AnyParameterChanged is followed by a read of the changed file: first the
                // one of axis 1, then the one read with only a null argument, checking the first
                // value of each.
                Assert.Equal(55, preset.ReadParameterValueFile(axis1, null).GetParameterValues()[0].Value);
                next("AnyParameterChanged");
                Assert.Equal(2, preset.ReadParameterValueFile(null).GetParameterValues()[0].Value);
                // ToleranceChanged carries its axis, here axis 0, whose tolerance file is read
                // next.
                Assert.Equal(0, ((AxisEventArgs)next("ToleranceChanged")).Axis.ZeroBasedNumber);
                Assert.Equal(13, preset.ReadToleranceFile(axis0).GetTolerances()[0].Top);
                next("UserChanged");
                Assert.Equal("setter", connection.PressControlPropertiesTransfer.ReadPressControlProperties().LoggedInUserName);

                // A press result waits for its confirmation before the storyboard goes on.
                var pressResult0 = (AxisEventArgs)next("PressResultAvailable");
                Tuple<string, TimestampEventArgs> early;
                // An empty queue for 500 ms is the evidence. If the next result arrived
                // unconfirmed, TryTake would succeed and this assertion would fail.
                Assert.False(events.TryTake(out early, TimeSpan.FromMilliseconds(500)));
                // Asking for All curve and observer data is what makes CurveFile and
                // ObserverValueFile present here, unlike the second result.
                var package0 = result.ReadPressResultPackage(pressResult0.Timestamp, pressResult0.Axis, preset.ReadToleranceFile(pressResult0.Axis), null,
                    CurveFileAcquisitionSetting.All, ObserverValueAcquisitionSetting.All);
                Assert.Equal(ProcessResultQuality.IsOk, package0.TotalQuality);
                Assert.Equal(32, package0.CurveFile.GetBinaryContent().Length);
                Assert.Equal(10.5, package0.ObserverValueFile.GetObserverValues()[0].Value);
                Assert.Equal(2, package0.SupervisionResult.GetToleranceSupervisionResults().Length);
                // Confirming with the event's InvokeId lets the storyboard raise the next result.
                result.ConfirmEvent(pressResult0.InvokeId);

                var pressResult1 = (AxisEventArgs)next("PressResultAvailable");
                Assert.Equal(1, pressResult1.Axis.ZeroBasedNumber);
                // The result is not OK, so OnlyIfTotalQualityIsOk returns no curve file, and None
                // leaves out the observer values; both come back null.
                var package1 = result.ReadPressResultPackage(pressResult1.Timestamp, pressResult1.Axis, preset.ReadToleranceFile(pressResult1.Axis), null,
                    CurveFileAcquisitionSetting.OnlyIfTotalQualityIsOk, ObserverValueAcquisitionSetting.None);
                Assert.Equal(ProcessResultQuality.IsNotOk, package1.TotalQuality);
                Assert.Null(package1.CurveFile);
                Assert.Null(package1.ObserverValueFile);
                result.ConfirmEvent(pressResult1.InvokeId);

                // The group result is read by its timestamp and GroupId and confirmed like the
                // press results.
                var groupResult = (GroupEventArgs)next("AxisIndependentResultAvailable");
                var axisIndependent = result.ReadAxisIndependentResultPackage(groupResult.Timestamp, null, groupResult.GroupId, ObserverValueAcquisitionSetting.All);
                Assert.Equal(3.2, axisIndependent.ObserverValueFile.GetObserverValues()[0].Value);
                result.ConfirmEvent(groupResult.InvokeId);
            }
            finally
            {
                // Placed in finally so that a failed assertion still disconnects the simulated
                // press control.
                connection.Disconnect();
            }

            Assert.False(connection.IsConnected());
            // Disconnecting adds exactly one Disconnected state after the Connected one.
            Assert.Equal(new[] { ConnectionState.Connected, ConnectionState.Disconnected }, states.ToArray());
        }

        [Fact]
        public void HostMissingFromTheScenarioIsRefused()
        {
            // ThrowsAny accepts any exception type, so only the message naming the host is pinned
            // down.
            var exception = Assert.ThrowsAny<Exception>(() =>
                new CommunicationAccessManager().CreateNewConnection_NT(new PressControl("MM99"), 0, true, 1000, 20, 100));
            Assert.Contains("'MM99' was not found in the scenario", exception.Message);
        }

        [Fact]
        public void ScenarioFileFailingTheSchemaIsRefused()
        {
            // A fresh temporary folder keeps the shared SimulationData unchanged and keeps runs
            // from colliding.
            var folder = Path.Combine(Path.GetTempPath(), "evmevan-simulation-" + Guid.NewGuid().ToString("N"));
            var workingDirectory = Environment.CurrentDirectory;
            CopyFolder(Path.Combine(workingDirectory, "SimulationData"), Path.Combine(folder, "SimulationData"));
            var storyboard = Path.Combine(folder, "SimulationData", "MM01", "Storyboard.xml");
            // Putting a non-time text in place of a duration breaks the schema. If the original
            // text is absent, Replace changes nothing and the Throws assertion fails.
            File.WriteAllText(storyboard, File.ReadAllText(storyboard).Replace("Duration=\"00:00:00.050\"", "Duration=\"soon\""));
            try
            {
                // The test relies on SimulationData being found relative to the current directory.
                // The directory is restored in finally before the copy is deleted.
                Environment.CurrentDirectory = folder;
                Assert.Throws<XmlSchemaValidationException>(() =>
                    new CommunicationAccessManager().CreateNewConnection_NT(new PressControl("MM01"), 0, true, 1000, 20, 100));
            }
            finally
            {
                Environment.CurrentDirectory = workingDirectory;
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Copies every file under source, creating its subfolders. The relative path starts one
        /// character after source, so source must have no trailing separator:
        /// "/x/SimulationData/MM01/Storyboard.xml" under "/x/SimulationData" becomes
        /// "MM01/Storyboard.xml".
        /// </summary>
        private static void CopyFolder(string source, string target)
        {
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(target, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
        }
    }
}
