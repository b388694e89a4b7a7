namespace EvmeVan.Db.Frontend.UI.Dialog
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;

    /// <summary>
    /// LanguageChoice Class
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Designer")]
    public partial class LanguageChoice
    {
        #region Fields

        /// <summary>
        /// _labelLanguage
        /// </summary>
        private UltraLabel _labelLanguage;

        /// <summary>
        /// _labelInfo
        /// </summary>
        private UltraLabel _labelInfo;

        /// <summary>
        /// _buttonOk
        /// </summary>
        private UltraButton _buttonOk;

        /// <summary>
        /// _buttonCancel
        /// </summary>
        private UltraButton _buttonCancel;

        /// <summary>
        /// _comboboxLanguage
        /// </summary>
        private UltraComboEditor _comboboxLanguage;

        #endregion Fields
     }
}
