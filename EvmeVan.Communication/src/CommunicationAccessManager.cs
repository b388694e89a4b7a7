/*
 * Picks the IConnection implementation for one press control: a SimulatedConnection when
 * useCommunicationSimulation is set, otherwise a PripConnection. Both factory methods reject a
 * null press control with ArgumentNullException before building anything. They differ only in the
 * flags handed to the real connection: CreateNewConnection always passes 0, while
 * CreateNewConnection_NT passes the caller's connectionFlags. The simulated path ignores both the
 * timeout and the flags and takes only the polling and reconnect intervals.
 */
using System;
using log4net;

using EvmeVan.Communication;
using EvmeVan.EntityModel;
using EvmeVan.Communication.Simulation;
using EvmeVan.Communication.PripClient;


namespace EvmeVan.Communication
{
    public class CommunicationAccessManager : ICommunicationAccess
    {
        #region ICommunicationAccess Members

        public IConnection CreateNewConnection(
            PressControl pressControl,
            bool useCommunicationSimulation,
            int timeout,
            int eventPollingInterval,
            int reconnectInterval)
        {
            if (pressControl == null)
            {
                throw new ArgumentNullException("pressControl");
            }

            if (useCommunicationSimulation)
            {
                return new SimulatedConnection(pressControl, eventPollingInterval, reconnectInterval);
            }
            else
            {
                return new PripConnection(pressControl, 0, timeout, eventPollingInterval, reconnectInterval);
            }
        }

        public IConnection CreateNewConnection_NT(PressControl pressControl, int connectionFlags, bool useCommunicationSimulation, int timeout, int eventPollingInterval, int reconnectInterval)
        {
            if (pressControl == null)
            {
                throw new ArgumentNullException("pressControl");
            }

            if (useCommunicationSimulation)
            {
                return new SimulatedConnection(pressControl, eventPollingInterval, reconnectInterval);
            }
            else
            {
                return new PripConnection(pressControl, connectionFlags, timeout, eventPollingInterval, reconnectInterval);                
            }
        }
        #endregion
    }
}
