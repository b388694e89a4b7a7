/*
 * Holds grouping settings that are fixed at construction, plus a store of DecreaseInfo that can
 * still be changed, keyed by a press control's Key string. Callers buffer a DecreaseInfo for a
 * press control before processing its sessions, then read it back by the same key.
 * CreateSecondLayerOptions copies only the settings into a new object.
 */
using System;
using System.Collections.Generic;

namespace EvmeVan.EntityModel.Chronological.Grouping
{
    public class Options
    {
        /// <summary>
        /// Keyed by PressControl.Key, so any two press controls with equal keys share one entry.
        /// </summary>
        private readonly Dictionary<string, DecreaseInfo> _bufferedDecreaseInformation = new Dictionary<string, DecreaseInfo>();

        /// <summary>
        /// Defaults on-demand grouping of second-layer children to true.
        /// </summary>
        public Options(IdentFilterOrder identFilterOrder)
            : this(identFilterOrder, true)
        {
        }

        public Options(IdentFilterOrder identFilterOrder, bool secondLayerChildrenGroupingOnDemand)
        {
            // Only the filter order is checked, since the flag cannot be null.
            if (identFilterOrder == null) throw new ArgumentNullException("identFilterOrder");

            IdentFilterOrder = identFilterOrder;
            SecondLayerChildrenGroupingOnDemand = secondLayerChildrenGroupingOnDemand;
        }

		/// <summary>
		/// This method stores a DecreaseInfo instance using the key of the given PressControl object as the
		/// access key. This provides a way for storing the DecreaseInfo object to be retrieved later on, while
		/// processing the PcSessions which are associated with the given PressControl.
		/// </summary>
		/// <param name="pressControl">A PressControl object used to create a key to access the DecreaseInfo instance.</param>
		/// <param name="decreaseInfo">A DecreaseInfo object which should be stored for later retrieval.</param>
		public void BufferDecreaseInfoForPressControl(PressControl pressControl, DecreaseInfo decreaseInfo)
        {
            if (pressControl == null) throw new ArgumentNullException("pressControl");
            if (decreaseInfo == null) throw new ArgumentNullException("decreaseInfo");

            // The indexer overwrites any earlier entry for the same key instead of throwing, so
            // the latest call wins.
            _bufferedDecreaseInformation[pressControl.Key] = decreaseInfo;
        }

        public IdentFilterOrder IdentFilterOrder { get; private set; }

        public bool SecondLayerChildrenGroupingOnDemand { get; private set; }
        
		/// <summary>
		/// This method returns the buffered DecreaseInfo object for a given PressControl.
		/// </summary>
		/// <param name="pressControl">A PressControl object used to access the DecreaseInfo object.</param>
		/// <returns>The buferred DecreaseInfo object.</returns>
		public DecreaseInfo TryGetDecreaseInfoForPressControl(PressControl pressControl)
        {
            if (pressControl == null) throw new ArgumentNullException("pressControl");

            // Returns null, not an exception, when nothing was buffered for this key.
            return _bufferedDecreaseInformation.ContainsKey(pressControl.Key) ? _bufferedDecreaseInformation[pressControl.Key] : null;
        }

        public SecondLayerOptions CreateSecondLayerOptions()
        {
            // The new object starts with an empty decrease store, so buffered DecreaseInfo entries
            // are not carried over.
            return new SecondLayerOptions(IdentFilterOrder, SecondLayerChildrenGroupingOnDemand);
        }
    }
}
