/*
 * Lets the user pick a start and end date-time in two Infragistics date editors and keeps them in
 * step with a SearchCriteriaDateTime and a TimeRangeDataType. FillData takes the caller's
 * criteria, records the initial range and fills the editors through LoadDataToControls, where a
 * missing bound becomes this week's start, or that start plus four days. It then turns change
 * tracking back on. From then on every editor change copies the value into TimeRangeData and the
 * criteria and raises ControlDataChanged. Leaving an editor restores the last snapshot if the text
 * has no digit, and warns once per change when the end precedes the start.
 */
#region

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using log4net;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Utilities;

#endregion

namespace EvmeVan.Db.Frontend.UI.Controls
{
    /// <summary>
    ///   Control offering two DateTimeEditor to select a datetime range.
    /// </summary>
    public class TimeRangeControl : UserControl
    {
        /// <summary>
        /// Delegate to declare the event.
        /// </summary>
        internal delegate void ControlDataChangedDataEventHandler(object sender, ControlDataChangedEventArgs e);

        /// <summary>
        /// Event to capture changing data in control
        /// </summary>
        // ReSharper disable InconsistentNaming
        internal event ControlDataChangedDataEventHandler ControlDataChanged;
        // ReSharper restore InconsistentNaming

        private static ILog Logger { get; set; }

        /// <summary>
        /// Runs once per type before first use, so every instance shares one log4net logger named
        /// after TimeRangeControl.
        /// </summary>
        static TimeRangeControl()
        {
            Logger = LogManager.GetLogger(typeof(TimeRangeControl));
        }

        /// <summary>
        /// Snapshot of the last From value taken by LoadDataToControls or CheckTimeRange.
        /// CheckTimeRange compares against it so it warns only once per change, and the From Leave
        /// handler restores it when the editor text has no digit.
        /// </summary>
        private DateTime _saveFrom;
        private DateTime _saveTo;
        /// <summary>
        /// The criteria the editors write into. FillData replaces this default instance with the
        /// caller's own object, so later edits change the caller's PeriodStart and PeriodEnd
        /// directly.
        /// </summary>
        private SearchCriteriaDateTime _searchCriteriaDateTime = new SearchCriteriaDateTime();
        /// <summary>
        /// The reference is readonly but its properties change, and TimeRangeData returns this same
        /// instance, so callers always read the live values.
        /// </summary>
        private readonly TimeRangeDataType _timeRangeData = new TimeRangeDataType();

        /// <summary>
        ///   Constructor.
        /// </summary>
        public TimeRangeControl()
        {
            // Must run first, because InitControls subscribes to and configures the editors that
            // InitializeComponent creates. Its AutoFillDate setting replaces the designer's Year
            // value only because it runs later.
            InitializeComponent();
            InitControls();
        }

        /// <summary>
        ///   Fill the control with search criteria data
        /// </summary>
        /// <param name = "searchCriteriaDateTime"></param>
        /// <exception cref = "ArgumentNullException"></exception>
        /// Day du lieu cho control
        public void FillData(SearchCriteriaDateTime searchCriteriaDateTime)
        {
            // A null criteria throws before any state is touched, so the control keeps its
            // previous criteria.
            if (searchCriteriaDateTime == null)
            {
                throw new ArgumentNullException("searchCriteriaDateTime");
            }

            //Convert max and min value to try value
            var dtFrom = searchCriteriaDateTime.ToOriginalPeriodStart();
            // Only min or max dates are changed: they are moved back by their Millisecond part and
            // written into the caller's PeriodStart. Any other start date is kept exactly as
            // given.
            if (dtFrom.IsMinDate() || dtFrom.IsMaxDate())
            {
                dtFrom = dtFrom.AddMilliseconds(-dtFrom.Millisecond);
                searchCriteriaDateTime.PeriodStart = dtFrom;
            }

            // Same trimming for the end bound, written back into the caller's PeriodEnd.
            var dtTo = searchCriteriaDateTime.ToOriginalPeriodEnd();
            if (dtTo.IsMinDate() || dtTo.IsMaxDate())
            {
                dtTo = dtTo.AddMilliseconds(-dtTo.Millisecond);
                searchCriteriaDateTime.PeriodEnd = dtTo;
            }

            _searchCriteriaDateTime = searchCriteriaDateTime;

            // Detaches the handlers so that the editor assignments in LoadDataToControls do not
            // each run OnDateTimeEditorValueChanged and raise ControlDataChanged mid-load.
            // EnableValueChangedHandler below must always follow.
            DisableValueChangedHandler();

            // These are placeholders only, because LoadDataToControls sets both flags again from
            // the criteria.
            IsDefaultFrom = true;
            IsDefaultTo = true;

            // The init values are recorded after the min/max trimming above. OnInitValues later
            // restores the criteria from them.
            TimeRangeData.FromDateInit = _searchCriteriaDateTime.ToOriginalPeriodStart();
            TimeRangeData.ToDateInit = _searchCriteriaDateTime.ToOriginalPeriodEnd();

            LoadDataToControls();

            // This is reached only when LoadDataToControls chose the week default for From. Both
            // editor values are then copied into TimeRangeData and the criteria, replacing min/max
            // bounds with the shown defaults, and ControlDataChanged fires twice. Otherwise
            // FillData raises no event.
            if (IsDefaultFrom)
            {
                OnDateTimeEditorValueChanged(_dateTimeEditorDateFrom, new EventArgs());
                OnDateTimeEditorValueChanged(_dateTimeEditorDateTo, new EventArgs());
            }

            EnableValueChangedHandler();
        }

        /// <summary>
        /// True if From value is the start of database
        /// </summary>
        public bool IsDefaultFrom { get; private set; }

        /// <summary>
        /// True if To value is the end of database
        /// </summary>
        public bool IsDefaultTo { get; private set; }

        /// <summary>
        /// Refresh data on Control
        /// </summary>
        public void LoadDataToControls()
        {
            /// Xac dinh thoi gian bat dau trong _searchCriteriaDateTime
            var fromDate = _searchCriteriaDateTime.ToOriginalPeriodStart();

            /// Neu la min date > Set ngay dau tuan nay
            if (fromDate.IsMinDate())
            {
                IsDefaultFrom = true;
                // Example: if StartOfWeek returns a time of 08:00:00.250, the millisecond strip
                // below gives 08:00:00.000, and the default To becomes that same time four days
                // later.
                TimeRangeData.FromDate = DateTimeExtensions.StartOfWeek(DateTime.Now);
                TimeRangeData.FromDate
                    = TimeRangeData.FromDate.AddMilliseconds(-TimeRangeData.FromDate.Millisecond);
            }

            /// Lay ngay bd ăn duoc tu search criteria
            else
            {
                IsDefaultFrom = false;
                TimeRangeData.FromDate = fromDate;
            }

            /// set ngay bd cho DateTimeEditor
            _dateTimeEditorDateFrom.DateTime = TimeRangeData.FromDate;

            /// save vao bien saveFrom
            _saveFrom = new DateTime(TimeRangeData.FromDate.Ticks);


            /// Lay thoi diem ket thuc cua Searchcriteria
            var toDate = _searchCriteriaDateTime.ToOriginalPeriodEnd();

            /// Neu min Date Or Max DAte
            /// - Gio ket thuc cua tuan nay = gio bat dau tuan nay + 4 ngay
            /// kết thúc = đầu tuần + 4 ngày
            if (toDate.IsMaxDate() || toDate.IsMinDate())
            {
                // Example: with FromDate at Monday 00:00:00, ToDate becomes Friday 00:00:00. The
                // default is built from TimeRangeData.FromDate, so a From date that came from the
                // criteria is also used as the base, not only the week start.
                IsDefaultTo = true;
                TimeRangeData.ToDate = TimeRangeData.FromDate.AddDays(4);
                TimeRangeData.ToDate = TimeRangeData.ToDate.AddMilliseconds(
                    -TimeRangeData.ToDate.Millisecond);
            }
                /// Lay ngay search Criteria
            else
            {
                IsDefaultTo = false;
                TimeRangeData.ToDate = toDate;
            }

            // set ngay truoc DateTimeEdit
            _dateTimeEditorDateTo.DateTime = TimeRangeData.ToDate;

            // save vao bien saveTo
            _saveTo = new DateTime(TimeRangeData.ToDate.Ticks);
        }

        /// <summary>
        /// Restores the criteria and TimeRangeData to the range recorded by the last FillData, or
        /// to default DateTime values if FillData never ran, and marks both bounds as defaults. The
        /// two handler calls then copy each editor's current DateTime into TimeRangeData and the
        /// criteria, and raise ControlDataChanged once per editor.
        /// </summary>
        public void OnInitValues()
        {
            Logger.Debug("Set Time Range Back to init state.");

            IsDefaultFrom = true;
            IsDefaultTo = true;

            _searchCriteriaDateTime.PeriodStart = TimeRangeData.FromDateInit;
            _searchCriteriaDateTime.PeriodEnd = TimeRangeData.ToDateInit;

            // Set ngay lai
            TimeRangeData.FromDate = TimeRangeData.FromDateInit;
            TimeRangeData.ToDate = TimeRangeData.ToDateInit;

            DisableValueChangedHandler();
            LoadDataToControls();
            EnableValueChangedHandler();
            IsDefaultFrom = true;
            IsDefaultTo = true;

            // Raiser de gui di
            OnDateTimeEditorValueChanged(_dateTimeEditorDateFrom, new EventArgs());
            OnDateTimeEditorValueChanged(_dateTimeEditorDateTo, new EventArgs());
        }


        /// <summary>
        ///   Data entered in this control
        /// </summary>
        public TimeRangeDataType TimeRangeData
        {
            get { return _timeRangeData; }
        }

        /// <summary>
        /// Raise event to invoke register delegate func
        /// </summary>
        protected void OnDataChanged()
        {
            // Always passes true in the event args. Subscribers run synchronously on the calling
            // thread, and with none attached nothing happens.
            ControlDataChangedEventArgs eventArgs
                = new ControlDataChangedEventArgs(true);

            if (ControlDataChanged != null)
            {
                ControlDataChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Event triggered when date value changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnDateTimeEditorValueChanged(object sender, EventArgs e)
        {
            /// Convert Object to ultraDateTimeEditor
            var dtEditor = sender as UltraDateTimeEditor;
            // ReSharper disable PossibleNullReferenceException
            if (dtEditor != null)
            // ReSharper restore PossibleNullReferenceException
            {
                /// Ket noi trong muc tu control > data
                /// TimeRange data cua dtEditorDateFrom
                if (dtEditor == _dateTimeEditorDateFrom)
                {
                    // A sender that is not an UltraDateTimeEditor is ignored and raises no event.
                    // An editor other than these two still raises ControlDataChanged but changes
                    // no data. Values are not range-checked here; that waits for the Leave
                    // handlers.
                    TimeRangeData.FromDate = dtEditor.DateTime;
                    _searchCriteriaDateTime.PeriodStart = TimeRangeData.FromDate;
                    Logger.Debug("Set PeriodStart with : " + TimeRangeData.FromDate);
                }
                    // TimeRange data cua dtEditorDateTo
                else if (dtEditor == _dateTimeEditorDateTo)
                {
                    TimeRangeData.ToDate = dtEditor.DateTime;
                    _searchCriteriaDateTime.PeriodEnd = TimeRangeData.ToDate;
                    Logger.Debug("Set PeriodEnd with : " + TimeRangeData.ToDate);
                }

                /// Raise event
                OnDataChanged();
            }
        }

        /// <summary>
        ///   Check Time Range Start and End, and correct them dependently
        /// </summary>
        private void CheckTimeRange()
        {
            ///"Time Range saveTo" differs from "Time Range ToDate", or "Time Range save From" differs from "Time Range FromDate"
            if (!_saveTo.Equals(TimeRangeData.ToDate)
                || !_saveFrom.Equals(TimeRangeData.FromDate))
            {
                /// Save Time Range FromDate to _saveFrom
                _saveFrom = new DateTime(TimeRangeData.FromDate.Ticks);
                /// Save Time Range ToDate to _saveTo
                _saveTo = new DateTime(TimeRangeData.ToDate.Ticks);

                /// Kiem tra Time Range ToDate < Time Range From Date
                if (TimeRangeData.ToDate < TimeRangeData.FromDate)
                {
                    // This only warns and leaves the dates as entered. Because the snapshots were
                    // just refreshed, leaving again without a change shows no second warning.
                    // Example: From 10:00 and To 09:00 on the same day warns once.
                    ModalMessageBox.ShowWarningMessage(
                        this,
                        Resources.M_TimeRangeControl_EndDateBeforeStartDate,
                        Resources.AppName);
                }
            }
        }

        /// <summary>
        ///   Disable dateTimeEditorDateFrom value changed handler
        /// </summary>
        /// Bo qua xu ly su kien thay đổi giá trị của thời điểm bắt đầu
        private void DisableValueChangedHandler()
        {
            // Removes one subscription from each editor. Removing a handler that is not attached
            // does nothing.
            _dateTimeEditorDateFrom.ValueChanged
                -= new EventHandler(OnDateTimeEditorValueChanged);
            _dateTimeEditorDateTo.ValueChanged
                -= new EventHandler(OnDateTimeEditorValueChanged);
        }

        /// <summary>
        /// Cho phep xu ly su kien thay doi gia tri cua thoi gian bat dau va ket thuc
        /// </summary>
        /// Enable dateTimeEditorDateFrom value changed handler;
        private void EnableValueChangedHandler()
        {
            DisableValueChangedHandler();
            _dateTimeEditorDateFrom.ValueChanged
                += new EventHandler(OnDateTimeEditorValueChanged);
            _dateTimeEditorDateTo.ValueChanged
                += new EventHandler(OnDateTimeEditorValueChanged);
        }

        /// <summary>
        ///   Set some properties of controls used by this control
        /// </summary>
        private void InitControls()
        {
            /// TimeRange FromDate = ngày giờ hiện tại
            TimeRangeData.FromDate = DateTime.Now;
            /// TimeRange ToDate = ngày giờ hiện tại
            TimeRangeData.ToDate = DateTime.Now;

            /// Gắn sự kiện DateTimeEditor hiệu chỉnh
            _dateTimeEditorDateFrom.ValueChanged
                += new EventHandler(OnDateTimeEditorValueChanged);
            _dateTimeEditorDateTo.ValueChanged
                += new EventHandler(OnDateTimeEditorValueChanged);

            /// Kích hoạt sự kiện cho 2 DateTimeEditor
            _dateTimeEditorDateFrom.Leave
                += new EventHandler(OnDateTimeEditorDateFromLeave);
            // The range is checked on Leave, so the warning appears when focus moves away, not on
            // every keystroke or spin.
            _dateTimeEditorDateTo.Leave
                += new EventHandler(OnDateTimeEditorDateToLeave);

            /// Khoi tao hien thi control
            _labelFrom.Text = EvmeVan.Db.Frontend.Resources.StrFromUpper;
            _labelDateFrom.Text = EvmeVan.Db.Frontend.Resources.StrDate;
            _labelTo.Text = EvmeVan.Db.Frontend.Resources.StrToUpper;
            _labelDateTo.Text = EvmeVan.Db.Frontend.Resources.StrDate;

            // The mask takes a date plus a long time, so seconds are editable. Prompt characters
            // stay in both the display and clipboard text, so an emptied editor still has text,
            // and the Leave handlers therefore test it for a digit.
            _dateTimeEditorDateFrom.MaskInput = "{date} {longtime}";
            _dateTimeEditorDateFrom.MaskDisplayMode = MaskMode.IncludePromptChars;
            _dateTimeEditorDateFrom.MaskClipMode = MaskMode.IncludePromptChars;
            _dateTimeEditorDateFrom.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;

            _dateTimeEditorDateTo.MaskInput = "{date} {longtime}";
            _dateTimeEditorDateTo.MaskDisplayMode = MaskMode.IncludePromptChars;
            _dateTimeEditorDateTo.MaskClipMode = MaskMode.IncludePromptChars;
            _dateTimeEditorDateTo.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;

            // This overrides the designer's Year setting because it runs after
            // InitializeComponent.
            _dateTimeEditorDateFrom.AutoFillDate = AutoFillDate.MonthAndYear;
            _dateTimeEditorDateTo.AutoFillDate = AutoFillDate.MonthAndYear;

            /// Fire event EnableChange
            EnabledChanged += OnTimeRangeControlEnabledChanged;

            /// Cho phep xu ly su kien Value Changed
            EnableValueChangedHandler();
        }

        /// <summary>
        ///   Is occurred whenever dtEditorDateFrom left.
        /// </summary>
        private void OnDateTimeEditorDateFromLeave(object sender, EventArgs e)
        {
            Logger.Debug("Leave Date Control 'from'.");

            /// Kiem tra du lieu nhap co chua ki tu, ko co
            /// gan _dateTimeEditorDateFrom  = _saveFrom
            if (!StringHelper.HasDigit(_dateTimeEditorDateFrom.Text))
            {
                // An editor cleared down to prompt characters gets back the last snapshot instead
                // of staying blank.
                _dateTimeEditorDateFrom.Value = _saveFrom;
            }

            /// Kiem tra Time Range Data
            CheckTimeRange();
        }

        /// <summary>
        ///   Occurs whenever control dtEditorDateTo left.
        /// </summary>
        private void OnDateTimeEditorDateToLeave(object sender, EventArgs e)
        {
            Logger.Debug("Leave Date Control 'to'.");

            /// Kiem tra du lieu nhap co chua ki tu, ko co
            /// gan _dateTimeEditorDateTo  = _saveTo
            if (!StringHelper.HasDigit(_dateTimeEditorDateTo.Text))
            {
                _dateTimeEditorDateTo.Value = _saveTo;
            }

            /// Kiem tra Time Range Data
            CheckTimeRange();
        }

        /// <summary>
        /// Event when TimeRangControl Enabled changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimeRangeControlEnabledChanged(object sender, EventArgs e)
        {
            /// Nếu thành phần khả dụng
            if (Enabled)
            {
                /// Tạo Envent raiser
                OnDateTimeEditorValueChanged(_dateTimeEditorDateFrom, new EventArgs());
                /// Tạo Envent raiser
                OnDateTimeEditorValueChanged(_dateTimeEditorDateTo, new EventArgs());
            }
        }

        #region Component Designer generated code
        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container comes from InitializeComponent and disposes whatever was
            // added to it. The editors and labels are released by base.Dispose as child controls.
            if (disposing 
                && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void InitializeComponent()
        {
            components = new Container();
            var appearance1 = new Infragistics.Win.Appearance();
            var appearance2 = new Infragistics.Win.Appearance();
            var appearance3 = new Infragistics.Win.Appearance();
            var appearance4 = new Infragistics.Win.Appearance();
            _labelDateFrom = new UltraLabel();
            _labelDateTo = new UltraLabel();
            _labelFrom = new UltraLabel();
            _labelTo = new UltraLabel();
            _dateTimeEditorDateFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            _dateTimeEditorDateTo = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            ((System.ComponentModel.ISupportInitialize)(_dateTimeEditorDateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_dateTimeEditorDateTo)).BeginInit();
            SuspendLayout();
            // 
            // _labelDateFrom
            // 
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Middle";
            _labelDateFrom.Appearance = appearance1;
            _labelDateFrom.Location = new System.Drawing.Point(61, 3);
            _labelDateFrom.Name = "_labelDateFrom";
            _labelDateFrom.Size = new System.Drawing.Size(92, 23);
            _labelDateFrom.TabIndex = 1;
            _labelDateFrom.Text = "Date";
            // 
            // _labelDateTo
            // 
            appearance2.TextHAlignAsString = "Left";
            appearance2.TextVAlignAsString = "Middle";
            _labelDateTo.Appearance = appearance2;
            _labelDateTo.Location = new System.Drawing.Point(336, 3);
            _labelDateTo.Name = "_labelDateTo";
            _labelDateTo.Size = new System.Drawing.Size(100, 23);
            _labelDateTo.TabIndex = 4;
            _labelDateTo.Text = "Date";
            // 
            // _labelFrom
            // 
            appearance3.TextHAlignAsString = "Left";
            appearance3.TextVAlignAsString = "Middle";
            _labelFrom.Appearance = appearance3;
            _labelFrom.Location = new System.Drawing.Point(2, 32);
            _labelFrom.Name = "_labelFrom";
            _labelFrom.Size = new System.Drawing.Size(53, 23);
            _labelFrom.TabIndex = 0;
            _labelFrom.Text = "From";
            // 
            // _labelTo
            // 
            appearance4.TextHAlignAsString = "Left";
            appearance4.TextVAlignAsString = "Middle";
            _labelTo.Appearance = appearance4;
            _labelTo.Location = new System.Drawing.Point(289, 32);
            _labelTo.Name = "_labelTo";
            _labelTo.Size = new System.Drawing.Size(41, 23);
            _labelTo.TabIndex = 3;
            _labelTo.Text = "To";
            // 
            // _dateTimeEditorDateFrom
            // 
            _dateTimeEditorDateFrom.AutoFillDate = Infragistics.Win.UltraWinMaskedEdit.AutoFillDate.Year;
            _dateTimeEditorDateFrom.Location = new System.Drawing.Point(61, 32);
            _dateTimeEditorDateFrom.Name = "_dateTimeEditorDateFrom";
            _dateTimeEditorDateFrom.Size = new System.Drawing.Size(190, 21);
            _dateTimeEditorDateFrom.TabIndex = 2;
            // 
            // _dateTimeEditorDateTo
            // 
            _dateTimeEditorDateTo.AutoFillDate = Infragistics.Win.UltraWinMaskedEdit.AutoFillDate.Year;
            _dateTimeEditorDateTo.Location = new System.Drawing.Point(336, 32);
            _dateTimeEditorDateTo.Name = "_dateTimeEditorDateTo";
            _dateTimeEditorDateTo.Size = new System.Drawing.Size(190, 21);
            _dateTimeEditorDateTo.TabIndex = 5;
            // 
            // TimeRangeControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_dateTimeEditorDateTo);
            Controls.Add(_dateTimeEditorDateFrom);
            Controls.Add(_labelTo);
            Controls.Add(_labelFrom);
            Controls.Add(_labelDateTo);
            Controls.Add(_labelDateFrom);
            Name = "TimeRangeControl";
            Size = new System.Drawing.Size(536, 60);
            ((System.ComponentModel.ISupportInitialize)(_dateTimeEditorDateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_dateTimeEditorDateTo)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private UltraLabel _labelDateFrom;
        private UltraLabel _labelDateTo;
        private UltraLabel _labelFrom;
        private UltraLabel _labelTo;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor _dateTimeEditorDateFrom;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor _dateTimeEditorDateTo;
        #endregion
    }
}
