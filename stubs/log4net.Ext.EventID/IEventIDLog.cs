// Stand-in for the interface IEventIDLog of the log4net EventID extension (log4net.Ext.EventID),
// which no registry serves: a log4net logger whose messages carry an event id.
namespace log4net.Ext.EventID
{
    using System;

    public interface IEventIDLog : ILog
    {
        void Info(int eventId, object message);

        void Warn(int eventId, object message);

        void Error(int eventId, object message, Exception exception = null);

        void Fatal(int eventId, object message, Exception exception = null);
    }
}
