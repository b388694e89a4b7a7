/*
 * Builds event-argument objects from raw ZentanorEvtEx events and, on request, keeps each raw
 * event under the new InvokeId so it can be fetched once later. Each factory gives the args a
 * fresh Guid, converts the event's timestamp and optionally adds the pair to a private dictionary;
 * GetAndDeleteEvent is the only way entries leave it. Every member works under one lock object, so
 * factories and lookups called from different threads do not interleave on the dictionary.
 */
using System;
using System.Collections.Generic;

using EvmeVan.Communication.PripClient.Nci;

using EvmeVan.Communication;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Communication.PripClient
{
    internal class EventDictionary
    {
        private readonly object _dictionarySyncRoot;

        internal EventDictionary()
        {
            Dictionary = new Dictionary<Guid, ZentanorEvtEx>();
            _dictionarySyncRoot = new object();
        }

        #region Properties

        private Dictionary<Guid, ZentanorEvtEx> Dictionary { get; set; }

        #endregion

        internal AxisEventArgs CreateAxisEventArgs(ZentanorEvtEx evt, bool addToDictionaryForConfirmation)
        {
            lock (_dictionarySyncRoot)
            {
                // The axis number comes from WParam, while group events read their number from
                // LParam.
                var axis = new EvmeVan.EntityModel.Axis((int)evt.WParam);
                var result = new AxisEventArgs(new Timestamp((DateTime)evt.Timestamp), Guid.NewGuid(), axis);
                if (addToDictionaryForConfirmation)
                {
                    // The entry stays until GetAndDeleteEvent is called with this InvokeId.
                    // Because the key is a fresh Guid, Add is not expected to meet an existing
                    // key.
                    Dictionary.Add(result.InvokeId, evt);
                }

                return result;
            }
        }

        internal ConnectionStateEventArgs CreateConnectionStateEventArgs(Timestamp timestamp, ConnectionState connectionState)
        {
            lock (_dictionarySyncRoot)
            {
                // Connection state args are never stored, because there is no raw event behind
                // them; the timestamp is passed through as given and may be null.
                var result = new ConnectionStateEventArgs(timestamp, Guid.NewGuid(), connectionState);
                return result;
            }
        }

        internal GroupEventArgs CreateGroupEventArgs(ZentanorEvtEx evt, bool addToDictionaryForConfirmation)
        {
            lock (_dictionarySyncRoot)
            {
                var groupId = evt.LParam;
                var result = new GroupEventArgs(new Timestamp((DateTime)evt.Timestamp), Guid.NewGuid(), groupId);
                if (addToDictionaryForConfirmation)
                {
                    Dictionary.Add(result.InvokeId, evt);
                }

                return result;
            }
        }

        internal TimestampEventArgs CreateTimestampEventArgs(ZentanorEvtEx evt, bool addToDictionaryForConfirmation)
        {
            lock (_dictionarySyncRoot)
            {
                var result = new TimestampEventArgs(new Timestamp((DateTime)evt.Timestamp), Guid.NewGuid());
                if (addToDictionaryForConfirmation)
                {
                    Dictionary.Add(result.InvokeId, evt);
                }

                return result;
            }
        }

        internal ZentanorEvtEx GetAndDeleteEvent(Guid invokeId)
        {
            lock (_dictionarySyncRoot)
            {
                ZentanorEvtEx result;

                // An unknown or already removed id leaves result at its default, null, which
                // PripConnection treats as nothing to clean up. A second call with the same id
                // therefore returns null.
                if (Dictionary.TryGetValue(invokeId, out result))
                {
                    Dictionary.Remove(invokeId);
                }

                return result;
            }
        }
    }
}
