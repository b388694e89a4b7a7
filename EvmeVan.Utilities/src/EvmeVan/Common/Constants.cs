/*
 * Holds constants for Windows event logging: the name of the logger to use and an enumeration of
 * numbered event ids, nested so callers reach them as Constants.WindowsEventLog members.
 */
namespace EvmeVan.Common
{
    /// <summary>
    /// Global constant class definition.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Windows event logging constants.
        /// </summary>
        public static class WindowsEventLog
        {
            public const string LoggerName = "WindowsEventLog";

            /// <summary>
            /// Every member has an explicit number and the numbers are not contiguous, so stored or
            /// compared ids depend on these exact values; NoEvent is 0, the enum's default value.
            /// </summary>
            public enum EventId
            {
                NoEvent = 0,
                DatabaseNotAccessible = 7,
                DatabaseExceedsSize = 8,
                ArchiveDatabaseCreated = 9,
                PressControlRegistered = 1000,
                PressControlUnregistered = 2000,
                DataAcquisitionEnabled = 1100,
                DataAcquisitionDisabled = 2200,
                DataAcquisitionStarted = 1110,
                DataAcquisitionStopped = 2220,
                TransitionToConnected = 1111,
                TransitionToDisconnected = 2222,
                TransitionToDisturbed = 2223,
                DataAcquisitionFailure = 1118,
                DataAcquisitionRetransmissionDemand = 1119
            }
        }
    }
}
