// Stand-in for the suite's editor controls (UltraWinEditors and UltraWinMaskedEdit): text, combo, check,
// option set, numeric, date/time and masked editors, each over the matching System.Windows.Forms control,
// with the suite's Value / ValueChanged model.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum MaskMode { Raw, IncludeLiterals, IncludePromptChars, IncludeBoth }
    public enum EditAsType { UseSpecifiedMask, String, Integer, Double }
    public enum AutoFillDate { None, Year, MonthAndYear }

    /// <summary>Input masks of the suite: 'n' stands for an optional digit, '#' and '9' for a digit,
    /// '-' for an optional sign and '.' for the decimal separator.</summary>
    internal static class InputMask
    {
        /// <summary>Whether a typed character can stand in a text that the mask governs.</summary>
        internal static bool Accepts(string mask, char c, bool integer)
        {
            if (char.IsControl(c)) return true;
            if (string.IsNullOrEmpty(mask) || mask.Any(m => m != 'n' && m != '#' && m != '9' && m != '-' && m != '.' && m != ','))
            {
                return true; // a mask this stand-in does not know: accept everything
            }
            // Digits are accepted at any position and in any number up to MaxLength, and '-'
            // anywhere once the mask starts with '-', so the mask limits only which characters may
            // be typed. The suite places each character at its mask position and shows prompt
            // characters.
            if (char.IsDigit(c)) return true;
            if (c == '-') return mask.StartsWith("-", StringComparison.Ordinal);
            string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            return !integer && mask.Contains('.') && decimalSeparator.IndexOf(c) >= 0;
        }

        /// <summary>The number of characters the mask allows.</summary>
        internal static int MaxLength(string mask) => string.IsNullOrEmpty(mask) || mask.StartsWith("{", StringComparison.Ordinal) ? 32767 : mask.Length;
    }

    /// <summary>A text editor with an input mask, over <see cref="TextBox"/>.</summary>
    public class UltraMaskedEdit : TextBox, ISupportInitialize
    {
        private string _inputMask;

        public EditAsType EditAs { get; set; }

        public string InputMask
        {
            get { return _inputMask; }
            set { _inputMask = value; MaxLength = UltraWinMaskedEdit.InputMask.MaxLength(value); }
        }

        /// <summary>
        /// DataMode, DisplayMode and PromptChar are stored but ignored here: Text holds exactly
        /// what was typed, with no literals or prompt characters added or stripped as the suite
        /// does.
        /// </summary>
        public MaskMode DataMode { get; set; }

        public MaskMode DisplayMode { get; set; }

        public char PromptChar { get; set; } = '_';

        public event EventHandler ValueChanged;

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!UltraWinMaskedEdit.InputMask.Accepts(_inputMask, e.KeyChar, EditAs == EditAsType.Integer)) e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType { Integer, Double, Decimal }

    /// <summary>A text editor over <see cref="TextBox"/>.</summary>
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        private Appearance _appearance = new Appearance();

        public Appearance Appearance
        {
            get { return _appearance; }
            set { _appearance = value ?? new Appearance(); _appearance.ApplyTo(this); }
        }

        /// <summary>Whether an empty text stands for no value (null) rather than an empty string.</summary>
        public bool Nullable { get; set; } = true;

        public object Value
        {
            get { return Nullable && Text.Length == 0 ? null : Text; }
            set { Text = value == null || value is DBNull ? string.Empty : value.ToString(); }
        }

        public event EventHandler ValueChanged;

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A combo box over <see cref="ComboBox"/> whose entries are <see cref="ValueListItem"/>s,
    /// filled directly or from a bound table (<see cref="SetDataBinding"/>, <see cref="ValueMember"/>, <see cref="DisplayMember"/>).</summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        private readonly ValueListItemsCollection _items = new ValueListItemsCollection();
        private object _dataSource;
        private string _dataMember;
        private string _valueMember;
        private string _displayMember;
        private DropDownStyle _dropDownStyle = DropDownStyle.DropDown;
        private bool _filling;

        public UltraComboEditor()
        {
            _items.Changed += OnItemsChanged;
        }

        public new ValueListItemsCollection Items => _items;

        public new string ValueMember
        {
            get { return _valueMember; }
            set { _valueMember = value; FillFromDataSource(); }
        }

        public new string DisplayMember
        {
            get { return _displayMember; }
            set { _displayMember = value; FillFromDataSource(); }
        }

        public new DropDownStyle DropDownStyle
        {
            get { return _dropDownStyle; }
            set
            {
                _dropDownStyle = value;
                base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }

        /// <summary>
        /// Only Suggest survives here: Append and SuggestAppend are set as None, and the getter
        /// then reports None, whereas the suite supports each of them.
        /// </summary>
        public new AutoCompleteMode AutoCompleteMode
        {
            get { return base.AutoCompleteMode == System.Windows.Forms.AutoCompleteMode.None ? AutoCompleteMode.None : AutoCompleteMode.Suggest; }
            set
            {
                base.AutoCompleteMode = value == AutoCompleteMode.Suggest ? System.Windows.Forms.AutoCompleteMode.Suggest : System.Windows.Forms.AutoCompleteMode.None;
                base.AutoCompleteSource = value == AutoCompleteMode.Suggest ? AutoCompleteSource.ListItems : AutoCompleteSource.None;
            }
        }

        /// <summary>How typed text is matched against the entries (the WinForms list matches by start).</summary>
        public AutoSuggestFilterMode AutoSuggestFilterMode { get; set; }

        public new ValueListItem SelectedItem
        {
            get { return base.SelectedItem as ValueListItem; }
            set { base.SelectedItem = value; }
        }

        /// <summary>The selected entry's data value; with no entry selected in a DropDown editor, its text.</summary>
        public object Value
        {
            get
            {
                var item = SelectedItem;
                if (item != null) return item.DataValue;
                return _dropDownStyle == DropDownStyle.DropDownList || Text.Length == 0 ? null : Text;
            }
            set
            {
                int index = _items.IndexOfDataValue(value);
                if (index < 0 && value != null)
                {
                    index = _items.ToList().FindIndex(i => i.DataValue != null && i.DataValue.ToString() == value.ToString());
                }
                SelectedIndex = index;
                if (index < 0 && _dropDownStyle != DropDownStyle.DropDownList)
                {
                    Text = value == null ? string.Empty : value.ToString();
                }
            }
        }

        public event EventHandler ValueChanged;

        /// <summary>Binds the editor to a table of a data set (or to a table or list directly).</summary>
        public void SetDataBinding(object dataSource, string dataMember)
        {
            _dataSource = dataSource;
            _dataMember = dataMember;
            FillFromDataSource();
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!_filling) ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!_filling && base.SelectedIndex < 0 && _dropDownStyle != DropDownStyle.DropDownList) ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void FillFromDataSource()
        {
            DataTable table = _dataSource as DataTable;
            if (_dataSource is DataSet dataSet)
            {
                table = string.IsNullOrEmpty(_dataMember) || !dataSet.Tables.Contains(_dataMember)
                    ? (dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null)
                    : dataSet.Tables[_dataMember];
            }
            if (table == null || table.Columns.Count == 0) return;

            int displayColumn = ColumnIndex(table, _displayMember);
            int valueColumn = ColumnIndex(table, _valueMember);
            if (displayColumn < 0) displayColumn = valueColumn < 0 ? 0 : valueColumn;
            if (valueColumn < 0) valueColumn = displayColumn;

            object oldValue = SelectedItem?.DataValue;
            _items.Changed -= OnItemsChanged;
            _items.Clear();
            _items.AddRange(table.Rows.Cast<DataRow>()
                .Where(row => row.RowState != DataRowState.Deleted)
                .Select(row => new ValueListItem(row[valueColumn], Convert.ToString(row[displayColumn], CultureInfo.CurrentCulture)))
                .ToArray());
            _items.Changed += OnItemsChanged;
            FillFromItems();
            if (oldValue != null) Value = oldValue;
        }

        private void OnItemsChanged(object sender, EventArgs e) => FillFromItems();

        private static int ColumnIndex(DataTable table, string name) =>
            string.IsNullOrEmpty(name) || !table.Columns.Contains(name) ? -1 : table.Columns[name].Ordinal;

        private void FillFromItems()
        {
            object selected = base.SelectedItem;
            _filling = true;
            try
            {
                base.Items.Clear();
                base.Items.AddRange(_items.Cast<object>().ToArray());
                if (selected != null && base.Items.Contains(selected)) base.SelectedItem = selected;
            }
            finally
            {
                _filling = false;
            }
        }
    }

    /// <summary>A check box over <see cref="CheckBox"/>.</summary>
    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        private Appearance _appearance = new Appearance();
        private Appearance _checkedAppearance = new Appearance();
        private Color _backColor = Color.Empty;
        private Color _foreColor = Color.Empty;

        public new Appearance Appearance
        {
            get { return _appearance; }
            set { _appearance = value ?? new Appearance(); ApplyAppearance(); }
        }

        /// <summary>The appearance laid over <see cref="Appearance"/> while the box is checked.</summary>
        public Appearance CheckedAppearance
        {
            get { return _checkedAppearance; }
            set { _checkedAppearance = value ?? new Appearance(); ApplyAppearance(); }
        }

        public event EventHandler CheckedValueChanged;

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ApplyAppearance();
            CheckedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ApplyAppearance()
        {
            if (_backColor.IsEmpty) { _backColor = BackColor; _foreColor = ForeColor; }
            BackColor = _backColor;
            ForeColor = _foreColor;
            _appearance.ApplyTo(this);
            if (Checked) _checkedAppearance.ApplyTo(this);
            var image = (Checked ? _checkedAppearance.GetImage() : null) ?? _appearance.GetImage();
            if (image != null) Image = image;
        }
    }

    /// <summary>A set of option buttons, one <see cref="RadioButton"/> per item, of which one is checked.</summary>
    public class UltraOptionSet : Panel, ISupportInitialize
    {
        private readonly ValueListItemsCollection _items = new ValueListItemsCollection();
        private int _checkedIndex = -1;
        private UIElementBorderStyle _borderStyle;
        private bool _building;

        public UltraOptionSet()
        {
            _items.Changed += (sender, e) => BuildButtons();
        }

        public ValueListItemsCollection Items => _items;

        public int CheckedIndex
        {
            get { return _checkedIndex; }
            set
            {
                if (value < -1 || value >= _items.Count) value = -1;
                if (_checkedIndex == value) return;
                _checkedIndex = value;
                _building = true;
                try
                {
                    for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
                }
                finally
                {
                    _building = false;
                }
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public new UIElementBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == UIElementBorderStyle.Solid || value == UIElementBorderStyle.Dotted
                    ? System.Windows.Forms.BorderStyle.FixedSingle
                    : System.Windows.Forms.BorderStyle.None;
            }
        }

        public event EventHandler ValueChanged;

        public void BeginInit() { }

        public void EndInit() => BuildButtons();

        private void BuildButtons()
        {
            _building = true;
            try
            {
                SuspendLayout();
                Controls.Clear();
                int top = 0;
                for (int i = 0; i < _items.Count; i++)
                {
                    int index = i;
                    var button = new RadioButton
                    {
                        Text = _items[i].DisplayText,
                        AutoSize = true,
                        Location = new Point(0, top),
                        Checked = i == _checkedIndex,
                        BackColor = Color.Transparent
                    };
                    button.CheckedChanged += (sender, e) =>
                    {
                        if (!_building && button.Checked) CheckedIndex = index;
                    };
                    Controls.Add(button);
                    top += button.PreferredSize.Height + 2;
                }
                ResumeLayout();
            }
            finally
            {
                _building = false;
            }
        }
    }

    /// <summary>A number editor over <see cref="TextBox"/>: the text is parsed as an integer or a double
    /// in the current culture, limited to <see cref="MinValue"/>..<see cref="MaxValue"/> when the editor
    /// is left, and shown in <see cref="FormatString"/> while it has no focus.</summary>
    public class UltraNumericEditor : TextBox, ISupportInitialize
    {
        private object _value;
        private bool _formatting;

        public UltraNumericEditor()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Decimal is handled like Double here, so Value gives a double, whereas the suite's
        /// NumericType.Decimal gives a decimal.
        /// </summary>
        public NumericType NumericType { get; set; }

        public object MinValue { get; set; }

        public object MaxValue { get; set; }

        public string FormatString { get; set; }

        public string MaskInput { get; set; }

        /// <summary>
        /// MaskClipMode, MaskDisplayMode and PromptChar are stored but ignored here, and MaskInput
        /// only limits which characters can be typed.
        /// </summary>
        public MaskMode MaskClipMode { get; set; }

        public MaskMode MaskDisplayMode { get; set; }

        public string NullText { get; set; }

        public char PromptChar { get; set; }

        /// <summary>Whether the editor may be empty (<see cref="Value"/> null).</summary>
        public bool Nullable { get; set; }

        /// <summary>The number in the editor: an <see cref="int"/> or a <see cref="double"/> by <see cref="NumericType"/>.</summary>
        public object Value
        {
            get
            {
                object parsed = Parse(Text);
                if (parsed != null) return parsed;
                if (Nullable && string.IsNullOrWhiteSpace(Text)) return null;
                return _value ?? Convert(MinValue ?? 0);
            }
            set
            {
                _value = value == null || value is DBNull ? null : Convert(value);
                ShowValue();
            }
        }

        public event EventHandler ValueChanged;

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!UltraWinMaskedEdit.InputMask.Accepts(MaskInput ?? "-nnnnnnnnnn.nnnnnn", e.KeyChar, NumericType == NumericType.Integer)) e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!_formatting) ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            ShowValue();
        }

        protected override void OnValidated(EventArgs e)
        {
            object parsed = Parse(Text);
            if (parsed != null) _value = Clamp(parsed);
            else if (Nullable && string.IsNullOrWhiteSpace(Text)) _value = null;
            bool changed = !Equals(parsed, _value);
            ShowValue();
            if (changed) ValueChanged?.Invoke(this, EventArgs.Empty);
            base.OnValidated(e);
        }

        private object Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text) || (NullText != null && text.Trim() == NullText)) return null;
            if (!double.TryParse(text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out double number)) return null;
            return Convert(number);
        }

        private object Convert(object value)
        {
            double number = System.Convert.ToDouble(value, CultureInfo.CurrentCulture);
            return NumericType == NumericType.Integer ? (object)(int)Math.Round(number) : number;
        }

        private object Clamp(object value)
        {
            double number = System.Convert.ToDouble(value, CultureInfo.CurrentCulture);
            if (MinValue != null && number < System.Convert.ToDouble(MinValue, CultureInfo.CurrentCulture)) return Convert(MinValue);
            if (MaxValue != null && number > System.Convert.ToDouble(MaxValue, CultureInfo.CurrentCulture)) return Convert(MaxValue);
            return value;
        }

        private void ShowValue()
        {
            string text;
            if (_value == null) text = Focused ? string.Empty : NullText ?? string.Empty;
            else if (Focused || string.IsNullOrEmpty(FormatString)) text = ((IConvertible)_value).ToString(CultureInfo.CurrentCulture);
            else text = ((IFormattable)_value).ToString(FormatString, CultureInfo.CurrentCulture);
            if (text == Text) return;
            bool changed = !Equals(Parse(Text), _value);
            _formatting = true;
            try
            {
                Text = text;
            }
            finally
            {
                _formatting = false;
            }
            if (changed) ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A date and time editor over <see cref="DateTimePicker"/>; <see cref="MaskInput"/>
    /// "{date} {longtime}" shows the short date and the long time of the current culture.</summary>
    public class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
    {
        private string _maskInput;

        public UltraDateTimeEditor()
        {
            MaskInput = "{date}";
        }

        public string MaskInput
        {
            get { return _maskInput; }
            set
            {
                _maskInput = value;
                var format = CultureInfo.CurrentCulture.DateTimeFormat;
                Format = DateTimePickerFormat.Custom;
                CustomFormat = (value ?? string.Empty)
                    .Replace("{date}", format.ShortDatePattern)
                    .Replace("{longtime}", format.LongTimePattern)
                    .Replace("{time}", format.ShortTimePattern);
            }
        }

        /// <summary>
        /// MaskDisplayMode, MaskClipMode and AutoFillDate are stored but have no effect here.
        /// </summary>
        public MaskMode MaskDisplayMode { get; set; }

        public MaskMode MaskClipMode { get; set; }

        /// <summary>Whether up/down buttons replace the drop-down calendar.</summary>
        public ButtonDisplayStyle SpinButtonDisplayStyle
        {
            get { return ShowUpDown ? ButtonDisplayStyle.Always : ButtonDisplayStyle.Never; }
            set { ShowUpDown = value == ButtonDisplayStyle.Always; }
        }

        public AutoFillDate AutoFillDate { get; set; }

        public DateTime DateTime
        {
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <summary>
        /// Null and DBNull leave the date unchanged, and the getter never gives null, so this
        /// editor cannot be empty, unlike the suite's, which can hold a null value.
        /// </summary>
        public new object Value
        {
            get { return base.Value; }
            set
            {
                if (value is DateTime dateTime) base.Value = dateTime;
                else if (value != null && !(value is DBNull)) base.Value = System.Convert.ToDateTime(value, CultureInfo.CurrentCulture);
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
