using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using EvmeVan.Communication;
using EvmeVan.EntityModel;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;
using Xunit;

namespace EvmeVan.Tests.Communication
{
    /// <summary>
    /// A PRIP connection, through the stand-in of the native PRIP library, to a press control that does not answer.
    /// </summary>
    public class PripConnectionTests
    {
        [Fact]
        public void ConnectionToAPressThatDoesNotAnswerIsRetriedUntilDisconnect()
        {
            var hierarchy = (Hierarchy)LogManager.GetRepository(typeof(CommunicationAccessManager).Assembly);
            var log = new MemoryAppender();
            var level = hierarchy.Root.Level;
            hierarchy.Root.AddAppender(log);
            hierarchy.Root.Level = Level.All;
            // Without Configured the hierarchy treats every level as disabled, so no event would
            // reach the memory appender.
            hierarchy.Configured = true;
            try
            {
                var connection = new CommunicationAccessManager().CreateNewConnection_NT(new PressControl("press-offline"), 0, false, 100, 20, 200);
                var watch = Stopwatch.StartNew();
                connection.Connect();
                Assert.False(connection.IsConnected());
                Thread.Sleep(1000);
                connection.Disconnect();
                watch.Stop();
                Func<int> countRetries = () => log.GetEvents().Count(e => e.Level == Level.Info && e.RenderedMessage.Contains("press-offline") && e.RenderedMessage.Contains("trying to connect"));
                // Counted right after Disconnect and again after a 500 ms pause; equal counts show
                // that no retry runs once disconnected.
                var retries = countRetries();
                Thread.Sleep(500);

                Assert.False(connection.IsConnected());
                Assert.Contains(log.GetEvents(), e => e.Level == Level.Error && e.RenderedMessage.StartsWith("Try to connect PRIP_ERR: -") && e.RenderedMessage.EndsWith("press-offline"));
                // Allows one retry per 200 ms of elapsed time plus one: about 1000 ms elapsed
                // gives at most 1000 / 200 + 1 = 6, and at least 2 are required.
                Assert.InRange(retries, 2, watch.ElapsedMilliseconds / 200 + 1);
                Assert.Equal(retries, countRetries());
            }
            finally
            {
                // Restores the shared root logger so that later tests see their own setup.
                hierarchy.Root.RemoveAppender(log);
                hierarchy.Root.Level = level;
            }
        }
    }
}
