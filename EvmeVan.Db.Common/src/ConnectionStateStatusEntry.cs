/*
 * A status entry recording whether one press control is connected; the base class holds the press
 * control.
 */
using EvmeVan.EntityModel;

namespace EvmeVan.Db.Services
{
    /// <summary>
    /// Whether a press control is connected.
    /// </summary>
    public class ConnectionStateStatusEntry : PressControlStatusEntry
    {
        public ConnectionStateStatusEntry(PressControl pressControl, bool isConnected)
            : base(pressControl)
        {
            IsConnected = isConnected;
        }

        public bool IsConnected { get; private set; }
    }
}
