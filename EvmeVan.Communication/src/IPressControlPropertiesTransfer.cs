using System;
using log4net;
using EvmeVan.EntityModel;

namespace EvmeVan.Communication {
    /// <summary>
    /// Provides methods to transfer information between the ZENTANOR and the press process controller (PC).
    /// </summary>
    public interface IPressControlPropertiesTransfer {
        /// <summary>
        /// Occurs when the PC tells the ZENTANOR that the logged-in user has changed.
        /// </summary>
        event EventHandler<TimestampEventArgs> UserChanged;

        /// <summary>
        /// Reads the current press-control properties from the PC.
        /// </summary>
        /// <returns>Instance of PressControlProperties. May be <c>null</c>.</returns>
        PressControlProperties ReadPressControlProperties();
    }
}
