/*
 * Holds connection settings shared by concrete connections; only derived classes can set them,
 * while any caller can read them.
 */
using EvmeVan.Communication;
using EvmeVan.EntityModel;

namespace EvmeVan.Communication
{
    abstract class ConnectionBase
    {
        public int EventPollingInterval { get; protected set; }
        
        public string HostName { get; protected set; }

        public int ReconnectInterval { get; protected set; }
        public int ConnectionFlags { get; protected set; }
        
    }
}
