using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Text.RegularExpressions;
using Infragistics.Win.UltraWinToolTip;
using log4net;
using EvmeVan.Db.Frontend.UI.Wizard;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    /// <summary>
    ///     A Search Text Input Control with validation ( have to be in form ##-##,##,##......)
    /// </summary>
    public class SearchTextInputRangeControl : Infragistics.Win.UltraWinEditors.UltraTextEditor
    {
        /// <summary>
        ///     To handle the notification events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal delegate void ControlDataChangedDataEventHandler(object sender, ControlDataChangedEventArgs e);

        private static readonly List<char> AllowedCharacter = new List<char> { ',', '-', ' ' };
        private readonly Regex _regex = new Regex("^[0-9]+(?:\\-[0-9]+|,+[0-9]+)*,*$");
        private readonly List<string> _tokens = new List<string>();
        private UltraToolTipInfo _toolTipInfo;
        private UltraToolTipManager _toolTipManager;
        private IContainer components;

        /// <summary>
        ///     Raised when the search text has been changed.
        /// </summary>
        internal event ControlDataChangedDataEventHandler ControlDataChanged;

        static SearchTextInputRangeControl()
        {
            Logger = LogManager.GetLogger(typeof(SearchTextInputRangeControl));
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        public SearchTextInputRangeControl()
        {
            ProcessResultQueryDefinitionData = new ProcessResultQueryWizardData();
            InitControl();
        }

        /// <summary>
        ///     Prepare to new data
        /// </summary>
        /// <param name="processResultQueryDefinitionData"></param>
        public void FillData(ProcessResultQueryWizardData processResultQueryDefinitionData)
        {
            ProcessResultQueryDefinitionData = processResultQueryDefinitionData;
            Text = QueryDefinition.SearchCriteriaAxis.SearchValue;
        }

        /// <summary>
        /// </summary>
        /// <returns>
        ///     True, if any data was changed.
        /// </returns>
        public bool HasDataChanged()
        {
            var model = ProcessResultQueryDefinitionData.ProcessResultQueryTemplateClone.ProcessResultQueryDefinition;
            if (!QueryDefinition.SearchCriteriaAxis.SearchValue.Equals(model.SearchCriteriaAxis.SearchValue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Stores the current search text in case the 'Use' checkbox is toggled.
        ///     When the axis is deactivated we should still store its new values.
        /// </summary>
        public void OnStoreValues()
        {
            Logger.Debug("Save Axis search Text caused by change the 'Use' value.");
            OnSearchTextInputRangeControlTextChanged(this, new System.EventArgs());
        }


        /// <summary>
        ///     Common wizard data object.
        /// </summary>
        public ProcessResultQueryWizardData ProcessResultQueryDefinitionData { get; protected set; }

        /// <summary>
        ///     Collection of Tokens.
        ///     Token is a part of multi range search text input
        /// </summary>
        public System.Collections.Generic.IList<string> Tokens
        {
            get { return _tokens; }
        }

        #region Control - Methods

        /// <summary>
        ///     Release unmanaged dispose function
        /// </summary>
        /// <remarks>
        ///     Dispose all components, resources:
        ///     - UltraToolTipInfo
        ///     - components
        /// </remarks>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (_toolTipInfo != null)
            {
                _toolTipInfo.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///     Notify the changes of nested controls.
        /// </summary>
        protected void OnDataChanged()
        {
            var args = new ControlDataChangedEventArgs(HasDataChanged());

            var handler = ControlDataChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        ///     Lost focus -> validate the input and split it into tokens.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnSearchTextInputRangeControlLostFocus(object sender, System.EventArgs e)
        {
            QueryDefinition.SearchCriteriaAxis.SearchValue = Text;

            var input = Text;
            input = input.Replace(" ", string.Empty);

            if (!_regex.IsMatch(input))
            {
                Appearance.BackColor = Color.Red;
                return;
            }

            Appearance.BackColor = Color.White;
            ConvertTextToTokens();
        }

        /// <summary>
        ///     Store the changed text in the query definition and notify the change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnSearchTextInputRangeControlTextChanged(object sender, System.EventArgs e)
        {
            if (!CheckForAllowedCharacter())
            {
                Logger.Debug("Wrong Character in: " + Text);
            }

            QueryDefinition.SearchCriteriaAxis.SearchValue = Text;

            OnDataChanged();
        }

        #endregion Control - Methods

        #region properties

        /// <summary>
        ///     The definition to use.
        ///     The current query definition.
        /// </summary>
        protected EvmeVan.Db.DataQueryModel.ProcessResultQueryDefinition QueryDefinition
        {
            get { return ProcessResultQueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultQueryDefinition; }
        }

        private static ILog Logger { get; set; }

        #endregion

        #region private Method

        /// <summary>
        ///     Check for allowedChar.
        ///     Spaces '    ' are allowed
        /// </summary>
        /// <returns></returns>
        private bool CheckForAllowedCharacter()
        {
            if (Text.Length > 0)
            {
                for (var i = 0; i < Text.Length; i++)
                {
                    var character = Text[i];
                    if (!char.IsDigit(character) && !AllowedCharacter.Contains(character))
                    {
                        Logger.Debug("The input string does not correspond with expected format.");
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        ///     converting text to tokens
        /// </summary>
        private void ConvertTextToTokens()
        {
            var tokens = Text.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)
                             .Select(t => t.Trim())
                             .Where(t => t.Length > 0);
            _tokens.Clear();
            _tokens.AddRange(tokens);
        }

        /// <summary>
        ///     Initialize control
        /// </summary>
        private void InitControl()
        {
            components = new System.ComponentModel.Container();

            // init multiline false - only one Line
            Multiline = false;
            Text = string.Empty;

            TextChanged += OnSearchTextInputRangeControlTextChanged;
            LostFocus += OnSearchTextInputRangeControlLostFocus;

            InitToolTip();
        }

        /// <summary>
        ///     Init the control's ToolTip
        /// </summary>
        private void InitToolTip()
        {
            _toolTipManager = new UltraToolTipManager(components);

            _toolTipInfo = new UltraToolTipInfo("This text will appear in the tooltip.", Infragistics.Win.ToolTipImage.Default,
                                                            null, Infragistics.Win.DefaultableBoolean.Default);

            _toolTipInfo.ToolTipText = Resources.ToolTipSearchTextInput;
            _toolTipInfo.ToolTipTextFormatted = Resources.ToolTipSearchTextInput;
            _toolTipManager.SetUltraToolTip(this, _toolTipInfo);
            _toolTipManager.ContainingControl = Parent;
        }

        #endregion
    }

}
