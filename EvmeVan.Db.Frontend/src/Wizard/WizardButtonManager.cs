/*
 * Keeps wizard buttons by key and sets which of them are visible or enabled. AddIcon registers
 * each button once. ActivateWizardButtons and EnableButtons each take a full target list: they
 * turn on the listed buttons and turn off every other registered one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using log4net;

namespace EvmeVan.Db.Frontend.UI.Wizard
{
    internal class WizardButtonManager
    {
        /// <summary>
        /// Dictionary to manage all Wizard Buttons with a Key-Value Pair.
        /// The Key is the WizardButtonKey.
        /// The Value is the UltraButton.
        /// </summary>
        private readonly Dictionary<WizardButtonKey, Infragistics.Win.Misc.UltraButton> _wizardButtons = new Dictionary<WizardButtonKey, Infragistics.Win.Misc.UltraButton>();

        static WizardButtonManager()
        {
            // One logger, named after this type, is shared by all instances.
            Logger = LogManager.GetLogger(typeof (WizardButtonManager));
        }

        private static ILog Logger { get; set; }

        /// <summary>
        /// Updates the specified Wizard Buttons.
        /// Make specified buttons visible and hide others.
        /// </summary>
        /// <param name="keys">The specified Icons.</param>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]
        public void ActivateWizardButtons(IList<WizardButtonKey> keys)
        {
            // Null is rejected; an empty list is allowed and hides every registered button.
            if (keys == null)
            {
                throw new ArgumentNullException("keys");
            }

            // The joined key list is built only when debug logging is on.
            if (Logger.IsDebugEnabled)
            {
                var iconList = keys.ToList();
                var iconNames = string.Join(",", iconList.ToArray());
                Logger.Debug("Activate Wizard Buttons: " + iconNames);
            }

            // Keys that were never registered are logged and skipped, so one missing key does not
            // stop the others.
            foreach (var key in keys)
            {
                try
                {
                    _wizardButtons[key].Visible = true;
                }
                catch (KeyNotFoundException)
                {
                    Logger.Debug(String.Format(CultureInfo.CurrentCulture, "Wizard Button Key '{0}' not found.", key));
                }
            }

            // Each registered key absent from the list is hidden; keys.Contains is a linear search
            // over the list, so a key listed twice has no extra effect.
            foreach (var key in _wizardButtons.Keys)
            {
                if (!keys.Contains(key))
                {
                    try
                    {
                        _wizardButtons[key].Visible = false;
                    }
                    catch (KeyNotFoundException)
                    {
                        Logger.Debug(String.Format(CultureInfo.CurrentCulture, "Wizard Button Key '{0}' not found.", key));
                    }
                }
            }
        }

        /// <summary>
        /// A null button is logged and ignored, while a key that is already registered makes
        /// Dictionary.Add throw.
        /// </summary>
        public void AddIcon(WizardButtonKey key, Infragistics.Win.Misc.UltraButton button)
        {
            if (button == null)
            {
                Logger.Debug("Button is null. Don't add this ToolBar Key.");
                return;
            }

            _wizardButtons.Add(key, button);
        }

        /// <summary>
        /// Applies one Enabled value to every registered button, whether it is visible or not.
        /// </summary>
        public void EnableAllButtons(bool enable)
        {
            foreach (var key in _wizardButtons)
            {
                key.Value.Enabled = enable;
            }
        }

        /// <summary>
        /// Does what ActivateWizardButtons does, but on Enabled. The list must not be null, since
        /// it is not checked here, and unknown keys are logged the same way.
        /// </summary>
        public void EnableButtons(IList<WizardButtonKey> keys)
        {
            foreach (var key in keys)
            {
                try
                {
                    _wizardButtons[key].Enabled = true;
                }
                catch (KeyNotFoundException)
                {
                    Logger.Debug(String.Format(CultureInfo.CurrentCulture, "Wizard Button Key '{0}' not found.", key));
                }
            }

            foreach (var key in _wizardButtons.Keys)
            {
                if (!keys.Contains(key))
                {
                    try
                    {
                        _wizardButtons[key].Enabled = false;
                    }
                    catch (KeyNotFoundException)
                    {
                        Logger.Debug(String.Format(CultureInfo.CurrentCulture, "Wizard Button Key '{0}' not found.", key));
                    }
                }
            }
        }
    }
}
