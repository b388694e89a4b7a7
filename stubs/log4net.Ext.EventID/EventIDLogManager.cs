// Stand-in for EventIDLogManager of the log4net EventID extension (log4net.Ext.EventID),
// which no registry serves: hands out loggers that log through log4net and set the event
// property "EventID" on each event (for the event log appender or a layout's %property{EventID}).
namespace log4net.Ext.EventID
{
    using System;
    using log4net.Core;

    public static class EventIDLogManager
    {
        public static IEventIDLog GetLogger(string name)
        {
            return new EventIDLogImpl(LogManager.GetLogger(typeof(EventIDLogManager).Assembly, name).Logger);
        }

        private sealed class EventIDLogImpl : LogImpl, IEventIDLog
        {
            private static readonly Type DeclaringType = typeof(EventIDLogImpl);

            public EventIDLogImpl(ILogger logger) : base(logger)
            {
            }

            public void Info(int eventId, object message)
            {
                Log(Level.Info, eventId, message, null);
            }

            public void Warn(int eventId, object message)
            {
                Log(Level.Warn, eventId, message, null);
            }

            public void Error(int eventId, object message, Exception exception = null)
            {
                Log(Level.Error, eventId, message, exception);
            }

            public void Fatal(int eventId, object message, Exception exception = null)
            {
                Log(Level.Fatal, eventId, message, exception);
            }

            private void Log(Level level, int eventId, object message, Exception exception)
            {
                if (!Logger.IsEnabledFor(level))
                {
                    return;
                }

                var loggingEvent = new LoggingEvent(DeclaringType, Logger.Repository, Logger.Name, level, message, exception);
                loggingEvent.Properties["EventID"] = eventId;
                Logger.Log(loggingEvent);
            }
        }
    }
}
