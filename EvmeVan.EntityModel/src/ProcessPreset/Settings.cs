using System;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    /// Represents the settings for a report.
    /// </summary>
    [DataContract]
    public class Settings
    {
        #region Fields

        /// <summary>
        /// The acquisition setting for axis independent observer values.
        /// </summary>
        [DataMember(Name = "AxisIndependentObserverValueAcquisitionSetting")]
        private ObserverValueAcquisitionSetting _axisIndependentObserverValueAcquisitionSetting;

        /// <summary>
        /// The acquisition setting for axis independent process results.
        /// </summary>
        [DataMember(Name = "AxisIndependentResultAcquisitionSetting")]
        private ProcessResultAcquisitionSetting _axisIndependentResultAcquisitionSetting;

        /// <summary>
        /// All axis-related curve file acquisition settings.
        /// </summary>
        [DataMember(Name = "CurveFileAcquisitionSettings")]
        private readonly CurveFileAcquisitionSetting[] _curveFileAcquisitionSettings;

        /// <summary>
        /// All axis-related observer value acquisition settings.
        /// </summary>
        [DataMember(Name = "ObserverValueAcquisitionSettings")]
        private readonly ObserverValueAcquisitionSetting[] _observerValueAcquisitionSettings;

        /// <summary>
        /// All axis-related process result acquisition settings.
        /// </summary>
        [DataMember(Name = "PressResultAcquisitionSettings")]
        private readonly ProcessResultAcquisitionSetting[] _pressResultAcquisitionSettings;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Settings"/> class.
        /// </summary>
        /// <param name="axisConfiguration">The axis configuration.</param>
        /// <exception cref="System.ArgumentNullException"><para><paramref name="axisConfiguration"/> is <c>null</c></para></exception>
        public Settings(AxisConfiguration axisConfiguration)
        {
            if (axisConfiguration == null)
            {
                throw new ArgumentNullException("axisConfiguration");
            }

            AxisConfiguration = axisConfiguration;
            // Create settings array for all axes.
            _pressResultAcquisitionSettings = new ProcessResultAcquisitionSetting[axisConfiguration.AxisCount];
            _curveFileAcquisitionSettings = new CurveFileAcquisitionSetting[axisConfiguration.AxisCount];
            _observerValueAcquisitionSettings = new ObserverValueAcquisitionSetting[axisConfiguration.AxisCount];
            for (int i = 0; i < AxisConfiguration.AxisCount; i++)
            {
                // initialize these arrays with their default values
                _pressResultAcquisitionSettings[i] = ProcessResultAcquisitionSetting.AcquisitionEnabled;
                _curveFileAcquisitionSettings[i] = CurveFileAcquisitionSetting.All;
                _observerValueAcquisitionSettings[i] = ObserverValueAcquisitionSetting.All;
            }
            // General settings
            _axisIndependentResultAcquisitionSetting = ProcessResultAcquisitionSetting.AcquisitionEnabled;
            _axisIndependentObserverValueAcquisitionSetting = ObserverValueAcquisitionSetting.All;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the axis configuration.
        /// </summary>
        [DataMember]
        public AxisConfiguration AxisConfiguration { get; private set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Applies the axis independent result settings.
        /// </summary>
        /// <param name="axisIndependentResultAcquisitionSetting">The acquisition setting for axis independent process results.</param>
        public void ApplyAxisIndependentResultSetting(ProcessResultAcquisitionSetting axisIndependentResultAcquisitionSetting)
        {
            _axisIndependentResultAcquisitionSetting = axisIndependentResultAcquisitionSetting;
        }

        /// <summary>
        /// Applies the axis independent result settings.
        /// </summary>
        /// <param name="axisIndependentObserverValueAcquisitionSetting">The acquisition setting for axis independent observer values.</param>
        public void ApplyAxisIndependentResultSetting(ObserverValueAcquisitionSetting axisIndependentObserverValueAcquisitionSetting)
        {
            _axisIndependentObserverValueAcquisitionSetting = axisIndependentObserverValueAcquisitionSetting;
        }

        /// <summary>
        /// Applies the axis independent result settings.
        /// </summary>
        /// <param name="axisIndependentResultAcquisitionSetting">The acquisition setting for axis independent process results.</param>
        /// <param name="axisIndependentObserverValueAcquisitionSetting">The acquisition setting for axis independent observer values.</param>
        /// <remarks>
        /// This method adjusts the axis independent observer value acquisition setting to <see cref="ObserverValueAcquisitionSetting.None"/>
        /// if the axis independent process result setting is set to <see cref="ProcessResultAcquisitionSetting.AcquisitionDisabled"/>. Otherwise
        /// the axis independent observer value acquisition setting takes the
        /// specified value by <paramref name="axisIndependentObserverValueAcquisitionSetting"/>.
        /// </remarks>
        public void ApplyAxisIndependentResultSettings(ProcessResultAcquisitionSetting axisIndependentResultAcquisitionSetting, ObserverValueAcquisitionSetting axisIndependentObserverValueAcquisitionSetting)
        {
            _axisIndependentResultAcquisitionSetting = axisIndependentResultAcquisitionSetting;

            if (axisIndependentResultAcquisitionSetting == ProcessResultAcquisitionSetting.AcquisitionDisabled)
            {
                _axisIndependentObserverValueAcquisitionSetting = ObserverValueAcquisitionSetting.None;
            }
            else
            {
                _axisIndependentObserverValueAcquisitionSetting = axisIndependentObserverValueAcquisitionSetting;
            }
        }

        /// <summary>
        /// Applies the press result settings for the specified axis.
        /// </summary>
        /// <param name="pressResultAcquisitionSetting">The acquisition setting for process results.</param>
        /// <param name="axis">The axis.</param>
        /// <exception cref="ArgumentNullException"><paramref name="axis"/> is <c>null</c>.</exception>
        public void ApplyPressResultSetting(ProcessResultAcquisitionSetting pressResultAcquisitionSetting, Axis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            var index = AxisConfiguration.GetIndex(axis);
            this._pressResultAcquisitionSettings[index] = pressResultAcquisitionSetting;
        }

        /// <summary>
        /// Applies the press result settings for the specified axis.
        /// </summary>
        /// <param name="curveFileAcquisitionSetting">The acquisition setting for curve file.</param>
        /// <param name="axis">The axis.</param>
        /// <exception cref="ArgumentNullException"><paramref name="axis"/> is <c>null</c>.</exception>
        public void ApplyPressResultSetting(CurveFileAcquisitionSetting curveFileAcquisitionSetting, Axis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            var index = AxisConfiguration.GetIndex(axis);
            this._curveFileAcquisitionSettings[index] = curveFileAcquisitionSetting;
        }

        /// <summary>
        /// Applies the press result settings for the specified axis.
        /// </summary>
        /// <param name="observerValueAcquisitionSetting">The acquisition setting for observer values.</param>
        /// <param name="axis">The axis.</param>
        /// <exception cref="ArgumentNullException"><paramref name="axis"/> is <c>null</c>.</exception>
        public void ApplyPressResultSetting(ObserverValueAcquisitionSetting observerValueAcquisitionSetting, Axis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            var index = AxisConfiguration.GetIndex(axis);
            this._observerValueAcquisitionSettings[index] = observerValueAcquisitionSetting;
        }

        /// <summary>
        /// Applies the press result settings for the specified axis.
        /// </summary>
        /// <param name="pressResultAcquisitionSetting">The acquisition setting for process results.</param>
        /// <param name="observerValueAcquisitionSetting">The acquisition setting for observer values.</param>
        /// <param name="curveFileAcquisitionSetting">The acquisition setting for curve file.</param>
        /// <param name="axis">The axis.</param>
        /// <exception cref="ArgumentNullException"><paramref name="axis"/> is <c>null</c>.</exception>
        /// <remarks>
        /// This method adjusts the observer value acquisition setting and the curve file acquisition setting to <see cref="ObserverValueAcquisitionSetting.None"/>
        /// and <see cref="CurveFileAcquisitionSetting.None"/> if <paramref name="pressResultAcquisitionSetting"/> is set to <see cref="ProcessResultAcquisitionSetting.AcquisitionDisabled"/>.
        /// Otherwise the observer value and the curve file acquisition setting take the specified values of <paramref name="observerValueAcquisitionSetting"/>
        /// and <paramref name="curveFileAcquisitionSetting"/>.
        /// </remarks>
        public void ApplyPressResultSettings(ProcessResultAcquisitionSetting pressResultAcquisitionSetting, ObserverValueAcquisitionSetting observerValueAcquisitionSetting, CurveFileAcquisitionSetting curveFileAcquisitionSetting, Axis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            var index = AxisConfiguration.GetIndex(axis);
            this._pressResultAcquisitionSettings[index] = pressResultAcquisitionSetting;

            if (pressResultAcquisitionSetting == ProcessResultAcquisitionSetting.AcquisitionDisabled)
            {
                this._curveFileAcquisitionSettings[index] = CurveFileAcquisitionSetting.None;
                this._observerValueAcquisitionSettings[index] = ObserverValueAcquisitionSetting.None;
            }
            else
            {
                this._curveFileAcquisitionSettings[index] = curveFileAcquisitionSetting;
                this._observerValueAcquisitionSettings[index] = observerValueAcquisitionSetting;
            }
        }

        /// <summary>
        /// Reads the axis independent result settings.
        /// </summary>
        /// <returns>A tuple that provides the axis independent result settings.</returns>
        public Tuple<ProcessResultAcquisitionSetting, ObserverValueAcquisitionSetting> ReadAxisIndependentResultSettings()
        {
            var axisIndependentSettings = new Tuple<ProcessResultAcquisitionSetting, ObserverValueAcquisitionSetting>(_axisIndependentResultAcquisitionSetting, _axisIndependentObserverValueAcquisitionSetting);
            return axisIndependentSettings;
        }

        /// <summary>
        /// Reads the press result settings for specified axis.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <returns>A tuple that provides the press result settings for specified axis.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="axis"/> is <c>null</c>.</exception>
        public Tuple<ProcessResultAcquisitionSetting, CurveFileAcquisitionSetting, ObserverValueAcquisitionSetting> ReadPressResultSettings(Axis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            var index = AxisConfiguration.GetIndex(axis);
            var pressResultSettings = new Tuple<ProcessResultAcquisitionSetting, CurveFileAcquisitionSetting, ObserverValueAcquisitionSetting>(
                this._pressResultAcquisitionSettings[index],
                this._curveFileAcquisitionSettings[index],
                this._observerValueAcquisitionSettings[index]);

            return pressResultSettings;
        }

        #endregion Public Methods
    }
}
