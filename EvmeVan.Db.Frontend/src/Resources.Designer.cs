// Strongly typed access to Resources.resx; the images are blank placeholders built in code.
namespace EvmeVan.Db.Frontend
{
    using System.Drawing;
    using System.Globalization;

    /// <summary>
    /// The texts and images of the frontend.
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
                    resourceMan = new System.Resources.ResourceManager("EvmeVan.Db.Frontend.Resources", typeof(Resources).Assembly);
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
        /// Looks up a localized string similar to month.
        /// </summary>
        internal static string ArchiveTimespanMonth => ResourceManager.GetString("ArchiveTimespanMonth", Culture);

        /// <summary>
        /// Looks up a localized string similar to months.
        /// </summary>
        internal static string ArchiveTimespanMonths => ResourceManager.GetString("ArchiveTimespanMonths", Culture);

        /// <summary>
        /// Looks up a localized string similar to Apply.
        /// </summary>
        internal static string ButtonApply => ResourceManager.GetString("ButtonApply", Culture);

        /// <summary>
        /// Looks up a localized string similar to Back.
        /// </summary>
        internal static string ButtonBack => ResourceManager.GetString("ButtonBack", Culture);

        /// <summary>
        /// Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string ButtonCancel => ResourceManager.GetString("ButtonCancel", Culture);

        /// <summary>
        /// Looks up a localized string similar to Close.
        /// </summary>
        internal static string ButtonClose => ResourceManager.GetString("ButtonClose", Culture);

        /// <summary>
        /// Looks up a localized string similar to Down.
        /// </summary>
        internal static string ButtonDown => ResourceManager.GetString("ButtonDown", Culture);

        /// <summary>
        /// Looks up a localized string similar to Export.
        /// </summary>
        internal static string ButtonExport => ResourceManager.GetString("ButtonExport", Culture);

        /// <summary>
        /// Looks up a localized string similar to Help.
        /// </summary>
        internal static string ButtonHelp => ResourceManager.GetString("ButtonHelp", Culture);

        /// <summary>
        /// Looks up a localized string similar to Hide.
        /// </summary>
        internal static string ButtonHide => ResourceManager.GetString("ButtonHide", Culture);

        /// <summary>
        /// Looks up a localized string similar to Next.
        /// </summary>
        internal static string ButtonNext => ResourceManager.GetString("ButtonNext", Culture);

        /// <summary>
        /// Looks up a localized string similar to OK.
        /// </summary>
        internal static string ButtonOK => ResourceManager.GetString("ButtonOK", Culture);

        /// <summary>
        /// Looks up a localized string similar to Refresh.
        /// </summary>
        internal static string ButtonRefresh => ResourceManager.GetString("ButtonRefresh", Culture);

        /// <summary>
        /// Looks up a localized string similar to Refresh archive names.
        /// </summary>
        internal static string ButtonRefreshArchiveNames => ResourceManager.GetString("ButtonRefreshArchiveNames", Culture);

        /// <summary>
        /// Looks up a localized string similar to Save search template.
        /// </summary>
        internal static string ButtonSaveTemplate => ResourceManager.GetString("ButtonSaveTemplate", Culture);

        /// <summary>
        /// Looks up a localized string similar to Save search template as.
        /// </summary>
        internal static string ButtonSaveTemplateAs => ResourceManager.GetString("ButtonSaveTemplateAs", Culture);

        /// <summary>
        /// Looks up a localized string similar to Search.
        /// </summary>
        internal static string ButtonSearch => ResourceManager.GetString("ButtonSearch", Culture);

        /// <summary>
        /// Looks up a localized string similar to Reset to default.
        /// </summary>
        internal static string ButtonSetBackToStandard => ResourceManager.GetString("ButtonSetBackToStandard", Culture);

        /// <summary>
        /// Looks up a localized string similar to Show.
        /// </summary>
        internal static string ButtonShow => ResourceManager.GetString("ButtonShow", Culture);

        /// <summary>
        /// Looks up a localized string similar to Up.
        /// </summary>
        internal static string ButtonUp => ResourceManager.GetString("ButtonUp", Culture);

        /// <summary>
        /// Looks up a localized string similar to Data set activated.
        /// </summary>
        internal static string ChronologicalEventsDataSetActivated => ResourceManager.GetString("ChronologicalEventsDataSetActivated", Culture);

        /// <summary>
        /// Looks up a localized string similar to Data set loaded.
        /// </summary>
        internal static string ChronologicalEventsDataSetLoaded => ResourceManager.GetString("ChronologicalEventsDataSetLoaded", Culture);

        /// <summary>
        /// Looks up a localized string similar to Parameter added.
        /// </summary>
        internal static string ChronologicalEventsParameterAdded => ResourceManager.GetString("ChronologicalEventsParameterAdded", Culture);

        /// <summary>
        /// Looks up a localized string similar to Parameter changed.
        /// </summary>
        internal static string ChronologicalEventsParameterChanged => ResourceManager.GetString("ChronologicalEventsParameterChanged", Culture);

        /// <summary>
        /// Looks up a localized string similar to Parameter deleted.
        /// </summary>
        internal static string ChronologicalEventsParameterDeleted => ResourceManager.GetString("ChronologicalEventsParameterDeleted", Culture);

        /// <summary>
        /// Looks up a localized string similar to Press control property changed.
        /// </summary>
        internal static string ChronologicalEventsPressControlPropertyChanged => ResourceManager.GetString("ChronologicalEventsPressControlPropertyChanged", Culture);

        /// <summary>
        /// Looks up a localized string similar to Project loaded.
        /// </summary>
        internal static string ChronologicalEventsProjectLoaded => ResourceManager.GetString("ChronologicalEventsProjectLoaded", Culture);

        /// <summary>
        /// Looks up a localized string similar to Project unloaded.
        /// </summary>
        internal static string ChronologicalEventsProjectUnloaded => ResourceManager.GetString("ChronologicalEventsProjectUnloaded", Culture);

        /// <summary>
        /// Looks up a localized string similar to Tolerance added.
        /// </summary>
        internal static string ChronologicalEventsToleranceAdded => ResourceManager.GetString("ChronologicalEventsToleranceAdded", Culture);

        /// <summary>
        /// Looks up a localized string similar to Tolerance changed.
        /// </summary>
        internal static string ChronologicalEventsToleranceChanged => ResourceManager.GetString("ChronologicalEventsToleranceChanged", Culture);

        /// <summary>
        /// Looks up a localized string similar to Tolerance deleted.
        /// </summary>
        internal static string ChronologicalEventsToleranceDeleted => ResourceManager.GetString("ChronologicalEventsToleranceDeleted", Culture);

        /// <summary>
        /// Looks up a localized string similar to Configure list....
        /// </summary>
        internal static string ContextMenuTitleOpenConfig => ResourceManager.GetString("ContextMenuTitleOpenConfig", Culture);

        /// <summary>
        /// Looks up a localized string similar to Show curve(s) with tolerances.
        /// </summary>
        internal static string ContextMenuTitleResultAsGraphicWithPreset => ResourceManager.GetString("ContextMenuTitleResultAsGraphicWithPreset", Culture);

        /// <summary>
        /// Looks up a localized string similar to Data acquisition.
        /// </summary>
        internal static string ControllerAdminAcquisitionStatus => ResourceManager.GetString("ControllerAdminAcquisitionStatus", Culture);

        /// <summary>
        /// Looks up a localized string similar to Add.
        /// </summary>
        internal static string ControllerAdminAddController => ResourceManager.GetString("ControllerAdminAddController", Culture);

        /// <summary>
        /// Looks up a localized string similar to Add / remove controller.
        /// </summary>
        internal static string ControllerAdminAddRemoveController => ResourceManager.GetString("ControllerAdminAddRemoveController", Culture);

        /// <summary>
        /// Looks up a localized string similar to Check connection.
        /// </summary>
        internal static string ControllerAdminCheckConnection => ResourceManager.GetString("ControllerAdminCheckConnection", Culture);

        /// <summary>
        /// Looks up a localized string similar to Connection.
        /// </summary>
        internal static string ControllerAdminConnection => ResourceManager.GetString("ControllerAdminConnection", Culture);

        /// <summary>
        /// Looks up a localized string similar to Connected.
        /// </summary>
        internal static string ControllerAdminConnectionActive => ResourceManager.GetString("ControllerAdminConnectionActive", Culture);

        /// <summary>
        /// Looks up a localized string similar to Not connected.
        /// </summary>
        internal static string ControllerAdminConnectionInActive => ResourceManager.GetString("ControllerAdminConnectionInActive", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller name.
        /// </summary>
        internal static string ControllerAdminControllerName => ResourceManager.GetString("ControllerAdminControllerName", Culture);

        /// <summary>
        /// Looks up a localized string similar to Import activated.
        /// </summary>
        internal static string ControllerAdminImportActivated => ResourceManager.GetString("ControllerAdminImportActivated", Culture);

        /// <summary>
        /// Looks up a localized string similar to Registered controllers.
        /// </summary>
        internal static string ControllerAdminRegisteredController => ResourceManager.GetString("ControllerAdminRegisteredController", Culture);

        /// <summary>
        /// Looks up a localized string similar to Remove.
        /// </summary>
        internal static string ControllerAdminRemoveController => ResourceManager.GetString("ControllerAdminRemoveController", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller administration.
        /// </summary>
        internal static string ControllerAdminTitle => ResourceManager.GetString("ControllerAdminTitle", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller overview.
        /// </summary>
        internal static string ControllerAdminTitleClient => ResourceManager.GetString("ControllerAdminTitleClient", Culture);

        /// <summary>
        /// Looks up a localized string similar to Archive name.
        /// </summary>
        internal static string DatabaseArchiveName => ResourceManager.GetString("DatabaseArchiveName", Culture);

        /// <summary>
        /// Looks up a localized string similar to Check connection.
        /// </summary>
        internal static string DatabaseSettingButtonCheckConnection => ResourceManager.GetString("DatabaseSettingButtonCheckConnection", Culture);

        /// <summary>
        /// Looks up a localized string similar to Use archives.
        /// </summary>
        internal static string DatabaseSettingCheckBoxArchives => ResourceManager.GetString("DatabaseSettingCheckBoxArchives", Culture);

        /// <summary>
        /// Looks up a localized string similar to Use productive database.
        /// </summary>
        internal static string DatabaseSettingCheckBoxProductiveDatabase => ResourceManager.GetString("DatabaseSettingCheckBoxProductiveDatabase", Culture);

        /// <summary>
        /// Looks up a localized string similar to Archiving is due when the database size exceeds.
        /// </summary>
        internal static string DatabaseSettingCheckSize => ResourceManager.GetString("DatabaseSettingCheckSize", Culture);

        /// <summary>
        /// Looks up a localized string similar to Stop the data acquisition when the database size exceeds.
        /// </summary>
        internal static string DatabaseSettingCheckStop => ResourceManager.GetString("DatabaseSettingCheckStop", Culture);

        /// <summary>
        /// Looks up a localized string similar to Archiving is due for data older than.
        /// </summary>
        internal static string DatabaseSettingCheckTimespan => ResourceManager.GetString("DatabaseSettingCheckTimespan", Culture);

        /// <summary>
        /// Looks up a localized string similar to The connection to the database server was established successfully..
        /// </summary>
        internal static string DatabaseSettingConnectionCheckOK => ResourceManager.GetString("DatabaseSettingConnectionCheckOK", Culture);

        /// <summary>
        /// Looks up a localized string similar to The connection to the database server was established successfully. Size of the product....
        /// </summary>
        internal static string DatabaseSettingConnectionCheckOKWithSize => ResourceManager.GetString("DatabaseSettingConnectionCheckOKWithSize", Culture);

        /// <summary>
        /// Looks up a localized string similar to Databases used by the frontend.
        /// </summary>
        internal static string DatabaseSettingFrontendTitle => ResourceManager.GetString("DatabaseSettingFrontendTitle", Culture);

        /// <summary>
        /// Looks up a localized string similar to Host:.
        /// </summary>
        internal static string DatabaseSettingHost => ResourceManager.GetString("DatabaseSettingHost", Culture);

        /// <summary>
        /// Looks up a localized string similar to Password:.
        /// </summary>
        internal static string DatabaseSettingPassword => ResourceManager.GetString("DatabaseSettingPassword", Culture);

        /// <summary>
        /// Looks up a localized string similar to Port:.
        /// </summary>
        internal static string DatabaseSettingPort => ResourceManager.GetString("DatabaseSettingPort", Culture);

        /// <summary>
        /// Looks up a localized string similar to Data acquisition service.
        /// </summary>
        internal static string DatabaseSettingServiceTitle => ResourceManager.GetString("DatabaseSettingServiceTitle", Culture);

        /// <summary>
        /// Looks up a localized string similar to Database settings.
        /// </summary>
        internal static string DatabaseSettingTitle => ResourceManager.GetString("DatabaseSettingTitle", Culture);

        /// <summary>
        /// Looks up a localized string similar to The data acquisition service cannot be accessed..
        /// </summary>
        internal static string E_CannotAccessWinService => ResourceManager.GetString("E_CannotAccessWinService", Culture);

        /// <summary>
        /// Looks up a localized string similar to The data acquisition service cannot be controlled: {0}.
        /// </summary>
        internal static string E_CannotControlWinService => ResourceManager.GetString("E_CannotControlWinService", Culture);

        /// <summary>
        /// Looks up a localized string similar to The database has an unsupported version..
        /// </summary>
        internal static string E_DatabaseHasUnsupportedVersion => ResourceManager.GetString("E_DatabaseHasUnsupportedVersion", Culture);

        /// <summary>
        /// Looks up a localized string similar to Please choose at least one valid archive..
        /// </summary>
        internal static string E_DatabaseInvalidArchiveSelection => ResourceManager.GetString("E_DatabaseInvalidArchiveSelection", Culture);

        /// <summary>
        /// Looks up a localized string similar to The productive database is not valid..
        /// </summary>
        internal static string E_DatabaseInvalidProductiveSelection => ResourceManager.GetString("E_DatabaseInvalidProductiveSelection", Culture);

        /// <summary>
        /// Looks up a localized string similar to The database is not reachable. Please check the database settings. {0}.
        /// </summary>
        internal static string E_DatabaseNotReachable => ResourceManager.GetString("E_DatabaseNotReachable", Culture);

        /// <summary>
        /// Looks up a localized string similar to No host is given. .
        /// </summary>
        internal static string E_DatabaseSettingNoHost => ResourceManager.GetString("E_DatabaseSettingNoHost", Culture);

        /// <summary>
        /// Looks up a localized string similar to No port is given. .
        /// </summary>
        internal static string E_DatabaseSettingNoPort => ResourceManager.GetString("E_DatabaseSettingNoPort", Culture);

        /// <summary>
        /// Looks up a localized string similar to The productive database does not exist on this server..
        /// </summary>
        internal static string E_DatabaseSettingNoProductionDatabase => ResourceManager.GetString("E_DatabaseSettingNoProductionDatabase", Culture);

        /// <summary>
        /// Looks up a localized string similar to No valid database server could be reached: {0}.
        /// </summary>
        internal static string E_DatabaseSettingNoValidDatabaseServer => ResourceManager.GetString("E_DatabaseSettingNoValidDatabaseServer", Culture);

        /// <summary>
        /// Looks up a localized string similar to Please enter a number..
        /// </summary>
        internal static string E_NumberFieldIsEmpty => ResourceManager.GetString("E_NumberFieldIsEmpty", Culture);

        /// <summary>
        /// Looks up a localized string similar to Please enter a number between {0} and {1}..
        /// </summary>
        internal static string E_NumberFieldIsEmptyInputRange => ResourceManager.GetString("E_NumberFieldIsEmptyInputRange", Culture);

        /// <summary>
        /// Looks up a localized string similar to The productive database could not be created..
        /// </summary>
        internal static string E_ProductiveDatabaseCreationFailed => ResourceManager.GetString("E_ProductiveDatabaseCreationFailed", Culture);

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
        /// Looks up a localized string similar to Column.
        /// </summary>
        internal static string GridSortCriteriaColumnName => ResourceManager.GetString("GridSortCriteriaColumnName", Culture);

        /// <summary>
        /// Looks up a localized string similar to Id.
        /// </summary>
        internal static string GridSortCriteriaId => ResourceManager.GetString("GridSortCriteriaId", Culture);

        /// <summary>
        /// Looks up a localized string similar to Visible.
        /// </summary>
        internal static string GridSortCriteriaVisible => ResourceManager.GetString("GridSortCriteriaVisible", Culture);

        /// <summary>
        /// Looks up a localized string similar to Width.
        /// </summary>
        internal static string GridSortCriteriaWidth => ResourceManager.GetString("GridSortCriteriaWidth", Culture);

        /// <summary>
        /// Looks up a localized string similar to Configure list.
        /// </summary>
        internal static string GridSortTitle => ResourceManager.GetString("GridSortTitle", Culture);

        /// <summary>
        /// Looks up a localized string similar to The process preset file is sent to the controller..
        /// </summary>
        internal static string ImpCheck_Text1 => ResourceManager.GetString("ImpCheck_Text1", Culture);

        /// <summary>
        /// Looks up a localized string similar to The import check has started..
        /// </summary>
        internal static string ImpCheck_Text2 => ResourceManager.GetString("ImpCheck_Text2", Culture);

        /// <summary>
        /// Looks up a localized string similar to The result is written to the log file..
        /// </summary>
        internal static string ImpCheck_Text3 => ResourceManager.GetString("ImpCheck_Text3", Culture);

        /// <summary>
        /// Looks up a localized string similar to Import check.
        /// </summary>
        internal static string ImpCheck_Title => ResourceManager.GetString("ImpCheck_Title", Culture);

        /// <summary>
        /// Looks up a localized string similar to Delete imported files.
        /// </summary>
        internal static string Import_DelImportedFile => ResourceManager.GetString("Import_DelImportedFile", Culture);

        /// <summary>
        /// Looks up a localized string similar to Import configuration.
        /// </summary>
        internal static string Import_DlgTitle => ResourceManager.GetString("Import_DlgTitle", Culture);

        /// <summary>
        /// Looks up a localized string similar to Import directory:.
        /// </summary>
        internal static string Import_ImportDirectory => ResourceManager.GetString("Import_ImportDirectory", Culture);

        /// <summary>
        /// Looks up a localized string similar to Import file must exist.
        /// </summary>
        internal static string Import_ImportFileMustExist => ResourceManager.GetString("Import_ImportFileMustExist", Culture);

        /// <summary>
        /// Looks up a localized string similar to Save the import settings?.
        /// </summary>
        internal static string Import_SaveImportSettings => ResourceManager.GetString("Import_SaveImportSettings", Culture);

        /// <summary>
        /// Looks up a localized string similar to Select the import directory.
        /// </summary>
        internal static string Import_SelectImportDir => ResourceManager.GetString("Import_SelectImportDir", Culture);

        /// <summary>
        /// Looks up a localized string similar to Automatic import.
        /// </summary>
        internal static string Import_TabTitle_AutoImport => ResourceManager.GetString("Import_TabTitle_AutoImport", Culture);

        /// <summary>
        /// Looks up a localized string similar to Manual import.
        /// </summary>
        internal static string Import_TabTitle_ManualImport => ResourceManager.GetString("Import_TabTitle_ManualImport", Culture);

        /// <summary>
        /// Looks up a localized string similar to The new language is used after the program has been restarted..
        /// </summary>
        internal static string LanguageDescrition => ResourceManager.GetString("LanguageDescrition", Culture);

        /// <summary>
        /// Looks up a localized string similar to Language:.
        /// </summary>
        internal static string LanguageSystemLanguage => ResourceManager.GetString("LanguageSystemLanguage", Culture);

        /// <summary>
        /// Looks up a localized string similar to The controller {0} is connected..
        /// </summary>
        internal static string M_ControllerAdminConnectionFound => ResourceManager.GetString("M_ControllerAdminConnectionFound", Culture);

        /// <summary>
        /// Looks up a localized string similar to Discard the changes?.
        /// </summary>
        internal static string M_ControllerAdminDiscardChanges => ResourceManager.GetString("M_ControllerAdminDiscardChanges", Culture);

        /// <summary>
        /// Looks up a localized string similar to No connection to the controller {0}..
        /// </summary>
        internal static string M_ControllerAdminNoConnectionFound => ResourceManager.GetString("M_ControllerAdminNoConnectionFound", Culture);

        /// <summary>
        /// Looks up a localized string similar to Please check the connection of the frontend databases first..
        /// </summary>
        internal static string M_DatabaseSettingChangesNotTestedFrontend => ResourceManager.GetString("M_DatabaseSettingChangesNotTestedFrontend", Culture);

        /// <summary>
        /// Looks up a localized string similar to Please check the connection of the productive database first..
        /// </summary>
        internal static string M_DatabaseSettingChangesNotTestedService => ResourceManager.GetString("M_DatabaseSettingChangesNotTestedService", Culture);

        /// <summary>
        /// Looks up a localized string similar to Discard the changes?.
        /// </summary>
        internal static string M_DatabaseSettingDiscardChanges => ResourceManager.GetString("M_DatabaseSettingDiscardChanges", Culture);

        /// <summary>
        /// Looks up a localized string similar to No archive databases were found on {0}..
        /// </summary>
        internal static string M_FoundNoPotentialArchiveDatabases => ResourceManager.GetString("M_FoundNoPotentialArchiveDatabases", Culture);

        /// <summary>
        /// Looks up a localized string similar to {0} archive databases were found on {1}..
        /// </summary>
        internal static string M_FoundPotentialArchiveDatabases => ResourceManager.GetString("M_FoundPotentialArchiveDatabases", Culture);

        /// <summary>
        /// Looks up a localized string similar to No curve file is available..
        /// </summary>
        internal static string M_NoCurveFileAvailable => ResourceManager.GetString("M_NoCurveFileAvailable", Culture);

        /// <summary>
        /// Looks up a localized string similar to No help file is installed ({0}). Help topic: {1}.
        /// </summary>
        internal static string M_NoHelpFile => ResourceManager.GetString("M_NoHelpFile", Culture);

        /// <summary>
        /// Looks up a localized string similar to The productive database is being created. Please wait..
        /// </summary>
        internal static string M_ProductiveDatabaseCreationInProgress => ResourceManager.GetString("M_ProductiveDatabaseCreationInProgress", Culture);

        /// <summary>
        /// Looks up a localized string similar to The search template {0} has changed. Save it?.
        /// </summary>
        internal static string M_SaveChangedQueryTemplate => ResourceManager.GetString("M_SaveChangedQueryTemplate", Culture);

        /// <summary>
        /// Looks up a localized string similar to Save the export settings?.
        /// </summary>
        internal static string M_SaveExportSettings => ResourceManager.GetString("M_SaveExportSettings", Culture);

        /// <summary>
        /// Looks up a localized string similar to Save the search {0} as a template?.
        /// </summary>
        internal static string M_SaveNewQueryTemplate => ResourceManager.GetString("M_SaveNewQueryTemplate", Culture);

        /// <summary>
        /// Looks up a localized string similar to The search criteria depend on each other. Changing one may reset the others..
        /// </summary>
        internal static string M_SearchCriteriaDependency_Message => ResourceManager.GetString("M_SearchCriteriaDependency_Message", Culture);

        /// <summary>
        /// Looks up a localized string similar to Search criteria.
        /// </summary>
        internal static string M_SearchCriteriaDependency_Title => ResourceManager.GetString("M_SearchCriteriaDependency_Title", Culture);

        /// <summary>
        /// Looks up a localized string similar to The end date lies before the start date..
        /// </summary>
        internal static string M_TimeRangeControl_EndDateBeforeStartDate => ResourceManager.GetString("M_TimeRangeControl_EndDateBeforeStartDate", Culture);

        /// <summary>
        /// Looks up a localized string similar to Extras.
        /// </summary>
        internal static string MenuExtras => ResourceManager.GetString("MenuExtras", Culture);

        /// <summary>
        /// Looks up a localized string similar to File.
        /// </summary>
        internal static string MenuFile => ResourceManager.GetString("MenuFile", Culture);

        /// <summary>
        /// Looks up a localized string similar to Contents.
        /// </summary>
        internal static string MenuHelpContents => ResourceManager.GetString("MenuHelpContents", Culture);

        /// <summary>
        /// Looks up a localized string similar to Service control.
        /// </summary>
        internal static string MenuServiceControl => ResourceManager.GetString("MenuServiceControl", Culture);

        /// <summary>
        /// Looks up a localized string similar to Description:.
        /// </summary>
        internal static string PPUpload_Description => ResourceManager.GetString("PPUpload_Description", Culture);

        /// <summary>
        /// Looks up a localized string similar to Product name:.
        /// </summary>
        internal static string PPUpload_FileName => ResourceManager.GetString("PPUpload_FileName", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller:.
        /// </summary>
        internal static string PPUpload_HostName => ResourceManager.GetString("PPUpload_HostName", Culture);

        /// <summary>
        /// Looks up a localized string similar to The controller is not connected: .
        /// </summary>
        internal static string PP_ErrMsg_ControllerNotActive => ResourceManager.GetString("PP_ErrMsg_ControllerNotActive", Culture);

        /// <summary>
        /// Looks up a localized string similar to Please choose a controller..
        /// </summary>
        internal static string PP_ErrMsg_NoController => ResourceManager.GetString("PP_ErrMsg_NoController", Culture);

        /// <summary>
        /// Looks up a localized string similar to Please choose a process preset file..
        /// </summary>
        internal static string PP_ErrMsg_NoProcessPresetFile => ResourceManager.GetString("PP_ErrMsg_NoProcessPresetFile", Culture);

        /// <summary>
        /// Looks up a localized string similar to Process preset files (*.xml)|*.xml|All files (*.*)|*.*.
        /// </summary>
        internal static string ProcessPreset_Files => ResourceManager.GetString("ProcessPreset_Files", Culture);

        /// <summary>
        /// Looks up a localized string similar to Select a process preset file.
        /// </summary>
        internal static string ProcessPreset_SelectProcPresFile => ResourceManager.GetString("ProcessPreset_SelectProcPresFile", Culture);

        /// <summary>
        /// Looks up a localized string similar to Send the data to the controller?.
        /// </summary>
        internal static string ProcessPreset_SendDataToZENTANOR => ResourceManager.GetString("ProcessPreset_SendDataToZENTANOR", Culture);

        /// <summary>
        /// Looks up a localized string similar to Source directory:.
        /// </summary>
        internal static string ProcessPreset_SrcDirectory => ResourceManager.GetString("ProcessPreset_SrcDirectory", Culture);

        /// <summary>
        /// Looks up a localized string similar to Process preset.
        /// </summary>
        internal static string ProcessPreset_Title => ResourceManager.GetString("ProcessPreset_Title", Culture);

        /// <summary>
        /// Looks up a localized string similar to About {0}.
        /// </summary>
        internal static string StrAboutTitle => ResourceManager.GetString("StrAboutTitle", Culture);

        /// <summary>
        /// Looks up a localized string similar to All controllers.
        /// </summary>
        internal static string StrAllPressControls => ResourceManager.GetString("StrAllPressControls", Culture);

        /// <summary>
        /// Looks up a localized string similar to All product information.
        /// </summary>
        internal static string StrAllProductInformation => ResourceManager.GetString("StrAllProductInformation", Culture);

        /// <summary>
        /// Looks up a localized string similar to Average.
        /// </summary>
        internal static string StrAverageValue => ResourceManager.GetString("StrAverageValue", Culture);

        /// <summary>
        /// Looks up a localized string similar to Axis.
        /// </summary>
        internal static string StrAxis => ResourceManager.GetString("StrAxis", Culture);

        /// <summary>
        /// Looks up a localized string similar to Axis.
        /// </summary>
        internal static string StrAxisId => ResourceManager.GetString("StrAxisId", Culture);

        /// <summary>
        /// Looks up a localized string similar to Bottom.
        /// </summary>
        internal static string StrBottom => ResourceManager.GetString("StrBottom", Culture);

        /// <summary>
        /// Looks up a localized string similar to Choice.
        /// </summary>
        internal static string StrChoice => ResourceManager.GetString("StrChoice", Culture);

        /// <summary>
        /// Looks up a localized string similar to Criteria.
        /// </summary>
        internal static string StrComboBoxCriteria => ResourceManager.GetString("StrComboBoxCriteria", Culture);

        /// <summary>
        /// Looks up a localized string similar to Language.
        /// </summary>
        internal static string StrConfigureLanguage => ResourceManager.GetString("StrConfigureLanguage", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller.
        /// </summary>
        internal static string StrControl => ResourceManager.GetString("StrControl", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller.
        /// </summary>
        internal static string StrController => ResourceManager.GetString("StrController", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller name.
        /// </summary>
        internal static string StrControllerName => ResourceManager.GetString("StrControllerName", Culture);

        /// <summary>
        /// Looks up a localized string similar to Curve id.
        /// </summary>
        internal static string StrCurveId => ResourceManager.GetString("StrCurveId", Culture);

        /// <summary>
        /// Looks up a localized string similar to Data set name.
        /// </summary>
        internal static string StrDatasetName => ResourceManager.GetString("StrDatasetName", Culture);

        /// <summary>
        /// Looks up a localized string similar to Date.
        /// </summary>
        internal static string StrDate => ResourceManager.GetString("StrDate", Culture);

        /// <summary>
        /// Looks up a localized string similar to Event.
        /// </summary>
        internal static string StrEvent => ResourceManager.GetString("StrEvent", Culture);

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
        /// Looks up a localized string similar to Export format:.
        /// </summary>
        internal static string StrExportFormat => ResourceManager.GetString("StrExportFormat", Culture);

        /// <summary>
        /// Looks up a localized string similar to Export process results: start a new search or open a search template..
        /// </summary>
        internal static string StrExportProcessResultComment => ResourceManager.GetString("StrExportProcessResultComment", Culture);

        /// <summary>
        /// Looks up a localized string similar to Export.
        /// </summary>
        internal static string StrExporting => ResourceManager.GetString("StrExporting", Culture);

        /// <summary>
        /// Looks up a localized string similar to F(Smax).
        /// </summary>
        internal static string StrFSmax => ResourceManager.GetString("StrFSmax", Culture);

        /// <summary>
        /// Looks up a localized string similar to All files (*.*)|*.*.
        /// </summary>
        internal static string StrFileFilterAll => ResourceManager.GetString("StrFileFilterAll", Culture);

        /// <summary>
        /// Looks up a localized string similar to {0} (*.{1})|*.{1}.
        /// </summary>
        internal static string StrFileFilterExport => ResourceManager.GetString("StrFileFilterExport", Culture);

        /// <summary>
        /// Looks up a localized string similar to Search templates (*.xml)|*.xml.
        /// </summary>
        internal static string StrFileFilterSearchTemplate => ResourceManager.GetString("StrFileFilterSearchTemplate", Culture);

        /// <summary>
        /// Looks up a localized string similar to Fmax.
        /// </summary>
        internal static string StrFmax => ResourceManager.GetString("StrFmax", Culture);

        /// <summary>
        /// Looks up a localized string similar to Force tolerance.
        /// </summary>
        internal static string StrForceTolerance => ResourceManager.GetString("StrForceTolerance", Culture);

        /// <summary>
        /// Looks up a localized string similar to From.
        /// </summary>
        internal static string StrFromUpper => ResourceManager.GetString("StrFromUpper", Culture);

        /// <summary>
        /// Looks up a localized string similar to Icon.
        /// </summary>
        internal static string StrIcon => ResourceManager.GetString("StrIcon", Culture);

        /// <summary>
        /// Looks up a localized string similar to Id.
        /// </summary>
        internal static string StrId => ResourceManager.GetString("StrId", Culture);

        /// <summary>
        /// Looks up a localized string similar to Ident.
        /// </summary>
        internal static string StrIdent => ResourceManager.GetString("StrIdent", Culture);

        /// <summary>
        /// Looks up a localized string similar to Intersection.
        /// </summary>
        internal static string StrIntersection => ResourceManager.GetString("StrIntersection", Culture);

        /// <summary>
        /// Looks up a localized string similar to Column width:.
        /// </summary>
        internal static string StrLabelColumnWidth => ResourceManager.GetString("StrLabelColumnWidth", Culture);

        /// <summary>
        /// Looks up a localized string similar to Left.
        /// </summary>
        internal static string StrLeft => ResourceManager.GetString("StrLeft", Culture);

        /// <summary>
        /// Looks up a localized string similar to Logic.
        /// </summary>
        internal static string StrLogic => ResourceManager.GetString("StrLogic", Culture);

        /// <summary>
        /// Looks up a localized string similar to Maximum.
        /// </summary>
        internal static string StrMaximum => ResourceManager.GetString("StrMaximum", Culture);

        /// <summary>
        /// Looks up a localized string similar to Minimum.
        /// </summary>
        internal static string StrMinimum => ResourceManager.GetString("StrMinimum", Culture);

        /// <summary>
        /// Looks up a localized string similar to New search.
        /// </summary>
        internal static string StrNewSearch => ResourceManager.GetString("StrNewSearch", Culture);

        /// <summary>
        /// Looks up a localized string similar to No axis.
        /// </summary>
        internal static string StrNoAxis => ResourceManager.GetString("StrNoAxis", Culture);

        /// <summary>
        /// Looks up a localized string similar to No ident {0}.
        /// </summary>
        internal static string StrNoProductInformation => ResourceManager.GetString("StrNoProductInformation", Culture);

        /// <summary>
        /// Looks up a localized string similar to Observer name.
        /// </summary>
        internal static string StrObserverName => ResourceManager.GetString("StrObserverName", Culture);

        /// <summary>
        /// Looks up a localized string similar to Press operation related.
        /// </summary>
        internal static string StrObserverTypePressOperationRelated => ResourceManager.GetString("StrObserverTypePressOperationRelated", Culture);

        /// <summary>
        /// Looks up a localized string similar to Time related.
        /// </summary>
        internal static string StrObserverTypeTimeRelated => ResourceManager.GetString("StrObserverTypeTimeRelated", Culture);

        /// <summary>
        /// Looks up a localized string similar to Work piece related.
        /// </summary>
        internal static string StrObserverTypeWorkPieceRelated => ResourceManager.GetString("StrObserverTypeWorkPieceRelated", Culture);

        /// <summary>
        /// Looks up a localized string similar to Open search template.
        /// </summary>
        internal static string StrOpenSearchTemplate => ResourceManager.GetString("StrOpenSearchTemplate", Culture);

        /// <summary>
        /// Looks up a localized string similar to Time.
        /// </summary>
        internal static string StrPointOfTime => ResourceManager.GetString("StrPointOfTime", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller time.
        /// </summary>
        internal static string StrPointOfZentanorTime => ResourceManager.GetString("StrPointOfZentanorTime", Culture);

        /// <summary>
        /// Looks up a localized string similar to Controller and axis.
        /// </summary>
        internal static string StrPressControlAndAxis => ResourceManager.GetString("StrPressControlAndAxis", Culture);

        /// <summary>
        /// Looks up a localized string similar to Process results.
        /// </summary>
        internal static string StrProcessResults => ResourceManager.GetString("StrProcessResults", Culture);

        /// <summary>
        /// Looks up a localized string similar to Product information.
        /// </summary>
        internal static string StrProductInformation => ResourceManager.GetString("StrProductInformation", Culture);

        /// <summary>
        /// Looks up a localized string similar to Project name.
        /// </summary>
        internal static string StrProjectName => ResourceManager.GetString("StrProjectName", Culture);

        /// <summary>
        /// Looks up a localized string similar to Not available.
        /// </summary>
        internal static string StrQualityIsNotAvailable => ResourceManager.GetString("StrQualityIsNotAvailable", Culture);

        /// <summary>
        /// Looks up a localized string similar to Not OK.
        /// </summary>
        internal static string StrQualityIsNotOk => ResourceManager.GetString("StrQualityIsNotOk", Culture);

        /// <summary>
        /// Looks up a localized string similar to OK.
        /// </summary>
        internal static string StrQualityIsOk => ResourceManager.GetString("StrQualityIsOk", Culture);

        /// <summary>
        /// Looks up a localized string similar to Quality.
        /// </summary>
        internal static string StrQualityObserver => ResourceManager.GetString("StrQualityObserver", Culture);

        /// <summary>
        /// Looks up a localized string similar to Quality.
        /// </summary>
        internal static string StrQualityResult => ResourceManager.GetString("StrQualityResult", Culture);

        /// <summary>
        /// Looks up a localized string similar to Overrun.
        /// </summary>
        internal static string StrRangeOverrun => ResourceManager.GetString("StrRangeOverrun", Culture);

        /// <summary>
        /// Looks up a localized string similar to Underrun.
        /// </summary>
        internal static string StrRangerUnderrun => ResourceManager.GetString("StrRangerUnderrun", Culture);

        /// <summary>
        /// Looks up a localized string similar to Relevance.
        /// </summary>
        internal static string StrRelevance => ResourceManager.GetString("StrRelevance", Culture);

        /// <summary>
        /// Looks up a localized string similar to Choose the lists that the report contains..
        /// </summary>
        internal static string StrRep_LabelInfo => ResourceManager.GetString("StrRep_LabelInfo", Culture);

        /// <summary>
        /// Looks up a localized string similar to Observers.
        /// </summary>
        internal static string StrRep_ListObserver => ResourceManager.GetString("StrRep_ListObserver", Culture);

        /// <summary>
        /// Looks up a localized string similar to Parameters.
        /// </summary>
        internal static string StrRep_ListParameters => ResourceManager.GetString("StrRep_ListParameters", Culture);

        /// <summary>
        /// Looks up a localized string similar to Tolerances.
        /// </summary>
        internal static string StrRep_ListTolerances => ResourceManager.GetString("StrRep_ListTolerances", Culture);

        /// <summary>
        /// Looks up a localized string similar to Process result details.
        /// </summary>
        internal static string StrRep_PressResultDetaillist => ResourceManager.GetString("StrRep_PressResultDetaillist", Culture);

        /// <summary>
        /// Looks up a localized string similar to {0} - Report settings.
        /// </summary>
        internal static string StrReportSettingsTitle => ResourceManager.GetString("StrReportSettingsTitle", Culture);

        /// <summary>
        /// Looks up a localized string similar to Right.
        /// </summary>
        internal static string StrRight => ResourceManager.GetString("StrRight", Culture);

        /// <summary>
        /// Looks up a localized string similar to S(Fmax).
        /// </summary>
        internal static string StrSFmax => ResourceManager.GetString("StrSFmax", Culture);

        /// <summary>
        /// Looks up a localized string similar to {0} contains all words.
        /// </summary>
        internal static string StrSearchCriteriaTextContainsAll => ResourceManager.GetString("StrSearchCriteriaTextContainsAll", Culture);

        /// <summary>
        /// Looks up a localized string similar to {0} contains any word.
        /// </summary>
        internal static string StrSearchCriteriaTextContainsAny => ResourceManager.GetString("StrSearchCriteriaTextContainsAny", Culture);

        /// <summary>
        /// Looks up a localized string similar to Match case.
        /// </summary>
        internal static string StrSearchCriteriaUpperLowerCaseConsider => ResourceManager.GetString("StrSearchCriteriaUpperLowerCaseConsider", Culture);

        /// <summary>
        /// Looks up a localized string similar to Search in progress.
        /// </summary>
        internal static string StrSearchInProgress => ResourceManager.GetString("StrSearchInProgress", Culture);

        /// <summary>
        /// Looks up a localized string similar to Search result.
        /// </summary>
        internal static string StrSearchResult => ResourceManager.GetString("StrSearchResult", Culture);

        /// <summary>
        /// Looks up a localized string similar to Smax.
        /// </summary>
        internal static string StrSmax => ResourceManager.GetString("StrSmax", Culture);

        /// <summary>
        /// Looks up a localized string similar to Stroke tolerance.
        /// </summary>
        internal static string StrStrokeTolerance => ResourceManager.GetString("StrStrokeTolerance", Culture);

        /// <summary>
        /// Looks up a localized string similar to Observer quality.
        /// </summary>
        internal static string StrSumQualityObserver => ResourceManager.GetString("StrSumQualityObserver", Culture);

        /// <summary>
        /// Looks up a localized string similar to Details.
        /// </summary>
        internal static string StrTabTitleDetails => ResourceManager.GetString("StrTabTitleDetails", Culture);

        /// <summary>
        /// Looks up a localized string similar to Export settings.
        /// </summary>
        internal static string StrTabTitleExportProperties => ResourceManager.GetString("StrTabTitleExportProperties", Culture);

        /// <summary>
        /// Looks up a localized string similar to Sort.
        /// </summary>
        internal static string StrTabTitleSort => ResourceManager.GetString("StrTabTitleSort", Culture);

        /// <summary>
        /// Looks up a localized string similar to To.
        /// </summary>
        internal static string StrToUpper => ResourceManager.GetString("StrToUpper", Culture);

        /// <summary>
        /// Looks up a localized string similar to Tolerance.
        /// </summary>
        internal static string StrToleranceId => ResourceManager.GetString("StrToleranceId", Culture);

        /// <summary>
        /// Looks up a localized string similar to Inverted.
        /// </summary>
        internal static string StrToleranceLogicInverted => ResourceManager.GetString("StrToleranceLogicInverted", Culture);

        /// <summary>
        /// Looks up a localized string similar to Normal.
        /// </summary>
        internal static string StrToleranceLogicNormal => ResourceManager.GetString("StrToleranceLogicNormal", Culture);

        /// <summary>
        /// Looks up a localized string similar to Tolerance offset.
        /// </summary>
        internal static string StrToleranceOffset => ResourceManager.GetString("StrToleranceOffset", Culture);

        /// <summary>
        /// Looks up a localized string similar to Always.
        /// </summary>
        internal static string StrToleranceRelevanceAlways => ResourceManager.GetString("StrToleranceRelevanceAlways", Culture);

        /// <summary>
        /// Looks up a localized string similar to Backward stroke only.
        /// </summary>
        internal static string StrToleranceRelevanceBackwardStrokeOnly => ResourceManager.GetString("StrToleranceRelevanceBackwardStrokeOnly", Culture);

        /// <summary>
        /// Looks up a localized string similar to Forward stroke only.
        /// </summary>
        internal static string StrToleranceRelevanceForwardStrokeOnly => ResourceManager.GetString("StrToleranceRelevanceForwardStrokeOnly", Culture);

        /// <summary>
        /// Looks up a localized string similar to Top.
        /// </summary>
        internal static string StrTop => ResourceManager.GetString("StrTop", Culture);

        /// <summary>
        /// Looks up a localized string similar to Total quality.
        /// </summary>
        internal static string StrTotalQuality => ResourceManager.GetString("StrTotalQuality", Culture);

        /// <summary>
        /// Looks up a localized string similar to Collapse all.
        /// </summary>
        internal static string StrTreeContextMenuCollapseNodeRecursively => ResourceManager.GetString("StrTreeContextMenuCollapseNodeRecursively", Culture);

        /// <summary>
        /// Looks up a localized string similar to Expand all.
        /// </summary>
        internal static string StrTreeContextMenuExpandNodeRecursively => ResourceManager.GetString("StrTreeContextMenuExpandNodeRecursively", Culture);

        /// <summary>
        /// Looks up a localized string similar to Hide quality column.
        /// </summary>
        internal static string StrTreeContextMenuHideQualityColumn => ResourceManager.GetString("StrTreeContextMenuHideQualityColumn", Culture);

        /// <summary>
        /// Looks up a localized string similar to Show quality column.
        /// </summary>
        internal static string StrTreeContextMenuShowQualityColumn => ResourceManager.GetString("StrTreeContextMenuShowQualityColumn", Culture);

        /// <summary>
        /// Looks up a localized string similar to Type.
        /// </summary>
        internal static string StrType => ResourceManager.GetString("StrType", Culture);

        /// <summary>
        /// Looks up a localized string similar to [J].
        /// </summary>
        internal static string StrUnit_J => ResourceManager.GetString("StrUnit_J", Culture);

        /// <summary>
        /// Looks up a localized string similar to [N].
        /// </summary>
        internal static string StrUnit_N => ResourceManager.GetString("StrUnit_N", Culture);

        /// <summary>
        /// Looks up a localized string similar to [mm].
        /// </summary>
        internal static string StrUnit_mm => ResourceManager.GetString("StrUnit_mm", Culture);

        /// <summary>
        /// Looks up a localized string similar to User.
        /// </summary>
        internal static string StrUserName => ResourceManager.GetString("StrUserName", Culture);

        /// <summary>
        /// Looks up a localized string similar to User role.
        /// </summary>
        internal static string StrUserRole => ResourceManager.GetString("StrUserRole", Culture);

        /// <summary>
        /// Looks up a localized string similar to Value.
        /// </summary>
        internal static string StrValue => ResourceManager.GetString("StrValue", Culture);

        /// <summary>
        /// Looks up a localized string similar to Version {0}.
        /// </summary>
        internal static string StrVersionInformation => ResourceManager.GetString("StrVersionInformation", Culture);

        /// <summary>
        /// Looks up a localized string similar to Work integral.
        /// </summary>
        internal static string StrWorkIntegral => ResourceManager.GetString("StrWorkIntegral", Culture);

        /// <summary>
        /// Looks up a localized string similar to Curve file.
        /// </summary>
        internal static string Str_ExpCont_CurveFile => ResourceManager.GetString("Str_ExpCont_CurveFile", Culture);

        /// <summary>
        /// Looks up a localized string similar to Curve file (CSV).
        /// </summary>
        internal static string Str_ExpCont_CurveFile_CSV => ResourceManager.GetString("Str_ExpCont_CurveFile_CSV", Culture);

        /// <summary>
        /// Looks up a localized string similar to Observers.
        /// </summary>
        internal static string Str_ExpCont_Observers => ResourceManager.GetString("Str_ExpCont_Observers", Culture);

        /// <summary>
        /// Looks up a localized string similar to Parameters.
        /// </summary>
        internal static string Str_ExpCont_Parameters => ResourceManager.GetString("Str_ExpCont_Parameters", Culture);

        /// <summary>
        /// Looks up a localized string similar to Process result.
        /// </summary>
        internal static string Str_ExpCont_ProcessResult => ResourceManager.GetString("Str_ExpCont_ProcessResult", Culture);

        /// <summary>
        /// Looks up a localized string similar to Tolerance file.
        /// </summary>
        internal static string Str_ExpCont_TolFile => ResourceManager.GetString("Str_ExpCont_TolFile", Culture);

        /// <summary>
        /// Looks up a localized string similar to Tolerances.
        /// </summary>
        internal static string Str_ExpCont_Tolerances => ResourceManager.GetString("Str_ExpCont_Tolerances", Culture);

        /// <summary>
        /// Looks up a localized string similar to Export content.
        /// </summary>
        internal static string Str_GroupB_ExpContent => ResourceManager.GetString("Str_GroupB_ExpContent", Culture);

        /// <summary>
        /// Looks up a localized string similar to Further result files.
        /// </summary>
        internal static string Str_GroupB_ExpContent_FurtherResult => ResourceManager.GetString("Str_GroupB_ExpContent_FurtherResult", Culture);

        /// <summary>
        /// Looks up a localized string similar to Parameter name.
        /// </summary>
        internal static string StraParameterName => ResourceManager.GetString("StraParameterName", Culture);

        /// <summary>
        /// Looks up a localized string similar to Process preset.
        /// </summary>
        internal static string TaskBarGroupProcessPreset => ResourceManager.GetString("TaskBarGroupProcessPreset", Culture);

        /// <summary>
        /// Looks up a localized string similar to Process results.
        /// </summary>
        internal static string TaskBarGroupProcessResult => ResourceManager.GetString("TaskBarGroupProcessResult", Culture);

        /// <summary>
        /// Looks up a localized string similar to System events.
        /// </summary>
        internal static string TaskBarGroupSystemEvent => ResourceManager.GetString("TaskBarGroupSystemEvent", Culture);

        /// <summary>
        /// Looks up a localized string similar to Save export file.
        /// </summary>
        internal static string TitleSaveExport => ResourceManager.GetString("TitleSaveExport", Culture);

        /// <summary>
        /// Looks up a localized string similar to Save search template.
        /// </summary>
        internal static string TitleSaveQueryTemplate => ResourceManager.GetString("TitleSaveQueryTemplate", Culture);

        /// <summary>
        /// Looks up a localized string similar to Several words are separated by blanks..
        /// </summary>
        internal static string ToolTipSearchTextInput => ResourceManager.GetString("ToolTipSearchTextInput", Culture);

        /// <summary>
        /// The image AboutDialog (blank placeholder, 32 x 32).
        /// </summary>
        internal static Bitmap AboutDialog => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(32);

        /// <summary>
        /// The image AxisSymbol16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap AxisSymbol16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image Ident1_16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap Ident1_16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image Ident2_16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap Ident2_16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image Ident3_16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap Ident3_16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image Ident4_16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap Ident4_16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image ObserverPressOperationRelated16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ObserverPressOperationRelated16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image ObserverTimeRelated16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ObserverTimeRelated16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image ObserverWorkpieceRelated16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ObserverWorkpieceRelated16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image ParameterAxis16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ParameterAxis16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image ParameterNoAxis16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ParameterNoAxis16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image PressResultNotOk16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap PressResultNotOk16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image PressResultOk16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap PressResultOk16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image Project16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap Project16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image TotalResultNotAvailable16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap TotalResultNotAvailable16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image ZentanorSortAscend16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ZentanorSortAscend16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image ZentanorSortDescend16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ZentanorSortDescend16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);

        /// <summary>
        /// The image ZentanorSymbol16 (blank placeholder, 16 x 16).
        /// </summary>
        internal static Bitmap ZentanorSymbol16 => global::EvmeVan.Db.Frontend.Properties.BlankImage.Create(16);
    }
}
