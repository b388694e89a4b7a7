/*
 * Event argument types raised by connections. Each type carries a press-control Timestamp and an
 * InvokeId Guid from TimestampEventArgs, and the derived classes add an axis, a group number or
 * the new connection state. In the Prip client, the InvokeId is also the key under which
 * EventDictionary may keep the raw event.
 */
using System;
using EvmeVan.EntityModel.Chronological;
using System.Globalization;


namespace EvmeVan.Communication
{
    public class TimestampEventArgs : EventArgs
    {
        public TimestampEventArgs(Timestamp timestamp, Guid invokeId)
        {
            Timestamp = timestamp;
            InvokeId = invokeId;
        }

        public Timestamp Timestamp { get; private set; }
        public Guid InvokeId { get; private set; }

        /// <summary>
        /// Timestamp may be null, since connection state changes can be announced without a press
        /// time, so a placeholder text is printed instead.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "{0}: Timestamp={1} InvokeId={2}", 
                GetType().Name, 
                Timestamp != null ? Timestamp.ToString() : "<no timestamp>",
                InvokeId);
        }
    }

    public class AxisEventArgs : TimestampEventArgs
    {
        public AxisEventArgs(Timestamp timestamp, Guid invokeId, EvmeVan.EntityModel.Axis axis)
            :
            base(timestamp, invokeId)
        {
            // Unlike the timestamp, an axis is mandatory, and a null axis fails construction.
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            Axis = axis;
        }

        public EvmeVan.EntityModel.Axis Axis { get; private set; }

        public override string ToString()
        {
            // Placeholders are numbered by argument position, so Axis is {3} and InvokeId is {2}
            // even though Axis is printed first.
            return string.Format(CultureInfo.InvariantCulture,
                "{0}: Timestamp={1} Axis={3} InvokeId={2}", 
                GetType().Name, 
                Timestamp != null ? Timestamp.ToString() : "<no timestamp>",
                InvokeId, 
                Axis);
        }
    }

    /// <summary>
    /// GroupEventArgs and ConnectionStateEventArgs keep the inherited ToString, so their extra
    /// value does not appear in the text.
    /// </summary>
    public class GroupEventArgs : TimestampEventArgs
    {
        public GroupEventArgs(Timestamp timestamp, Guid invokeId, int groupId)
            :
            base(timestamp, invokeId)
        {
            GroupId = groupId;
        }

        public int GroupId { get; private set; }
    }

    public class ConnectionStateEventArgs : TimestampEventArgs
    {
        public ConnectionStateEventArgs(Timestamp timestamp, Guid invokeId, ConnectionState newConnectionState)
            : base(timestamp, invokeId)
        {
            NewConnectionState = newConnectionState;
        }

        public ConnectionState NewConnectionState { get; private set; }
    }
}
