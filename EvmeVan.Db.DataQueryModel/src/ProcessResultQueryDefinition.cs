/*
 * Holds one saved set of search criteria for querying process results, together with a row limit
 * and a sort order. Each criterion is a field that starts switched off (Use = false) and is
 * exposed through a getter-only property, so callers change the criterion object they get back
 * rather than replace it. The constructor reads the row limit and sort order from the application
 * configuration and falls back to defaults. The press-control criterion can be swapped for an
 * edited copy by TemporaryDisablePressControlInSearchCriteria and swapped back by
 * RestoreTemporaryDisabledPressControlsInSearchCriteria, with _temporarySearchCriteriaPressControl
 * holding the saved original in between. NeedsUpdateToCurrentVersion and UpdateToCurrentVersion
 * use the stored _version to move profiles without a version from the deprecated quality fields to
 * the total-quality fields.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Runtime.Serialization;
using EvmeVan.Db.Common;
using EvmeVan.EntityModel;
using EvmeVan.Utilities;
using ProcessResult = EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.Db.DataQueryModel
{
    /// <summary>
    /// The KnownType entries let the serializer read and write SearchItemValueRange and
    /// SearchItemChoice objects wherever the criteria hold values typed by their base class.
    /// </summary>
    [DataContract]
    [KnownType(typeof(SearchItemValueRange))]
    [KnownType(typeof(SearchItemChoice))]
    public class ProcessResultQueryDefinition : IDataMigration<ProcessResultQueryDefinition>
    {
        #region Constants

        /// <summary>
        /// These limits bound MaximumResultRows inclusively (1 to 10000); the constructor checks
        /// the configured value against them.
        /// </summary>
        public const int MaximumResultRowsLowerLimit = 1;
        public const int MaximumResultRowsUpperLimit = 10000;

        #endregion

        /// <summary>
        /// The current format tag: the constructor and UpdateToCurrentVersion write it into
        /// _version, and NeedsUpdateToCurrentVersion compares _version against it.
        /// </summary>
        private const string Version = "2";

        #region Section: member values which should be serialized

        /// <summary>
        /// The Name on each DataMember fixes the element name in the serialized profile, so
        /// renaming a field does not change the stored format.
        /// </summary>
        [DataMember(Name = "SearchCriteriaAxis", Order = 31)]
        private readonly SearchCriteriaValue<string> _searchCriteriaAxis = new SearchCriteriaValue<string> { Use = false, SearchValue = String.Empty };
        [DataMember(Name = "SearchCriteriaChoiceParameter", Order = 14)]
        private readonly SearchCriteriaSelectList _searchCriteriaChoiceParameter = new SearchCriteriaSelectList();
        [DataMember(Name = "SearchCriteriaCurve", Order = 32)]
        private readonly SearchCriteriaPattern _searchCriteriaCurve = new SearchCriteriaPattern { Use = false };
        [DataMember(Name = "SearchCriteriaDataSet", Order = 11)]
        private readonly SearchCriteriaSelectListPattern _searchCriteriaDataSet = new SearchCriteriaSelectListPattern { Use = false };
        [DataMember(Name = "SearchCriteriaDateTime", Order = 2)]
        private readonly SearchCriteriaDateTime _searchCriteriaDateTime = new SearchCriteriaDateTime { Use = false };
        /// <summary>
        /// Value-range criteria start with MinValue and MaxValue at 0.0 and the range item marked
        /// Set and Visible, while the criterion itself stays off.
        /// </summary>
        [DataMember(Name = "SearchCriteriaForceMaxStroke", Order = 36)]
        private readonly SearchCriteriaValueRange _searchCriteriaForceMaxStroke = new SearchCriteriaValueRange { Use = false, SearchItemValueRange = new SearchItemValueRange { MinValue = 0.0, MaxValue = 0.0, Set = true, Visible = true } };
        [DataMember(Name = "SearchCriteriaIdent1", Order = 21)]
        private readonly SearchCriteriaPattern _searchCriteriaIdent1 = new SearchCriteriaPattern { Use = false };
        [DataMember(Name = "SearchCriteriaIdent2", Order = 22)]
        private readonly SearchCriteriaPattern _searchCriteriaIdent2 = new SearchCriteriaPattern { Use = false };
        [DataMember(Name = "SearchCriteriaIdent3", Order = 23)]
        private readonly SearchCriteriaPattern _searchCriteriaIdent3 = new SearchCriteriaPattern { Use = false };
        [DataMember(Name = "SearchCriteriaIdent4", Order = 24)]
        private readonly SearchCriteriaPattern _searchCriteriaIdent4 = new SearchCriteriaPattern { Use = false };
        [DataMember(Name = "SearchCriteriaMaxForce", Order = 35)]
        private readonly SearchCriteriaValueRange _searchCriteriaMaxForce = new SearchCriteriaValueRange { Use = false, SearchItemValueRange = new SearchItemValueRange { MinValue = 0.0, MaxValue = 0.0, Set = true, Visible = true } };
        [DataMember(Name = "SearchCriteriaMaxStroke", Order = 37)]
        private readonly SearchCriteriaValueRange _searchCriteriaMaxStroke = new SearchCriteriaValueRange { Use = false, SearchItemValueRange = new SearchItemValueRange { MinValue = 0.0, MaxValue = 0.0, Set = true, Visible = true } };
        [DataMember(Name = "SearchCriteriaObserver", Order = 39)]
        private readonly SearchCriteriaSelectList _searchCriteriaObserver = new SearchCriteriaSelectList { Use = false };
        [DataMember(Name = "SearchCriteriaParameter", Order = 13)]
        private readonly SearchCriteriaSelectList _searchCriteriaParameter = new SearchCriteriaSelectList { Use = false };
        /// <summary>
        /// Not readonly, because temporary disabling and restoring replace this instance rather
        /// than edit it.
        /// </summary>
        [DataMember(Name = "SearchCriteriaPressControl", Order = 1)]
        private SearchCriteriaSelectList _searchCriteriaPressControl = new SearchCriteriaSelectList { Use = false };
        [DataMember(Name = "SearchCriteriaProject", Order = 10)]
        private readonly SearchCriteriaSelectListPattern _searchCriteriaProject = new SearchCriteriaSelectListPattern { Use = false };
        [DataMember(Name = "SearchCriteriaStrokeMaxForce", Order = 38)]
        private readonly SearchCriteriaValueRange _searchCriteriaStrokeMaxForce = new SearchCriteriaValueRange { Use = false, SearchItemValueRange = new SearchItemValueRange { MinValue = 0.0, MaxValue = 0.0, Set = true, Visible = true } };
        /// <summary>
        /// The three total-quality fields are not readonly because UpdateToCurrentVersion replaces
        /// them with values built from the legacy fields.
        /// </summary>
        [DataMember(Name = "SearchCriteriaTotalQualityNotAvailable", Order = 5)]
        private SearchCriteriaValue<ProcessResult.ProcessResultQuality> _searchCriteriaTotalQualityNotAvailable = new SearchCriteriaValue<ProcessResult.ProcessResultQuality> { Use = false, SearchValue = ProcessResult.ProcessResultQuality.IsNotAvailable };
        [DataMember(Name = "SearchCriteriaTotalQualityNotOk", Order = 4)]
        private SearchCriteriaValue<ProcessResult.ProcessResultQuality> _searchCriteriaTotalQualityNotOk = new SearchCriteriaValue<ProcessResult.ProcessResultQuality> { Use = false, SearchValue = ProcessResult.ProcessResultQuality.IsNotOk };
        [DataMember(Name = "SearchCriteriaTotalQualityOk", Order = 3)]
        private SearchCriteriaValue<ProcessResult.ProcessResultQuality> _searchCriteriaTotalQualityOk = new SearchCriteriaValue<ProcessResult.ProcessResultQuality> { Use = false, SearchValue = ProcessResult.ProcessResultQuality.IsOk };
        [DataMember(Name = "SearchCriteriaWorkIntegral", Order = 39)]
        private readonly SearchCriteriaValueRange _searchCriteriaWorkIntegral = new SearchCriteriaValueRange { Use = false, SearchItemValueRange = new SearchItemValueRange { MinValue = 0.0, MaxValue = 0.0, Set = true, Visible = true } };

        /// <summary>
        /// Legacy field with no initializer; UpdateToCurrentVersion only reads its Use flag into
        /// SearchCriteriaTotalQualityNotAvailable and then sets it to null.
        /// </summary>
        [DataMember(Name = "SearchCriteriaAxisIndependent", Order = 5)]
        private SearchCriteria _searchCriteriaAxisIndependent;

        /// <summary>
        /// deprecated, use <see cref="SearchCriteriaTotalQualityNotOk"/> instead
        /// </summary>
        [DataMember(Name = "SearchCriteriaQualityNotOk", Order = 4)]
        private SearchCriteriaValue<ProcessResult.QualityResult> _searchCriteriaQualityNotOk;
        /// <summary>
        /// deprecated, use <see cref="SearchCriteriaTotalQualityOk"/> instead
        /// </summary>
        [DataMember(Name = "SearchCriteriaQualityOk", Order = 3)]
        private SearchCriteriaValue<ProcessResult.QualityResult> _searchCriteriaQualityOk;

        #endregion

        #region Section: member values which should not be serialized

        /// <summary>
        /// holds the selection status of press controls before they have been temporary disabled
        /// can be restored with <see cref="RestoreTemporaryDisabledPressControlsInSearchCriteria"/>
        /// </summary>
        private SearchCriteriaSelectList _temporarySearchCriteriaPressControl;

        /// <summary>
        /// is a compatibility variable to older profiles
        /// profiles before cycle system might have saved some values,
        /// those should be erased during constructor invocation
        /// </summary>
        [DataMember(Order = 0, Name = "Version")]
        private string _version;

        #endregion

        #region Section: constructor

        /// <summary>
        /// This constructor initializes the members of the instance to their default values.
        /// </summary>
        public ProcessResultQueryDefinition()
        {
            // A newly built definition is already at the current format, so
            // NeedsUpdateToCurrentVersion returns false for it.
            _version = Version;
            // Null means no temporary disable is pending, which makes a restore call a no-op.
            _temporarySearchCriteriaPressControl = null;
            // AppSettingsReader reads the appSettings section of the application configuration
            // file and throws InvalidOperationException when a key is missing.
            var appSettingsReader = new AppSettingsReader();
            try
            {
                // got an exception if the setting value is not available
                MaximumResultRows = (int)appSettingsReader.GetValue("EvmeVan.Db.DataQueryModel.ProcessResultQueryDefinition.MaximumResultRows", typeof(int));
                // An out-of-range value is turned into the same exception as a missing key, so one
                // catch covers both cases: 0 or 20000 fall back to 1000, while 500 is kept.
                if (MaximumResultRows > MaximumResultRowsUpperLimit || MaximumResultRows < MaximumResultRowsLowerLimit)
                {
                    // got an exception if the value is not in range
                    throw new InvalidOperationException();
                }
            }
            catch (InvalidOperationException)
            {
                // take the default value
                MaximumResultRows = 1000;
            }
            // A missing NewestFirst setting falls back to true.
            try
            {
                // got an exception if the setting value is not available
                NewestFirst = (bool)appSettingsReader.GetValue("EvmeVan.Db.DataQueryModel.ProcessResultQueryDefinition.NewestFirst", typeof(bool));
            }
            catch (InvalidOperationException)
            {
                // take the default value
                NewestFirst = true;
            }
        }

        #endregion

        #region Section: public properties

        /// <summary>
        /// Both settings are serialized with the profile, so the values stored there travel with it
        /// in addition to the configured ones.
        /// </summary>
        [DataMember(Order = 1)]
        public int MaximumResultRows { get; set; }
        [DataMember(Order = 2)]
        public bool NewestFirst { get; set; }

        #endregion

        #region Section: public methods

        /// <summary>
        /// Restores the selection status of press controls from before temporary disabling
        /// It does nothing if there were no calls to <see cref="TemporaryDisablePressControlInSearchCriteria"/>
        /// since the last call of <see cref="RestoreTemporaryDisabledPressControlsInSearchCriteria"/>
        /// </summary>
        public void RestoreTemporaryDisabledPressControlsInSearchCriteria()
        {
            // Without a pending disable there is nothing to restore, so repeated restore calls are
            // harmless.
            if (_temporarySearchCriteriaPressControl == null)
            {
                return;
            }
            // Puts back the instance saved before the first disable and discards the edited copy;
            // resetting the field to null allows a later disable to save a fresh original.
            _searchCriteriaPressControl = _temporarySearchCriteriaPressControl;
            _temporarySearchCriteriaPressControl = null;
        }

        #endregion

        #region Section: public properties (serializable)

        /// <summary>
        /// Getter-only: the criterion instance is fixed, and callers switch or fill it through the
        /// object returned here.
        /// </summary>
        public SearchCriteriaValue<string> SearchCriteriaAxis
        {
            get { return this._searchCriteriaAxis; }
        }

        public SearchCriteriaSelectList SearchCriteriaChoiceParameter
        {
            get { return this._searchCriteriaChoiceParameter; }
        }

        public SearchCriteriaPattern SearchCriteriaCurve
        {
            get { return this._searchCriteriaCurve; }
        }

        public SearchCriteriaSelectListPattern SearchCriteriaDataSet
        {
            get { return this._searchCriteriaDataSet; }
        }

        public SearchCriteriaDateTime SearchCriteriaDateTime
        {
            get { return this._searchCriteriaDateTime; }
        }

        public SearchCriteriaValueRange SearchCriteriaForceMaxStroke
        {
            get { return this._searchCriteriaForceMaxStroke; }
        }

        public SearchCriteriaPattern SearchCriteriaIdent1
        {
            get { return this._searchCriteriaIdent1; }
        }

        public SearchCriteriaPattern SearchCriteriaIdent2
        {
            get { return this._searchCriteriaIdent2; }
        }

        public SearchCriteriaPattern SearchCriteriaIdent3
        {
            get { return this._searchCriteriaIdent3; }
        }

        public SearchCriteriaPattern SearchCriteriaIdent4
        {
            get { return this._searchCriteriaIdent4; }
        }

        public SearchCriteriaValueRange SearchCriteriaMaxForce
        {
            get { return this._searchCriteriaMaxForce; }
        }

        public SearchCriteriaValueRange SearchCriteriaMaxStroke
        {
            get { return this._searchCriteriaMaxStroke; }
        }

        public SearchCriteriaSelectList SearchCriteriaObserver
        {
            get { return this._searchCriteriaObserver; }
        }

        public SearchCriteriaSelectList SearchCriteriaParameter
        {
            get { return this._searchCriteriaParameter; }
        }

        /// <summary>
        /// Returns whichever instance is current, which may be the temporary copy; a reference
        /// fetched before a disable or restore keeps pointing at the old object.
        /// </summary>
        public SearchCriteriaSelectList SearchCriteriaPressControl
        {
            get { return this._searchCriteriaPressControl; }
        }

        public SearchCriteriaSelectListPattern SearchCriteriaProject
        {
            get { return this._searchCriteriaProject; }
        }

        public SearchCriteriaValueRange SearchCriteriaStrokeMaxForce
        {
            get { return this._searchCriteriaStrokeMaxForce; }
        }

        public SearchCriteriaValue<ProcessResult.ProcessResultQuality> SearchCriteriaTotalQualityNotAvailable
        {
            get { return _searchCriteriaTotalQualityNotAvailable; }
        }

        public SearchCriteriaValue<ProcessResult.ProcessResultQuality> SearchCriteriaTotalQualityNotOk
        {
            get { return _searchCriteriaTotalQualityNotOk; }
        }

        public SearchCriteriaValue<ProcessResult.ProcessResultQuality> SearchCriteriaTotalQualityOk
        {
            get { return _searchCriteriaTotalQualityOk; }
        }

        public SearchCriteriaValueRange SearchCriteriaWorkIntegral
        {
            get { return this._searchCriteriaWorkIntegral; }
        }

        #endregion

        #region Section: public methods

        /// <summary>
        /// temporary disables a press control during the selection process
        /// the state can be restored with <see cref="RestoreTemporaryDisabledPressControlsInSearchCriteria"/>
        /// </summary>
        /// <param name="pressControl">the pressControl to be disabled</param>
        public void TemporaryDisablePressControlInSearchCriteria(PressControl pressControl)
        {
            if (pressControl == null)
            {
                throw new ArgumentNullException("pressControl");
            }
            // Only the first disable since the last restore saves the original. Later calls edit
            // the same copy, so disabling host A and then host B and restoring once brings back
            // the selection from before A was disabled.
            if (_temporarySearchCriteriaPressControl == null)
            {
                // clone the current state
                var clonedSearchCriteria = _searchCriteriaPressControl.CloneToInUse();
                _temporarySearchCriteriaPressControl = _searchCriteriaPressControl;
                _searchCriteriaPressControl = clonedSearchCriteria;
            }
            // Every item whose Name equals the host name is unset and all others keep their state;
            // if nothing matches, the copy is still installed, unchanged.
            foreach (var item in _searchCriteriaPressControl.GetSearchItems())
            {
                if (item.Name == pressControl.HostName)
                {
                    item.Set = false;
                }
            }
        }

        /// <summary>
        /// Returns true when _version is null, empty or anything other than the current tag: "1"
        /// gives true and "2" gives false.
        /// </summary>
        public bool NeedsUpdateToCurrentVersion()
        {
            if (!String.IsNullOrEmpty(_version) && _version.Equals(Version))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Updates this instance to current version by using an internal update strategy.
        /// </summary>
        /// <returns>
        /// returns the instance if an update took place or null if update was not necessary.
        /// </returns>
        public ProcessResultQueryDefinition UpdateToCurrentVersion()
        {
            // Only profiles with no version are migrated; any non-empty _version, even one other
            // than "2", leaves the instance as it is and yields null.
            if (String.IsNullOrEmpty(_version))
            {
                // Reads the Use flag of each deprecated field, so the profile being migrated must
                // contain those legacy members; a null one raises a NullReferenceException here.
                _searchCriteriaTotalQualityOk = new SearchCriteriaValue<ProcessResult.ProcessResultQuality> { Use = this._searchCriteriaQualityOk.Use, SearchValue = ProcessResult.ProcessResultQuality.IsOk };
                _searchCriteriaQualityOk = null;
                _searchCriteriaTotalQualityNotOk = new SearchCriteriaValue<ProcessResult.ProcessResultQuality> { Use = this._searchCriteriaQualityNotOk.Use, SearchValue = ProcessResult.ProcessResultQuality.IsNotOk };
                _searchCriteriaQualityNotOk = null;
                // The legacy axis-independent switch becomes the switch of the "not available"
                // total-quality criterion.
                _searchCriteriaTotalQualityNotAvailable = new SearchCriteriaValue<ProcessResult.ProcessResultQuality> { Use = this._searchCriteriaAxisIndependent.Use, SearchValue = ProcessResult.ProcessResultQuality.IsNotAvailable };
                _searchCriteriaAxisIndependent = null;
                // Stamping the version makes a second call return null and makes
                // NeedsUpdateToCurrentVersion return false.
                _version = Version;

                WasUpdatedToCurrentVersion = true;
                return this;
            }
            return null;
        }
        /// <summary>
        /// Set only by a successful migration and not a DataMember, so it describes only this
        /// in-memory instance and is never persisted.
        /// </summary>
        public bool WasUpdatedToCurrentVersion { get; private set; }

        #endregion
    }
}
