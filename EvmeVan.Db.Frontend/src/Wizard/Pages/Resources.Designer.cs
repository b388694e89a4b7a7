// Strongly typed access to Resources.resx; the images are blank placeholders built in code.
namespace EvmeVan.Db.Frontend.UI.Wizard.Pages
{
    using System.Drawing;
    using System.Globalization;

    /// <summary>
    /// The texts of the wizard pages.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("EvmeVan.Db.Frontend.UI.Wizard.Pages.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Looks up a localized string similar to EvmeVan Database.
        /// </summary>
        internal static string AppName => ResourceManager.GetString("AppName", Culture);

        /// <summary>
        /// Looks up a localized string similar to Create report.
        /// </summary>
        internal static string ButtonCreateReport => ResourceManager.GetString("ButtonCreateReport", Culture);

        /// <summary>
        /// Looks up a localized string similar to Configure list.
        /// </summary>
        internal static string ButtonGridDetail => ResourceManager.GetString("ButtonGridDetail", Culture);

        /// <summary>
        /// Looks up a localized string similar to Please enter an export directory..
        /// </summary>
        internal static string E_NoExportDirectoryGiven => ResourceManager.GetString("E_NoExportDirectoryGiven", Culture);

        /// <summary>
        /// Looks up a localized string similar to Please enter an export file name..
        /// </summary>
        internal static string E_NoExportFileNameGiven => ResourceManager.GetString("E_NoExportFileNameGiven", Culture);

        /// <summary>
        /// Looks up a localized string similar to Comma.
        /// </summary>
        internal static string Export_DecSep_Comma => ResourceManager.GetString("Export_DecSep_Comma", Culture);

        /// <summary>
        /// Looks up a localized string similar to Point.
        /// </summary>
        internal static string Export_DecSep_Point => ResourceManager.GetString("Export_DecSep_Point", Culture);

        /// <summary>
        /// Looks up a localized string similar to Decimal separator.
        /// </summary>
        internal static string Export_GroupB_DecSeparator => ResourceManager.GetString("Export_GroupB_DecSeparator", Culture);

        /// <summary>
        /// Looks up a localized string similar to The search criteria depend on each other. Changing one may reset the others. Continue?.
        /// </summary>
        internal static string M_SearchCriteriaDependency_MessageYesNo => ResourceManager.GetString("M_SearchCriteriaDependency_MessageYesNo", Culture);

        /// <summary>
        /// Looks up a localized string similar to Search criteria.
        /// </summary>
        internal static string M_SearchCriteriaDependency_Title => ResourceManager.GetString("M_SearchCriteriaDependency_Title", Culture);

        /// <summary>
        /// Looks up a localized string similar to All axes.
        /// </summary>
        internal static string StrAxisAll => ResourceManager.GetString("StrAxisAll", Culture);

        /// <summary>
        /// Looks up a localized string similar to Choose axes.
        /// </summary>
        internal static string StrAxisChoice => ResourceManager.GetString("StrAxisChoice", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller.
        /// </summary>
        internal static string StrController => ResourceManager.GetString("StrController", Culture);

        /// <summary>
        /// Looks up a localized string similar to All controllers.
        /// </summary>
        internal static string StrControllerAll => ResourceManager.GetString("StrControllerAll", Culture);

        /// <summary>
        /// Looks up a localized string similar to Choose controllers.
        /// </summary>
        internal static string StrControllerChoice => ResourceManager.GetString("StrControllerChoice", Culture);

        /// <summary>
        /// Looks up a localized string similar to Curve id.
        /// </summary>
        internal static string StrCurveId => ResourceManager.GetString("StrCurveId", Culture);

        /// <summary>
        /// Looks up a localized string similar to All data sets.
        /// </summary>
        internal static string StrDatasetAll => ResourceManager.GetString("StrDatasetAll", Culture);

        /// <summary>
        /// Looks up a localized string similar to Choose data sets.
        /// </summary>
        internal static string StrDatasetChose => ResourceManager.GetString("StrDatasetChose", Culture);

        /// <summary>
        /// Looks up a localized string similar to Data set name.
        /// </summary>
        internal static string StrDatasetName => ResourceManager.GetString("StrDatasetName", Culture);

        /// <summary>
        /// Looks up a localized string similar to Search data sets.
        /// </summary>
        internal static string StrDatasetSearch => ResourceManager.GetString("StrDatasetSearch", Culture);

        /// <summary>
        /// Looks up a localized string similar to Incremental export.
        /// </summary>
        internal static string StrExpQS_STAT_IncMode => ResourceManager.GetString("StrExpQS_STAT_IncMode", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller \ axis \ data set.
        /// </summary>
        internal static string StrExpQS_STAT_Machine_Axis_DS => ResourceManager.GetString("StrExpQS_STAT_Machine_Axis_DS", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller \ data set \ axis.
        /// </summary>
        internal static string StrExpQS_STAT_Machine_DS_Axis => ResourceManager.GetString("StrExpQS_STAT_Machine_DS_Axis", Culture);

        /// <summary>
        /// Looks up a localized string similar to Measurements per file:.
        /// </summary>
        internal static string StrExpQS_STAT_Nr_Measurements_DFX => ResourceManager.GetString("StrExpQS_STAT_Nr_Measurements_DFX", Culture);

        /// <summary>
        /// Looks up a localized string similar to Select the export directory.
        /// </summary>
        internal static string StrExpQS_STAT_Select_Exp_Dir => ResourceManager.GetString("StrExpQS_STAT_Select_Exp_Dir", Culture);

        /// <summary>
        /// Looks up a localized string similar to Subdirectory structure.
        /// </summary>
        internal static string StrExpQS_STAT_Structure_Subdir => ResourceManager.GetString("StrExpQS_STAT_Structure_Subdir", Culture);

        /// <summary>
        /// Looks up a localized string similar to Export.
        /// </summary>
        internal static string StrExport => ResourceManager.GetString("StrExport", Culture);

        /// <summary>
        /// Looks up a localized string similar to Export directory:.
        /// </summary>
        internal static string StrExportDirectory => ResourceManager.GetString("StrExportDirectory", Culture);

        /// <summary>
        /// Looks up a localized string similar to Export file:.
        /// </summary>
        internal static string StrExportFile => ResourceManager.GetString("StrExportFile", Culture);

        /// <summary>
        /// Looks up a localized string similar to Export finished.
        /// </summary>
        internal static string StrExportFinished => ResourceManager.GetString("StrExportFinished", Culture);

        /// <summary>
        /// Looks up a localized string similar to Export format:.
        /// </summary>
        internal static string StrExportFormat => ResourceManager.GetString("StrExportFormat", Culture);

        /// <summary>
        /// Looks up a localized string similar to F(Smax).
        /// </summary>
        internal static string StrFSmaxForce => ResourceManager.GetString("StrFSmaxForce", Culture);

        /// <summary>
        /// Looks up a localized string similar to Force.
        /// </summary>
        internal static string StrForce => ResourceManager.GetString("StrForce", Culture);

        /// <summary>
        /// Looks up a localized string similar to All forces.
        /// </summary>
        internal static string StrForceAll => ResourceManager.GetString("StrForceAll", Culture);

        /// <summary>
        /// Looks up a localized string similar to Force range.
        /// </summary>
        internal static string StrForceChoice => ResourceManager.GetString("StrForceChoice", Culture);

        /// <summary>
        /// Looks up a localized string similar to From.
        /// </summary>
        internal static string StrFrom => ResourceManager.GetString("StrFrom", Culture);

        /// <summary>
        /// Looks up a localized string similar to Grouping by controller and axis.
        /// </summary>
        internal static string StrGroupingByPressControlAndAxis => ResourceManager.GetString("StrGroupingByPressControlAndAxis", Culture);

        /// <summary>
        /// Looks up a localized string similar to Grouping by product information.
        /// </summary>
        internal static string StrGroupingByProductInformation => ResourceManager.GetString("StrGroupingByProductInformation", Culture);

        /// <summary>
        /// Looks up a localized string similar to Grouping:.
        /// </summary>
        internal static string StrGroupingCaption => ResourceManager.GetString("StrGroupingCaption", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller and axis.
        /// </summary>
        internal static string StrGroupingTypePressControlAxis => ResourceManager.GetString("StrGroupingTypePressControlAxis", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller and axis, and product information.
        /// </summary>
        internal static string StrGroupingTypePressControlAxisAndProductInformation => ResourceManager.GetString("StrGroupingTypePressControlAxisAndProductInformation", Culture);

        /// <summary>
        /// Looks up a localized string similar to Product information.
        /// </summary>
        internal static string StrGroupingTypeProductInformation => ResourceManager.GetString("StrGroupingTypeProductInformation", Culture);

        /// <summary>
        /// Looks up a localized string similar to Product information, then controller and axis.
        /// </summary>
        internal static string StrGroupingTypeProductInformationAndThenByPressControlAxis => ResourceManager.GetString("StrGroupingTypeProductInformationAndThenByPressControlAxis", Culture);

        /// <summary>
        /// Looks up a localized string similar to All ids.
        /// </summary>
        internal static string StrIDsAll => ResourceManager.GetString("StrIDsAll", Culture);

        /// <summary>
        /// Looks up a localized string similar to Search ids.
        /// </summary>
        internal static string StrIDsSearch => ResourceManager.GetString("StrIDsSearch", Culture);

        /// <summary>
        /// Looks up a localized string similar to Ident.
        /// </summary>
        internal static string StrIdent => ResourceManager.GetString("StrIdent", Culture);

        /// <summary>
        /// Looks up a localized string similar to All idents.
        /// </summary>
        internal static string StrIdentAll => ResourceManager.GetString("StrIdentAll", Culture);

        /// <summary>
        /// Looks up a localized string similar to Ident {0}.
        /// </summary>
        internal static string StrIdentParameter => ResourceManager.GetString("StrIdentParameter", Culture);

        /// <summary>
        /// Looks up a localized string similar to Search ident.
        /// </summary>
        internal static string StrIdentSearch => ResourceManager.GetString("StrIdentSearch", Culture);

        /// <summary>
        /// Looks up a localized string similar to Fmax.
        /// </summary>
        internal static string StrMaxForce => ResourceManager.GetString("StrMaxForce", Culture);

        /// <summary>
        /// Looks up a localized string similar to Smax.
        /// </summary>
        internal static string StrMaxStroke => ResourceManager.GetString("StrMaxStroke", Culture);

        /// <summary>
        /// Looks up a localized string similar to All observers.
        /// </summary>
        internal static string StrObserverAll => ResourceManager.GetString("StrObserverAll", Culture);

        /// <summary>
        /// Looks up a localized string similar to Choose observers.
        /// </summary>
        internal static string StrObserverChoice => ResourceManager.GetString("StrObserverChoice", Culture);

        /// <summary>
        /// Looks up a localized string similar to All parameters.
        /// </summary>
        internal static string StrParameterAll => ResourceManager.GetString("StrParameterAll", Culture);

        /// <summary>
        /// Looks up a localized string similar to Choose parameters.
        /// </summary>
        internal static string StrParameterChoice => ResourceManager.GetString("StrParameterChoice", Culture);

        /// <summary>
        /// Looks up a localized string similar to Process results: {0}.
        /// </summary>
        internal static string StrProcessResultAmountTotal => ResourceManager.GetString("StrProcessResultAmountTotal", Culture);

        /// <summary>
        /// Looks up a localized string similar to Process results: {0}, shown: {1}.
        /// </summary>
        internal static string StrProcessResultListReducedTotal => ResourceManager.GetString("StrProcessResultListReducedTotal", Culture);

        /// <summary>
        /// Looks up a localized string similar to Total quality.
        /// </summary>
        internal static string StrProcessResultTotalQuality => ResourceManager.GetString("StrProcessResultTotalQuality", Culture);

        /// <summary>
        /// Looks up a localized string similar to Process results from {0} to {1}.
        /// </summary>
        internal static string StrProcessResultsFromTo => ResourceManager.GetString("StrProcessResultsFromTo", Culture);

        /// <summary>
        /// Looks up a localized string similar to All projects.
        /// </summary>
        internal static string StrProjectAll => ResourceManager.GetString("StrProjectAll", Culture);

        /// <summary>
        /// Looks up a localized string similar to Choose projects.
        /// </summary>
        internal static string StrProjectChoice => ResourceManager.GetString("StrProjectChoice", Culture);

        /// <summary>
        /// Looks up a localized string similar to Project name.
        /// </summary>
        internal static string StrProjectName => ResourceManager.GetString("StrProjectName", Culture);

        /// <summary>
        /// Looks up a localized string similar to Search projects.
        /// </summary>
        internal static string StrProjectSearch => ResourceManager.GetString("StrProjectSearch", Culture);

        /// <summary>
        /// Looks up a localized string similar to Not available.
        /// </summary>
        internal static string StrQualityIsNotAvailable => ResourceManager.GetString("StrQualityIsNotAvailable", Culture);

        /// <summary>
        /// Looks up a localized string similar to Limit the result to the {0}.
        /// </summary>
        internal static string StrReduceResult1 => ResourceManager.GetString("StrReduceResult1", Culture);

        /// <summary>
        /// Looks up a localized string similar to process results.
        /// </summary>
        internal static string StrReduceResult2 => ResourceManager.GetString("StrReduceResult2", Culture);

        /// <summary>
        /// Looks up a localized string similar to oldest.
        /// </summary>
        internal static string StrReduceResultOldest => ResourceManager.GetString("StrReduceResultOldest", Culture);

        /// <summary>
        /// Looks up a localized string similar to most recent.
        /// </summary>
        internal static string StrReduceResultRecent => ResourceManager.GetString("StrReduceResultRecent", Culture);

        /// <summary>
        /// Looks up a localized string similar to The report is too big to be shown..
        /// </summary>
        internal static string StrReportSizeToBig => ResourceManager.GetString("StrReportSizeToBig", Culture);

        /// <summary>
        /// Looks up a localized string similar to S(Fmax).
        /// </summary>
        internal static string StrSFmaxForce => ResourceManager.GetString("StrSFmaxForce", Culture);

        /// <summary>
        /// Looks up a localized string similar to Search criteria.
        /// </summary>
        internal static string StrSearchCriteriaInput => ResourceManager.GetString("StrSearchCriteriaInput", Culture);

        /// <summary>
        /// Looks up a localized string similar to Search result.
        /// </summary>
        internal static string StrSearchResult => ResourceManager.GetString("StrSearchResult", Culture);

        /// <summary>
        /// Looks up a localized string similar to Show detail lists.
        /// </summary>
        internal static string StrShowDetailLists => ResourceManager.GetString("StrShowDetailLists", Culture);

        /// <summary>
        /// Looks up a localized string similar to Stroke.
        /// </summary>
        internal static string StrStroke => ResourceManager.GetString("StrStroke", Culture);

        /// <summary>
        /// Looks up a localized string similar to All strokes.
        /// </summary>
        internal static string StrStrokeAll => ResourceManager.GetString("StrStrokeAll", Culture);

        /// <summary>
        /// Looks up a localized string similar to Stroke range.
        /// </summary>
        internal static string StrStrokeChoice => ResourceManager.GetString("StrStrokeChoice", Culture);

        /// <summary>
        /// Looks up a localized string similar to System events.
        /// </summary>
        internal static string StrSystemEventResultList => ResourceManager.GetString("StrSystemEventResultList", Culture);

        /// <summary>
        /// Looks up a localized string similar to System events from {0} to {1}.
        /// </summary>
        internal static string StrSystemEventsFromTo => ResourceManager.GetString("StrSystemEventsFromTo", Culture);

        /// <summary>
        /// Looks up a localized string similar to Axis.
        /// </summary>
        internal static string StrTabTitleAxis => ResourceManager.GetString("StrTabTitleAxis", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller and time.
        /// </summary>
        internal static string StrTabTitleControllerTime => ResourceManager.GetString("StrTabTitleControllerTime", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller, time and quality.
        /// </summary>
        internal static string StrTabTitleControllerTimeQuality => ResourceManager.GetString("StrTabTitleControllerTimeQuality", Culture);

        /// <summary>
        /// Looks up a localized string similar to Curve characteristics.
        /// </summary>
        internal static string StrTabTitleCurveCharacteristic => ResourceManager.GetString("StrTabTitleCurveCharacteristic", Culture);

        /// <summary>
        /// Looks up a localized string similar to Data set.
        /// </summary>
        internal static string StrTabTitleDataset => ResourceManager.GetString("StrTabTitleDataset", Culture);

        /// <summary>
        /// Looks up a localized string similar to Export.
        /// </summary>
        internal static string StrTabTitleExport => ResourceManager.GetString("StrTabTitleExport", Culture);

        /// <summary>
        /// Looks up a localized string similar to Export settings.
        /// </summary>
        internal static string StrTabTitleExportProperties => ResourceManager.GetString("StrTabTitleExportProperties", Culture);

        /// <summary>
        /// Looks up a localized string similar to Further search criteria.
        /// </summary>
        internal static string StrTabTitleFurtherSearchCriteria => ResourceManager.GetString("StrTabTitleFurtherSearchCriteria", Culture);

        /// <summary>
        /// Looks up a localized string similar to Curve id.
        /// </summary>
        internal static string StrTabTitleIdCurve => ResourceManager.GetString("StrTabTitleIdCurve", Culture);

        /// <summary>
        /// Looks up a localized string similar to Observer.
        /// </summary>
        internal static string StrTabTitleObserver => ResourceManager.GetString("StrTabTitleObserver", Culture);

        /// <summary>
        /// Looks up a localized string similar to Parameter.
        /// </summary>
        internal static string StrTabTitleParameterConfiguration => ResourceManager.GetString("StrTabTitleParameterConfiguration", Culture);

        /// <summary>
        /// Looks up a localized string similar to Process preset.
        /// </summary>
        internal static string StrTabTitleProcessPreset => ResourceManager.GetString("StrTabTitleProcessPreset", Culture);

        /// <summary>
        /// Looks up a localized string similar to Project.
        /// </summary>
        internal static string StrTabTitleProject => ResourceManager.GetString("StrTabTitleProject", Culture);

        /// <summary>
        /// Looks up a localized string similar to Tolerances.
        /// </summary>
        internal static string StrTabTitleToleranceProcessResultDetails => ResourceManager.GetString("StrTabTitleToleranceProcessResultDetails", Culture);

        /// <summary>
        /// Looks up a localized string similar to Work piece.
        /// </summary>
        internal static string StrTabTitleWorkPiece => ResourceManager.GetString("StrTabTitleWorkPiece", Culture);

        /// <summary>
        /// Looks up a localized string similar to Time range.
        /// </summary>
        internal static string StrTimeRange => ResourceManager.GetString("StrTimeRange", Culture);

        /// <summary>
        /// Looks up a localized string similar to All times.
        /// </summary>
        internal static string StrTimeRangeAll => ResourceManager.GetString("StrTimeRangeAll", Culture);

        /// <summary>
        /// Looks up a localized string similar to To.
        /// </summary>
        internal static string StrTo => ResourceManager.GetString("StrTo", Culture);

        /// <summary>
        /// Looks up a localized string similar to Not available.
        /// </summary>
        internal static string StrTotalQualityNotAvailable => ResourceManager.GetString("StrTotalQualityNotAvailable", Culture);

        /// <summary>
        /// Looks up a localized string similar to Not OK.
        /// </summary>
        internal static string StrTotalQualityNotOk => ResourceManager.GetString("StrTotalQualityNotOk", Culture);

        /// <summary>
        /// Looks up a localized string similar to OK.
        /// </summary>
        internal static string StrTotalQualityOk => ResourceManager.GetString("StrTotalQualityOk", Culture);

        /// <summary>
        /// Looks up a localized string similar to Value in range.
        /// </summary>
        internal static string StrValueInRange => ResourceManager.GetString("StrValueInRange", Culture);

        /// <summary>
        /// Looks up a localized string similar to Work integral.
        /// </summary>
        internal static string StrWorkIntegral => ResourceManager.GetString("StrWorkIntegral", Culture);

        /// <summary>
        /// Looks up a localized string similar to All work integrals.
        /// </summary>
        internal static string StrWorkIntegralAll => ResourceManager.GetString("StrWorkIntegralAll", Culture);

        /// <summary>
        /// Looks up a localized string similar to Work integral range.
        /// </summary>
        internal static string StrWorkIntegralChoice => ResourceManager.GetString("StrWorkIntegralChoice", Culture);

        /// <summary>
        /// Looks up a localized string similar to Please enter an export directory..
        /// </summary>
        internal static string ToolTipNoExportDirectory => ResourceManager.GetString("ToolTipNoExportDirectory", Culture);

        /// <summary>
        /// Looks up a localized string similar to Please enter an export file name..
        /// </summary>
        internal static string ToolTipNoExportFile => ResourceManager.GetString("ToolTipNoExportFile", Culture);
    }
}
