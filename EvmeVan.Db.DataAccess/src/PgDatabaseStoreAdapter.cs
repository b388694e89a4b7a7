/*
 * Persists press-controller configuration, product data and process results. Some of it goes into
 * PostgreSQL rows through entity mappers, and some into XML files in a shared settings and export
 * folder tree. The ReadSettings methods resolve the shared data folder and its settings subfolder
 * and must run before any method that uses those paths; the data-storage variant also loads the
 * export configuration and creates the export service that result exports call. The controller
 * administration file is read and written with up to five attempts 100 ms apart, and every status
 * update rewrites the whole file. CheckImport picks the single import file per host and caches it
 * with the import configuration for the later import helpers, while product and result objects are
 * rebuilt by joining value files with definition files by id.
 */
namespace EvmeVan.Db.DataAccess {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using EvmeVan.Db.Common;
    using EvmeVan.Db.DataAccess.EntitiesMapper;
    using EvmeVan.Db.QueryTemplateModel;
    using EvmeVan.Db.Services;
    using EvmeVan.EntityModel;
    using EvmeVan.EntityModel.Chronological;
    using EvmeVan.EntityModel.ProcessPreset;
    using EvmeVan.EntityModel.ProcessResult;
    using log4net;
    using Npgsql;
    using EvmeVan.Utilities;
    using System.IO;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using EvmeVan.Db.Services.DataExport;

    /// <summary>
    /// An adapter for PostgreSQL datbase store operations.
    /// </summary>
    internal class PgDatabaseStoreAdapter {

        /// <summary>
        /// Loads no configuration. ReadSettings_For_Administration or ReadSettings_For_DataStorage
        /// must run before any method that uses the settings folder, and CheckImport must run
        /// before the import helpers.
        /// </summary>
        internal PgDatabaseStoreAdapter() {
        }

        #region internal methods

        /// <summary>
        /// Reads all settings for the extended administration
        /// </summary>
        public void ReadSettings_For_Administration() {
            // _commonData_FolderPath is static, so this assignment changes the path for every
            // adapter instance, including the path CreateAndStoreProductDataPackage uses in mode
            // 1.
            _commonData_FolderPath = ImpExpToolkit.GetCommonDataFolderPath_();
            _controllerAdmin_FolderPath = Path.Combine(_commonData_FolderPath, ImpExpToolkit.SettingsFolderName);
            Logger.Debug("PgDatabaseStoreAdapter, read the path for the controller administration file " + _controllerAdmin_FolderPath);
            // Creates the settings folder if it is missing, so later reads and writes of the
            // controller administration file find a directory.
            CheckSettingFolderPath();
        }

        /// <summary>
        /// Reads all settings for data management
        /// </summary>
        public void ReadSettings_For_DataStorage() {
            _commonData_FolderPath = ImpExpToolkit.GetCommonDataFolderPath_();
            _controllerAdmin_FolderPath = Path.Combine(_commonData_FolderPath, ImpExpToolkit.SettingsFolderName);
            String settingsFolder = _controllerAdmin_FolderPath;
            Logger.Debug("PgDatabaseStoreAdapter, read the path for the export configuration file " + settingsFolder);
            CheckSettingFolderPath();
            // Loads _exportProps from the export settings file in the settings folder, writing a
            // default file there first if none exists, and makes sure the configured result folder
            // exists.
            ReadExportConfiguration_NT(settingsFolder);
            // The export service is created only here. Both StorePressResultPackage_Exp and
            // StoreIndependentResultPackage_Exp call it, so they depend on this method having run
            // on the same instance.
            _dataExportService = new DataExportService();
        }
        /// <summary>
        /// Delegates the whole database check to PgDatabaseAdapterUtil and returns its result
        /// unchanged; no field of this adapter is involved.
        /// </summary>
        internal DatabaseAccessResult Check() {
            DatabaseAccessResult result;
            result = PgDatabaseAdapterUtil.IsValidDatabase_NT();


            return result;
        }


        /// <summary>
        /// Looks up the stored connection flag for one controller by comparing host names with the
        /// entries of the controller administration file. If several entries share the host name,
        /// the last one wins. If none matches, or the file does not exist, the result reports not
        /// connected. Any failure, including a DataAccessException from the load, is logged and
        /// rethrown wrapped in a new DataAccessException built from the resource message.
        /// </summary>
        internal ConnectionStateStatusEntry GetConnectionStateStatus(EvmeVan.EntityModel.PressControl pressControl) {
            Logger.Debug("GetConnectionStateStatus start");
            PressControlConfigurationEntry[] pcce;
            bool isConnected;
            string s;
            ConnectionStateStatusEntry css = null;
            try {
                pcce = LoadPressControlConfiguration_NT();
                isConnected = false;
                foreach (PressControlConfigurationEntry pcc in pcce) {
                    if (pressControl.HostName == pcc.PressControl.HostName) {
                        isConnected = pcc.connection_status;
                    }
                }
                css = new ConnectionStateStatusEntry(pressControl, isConnected);
            }
            catch (Exception ex) {
                s = string.Format(
                  CultureInfo.InvariantCulture, Resources.E_LoadingPressControlConnectionStatus, ex.Message);
                Logger.Error(s);
                throw new DataAccessException(s);
            }
            return css;
        }
        /// <summary>
        /// Returns the entries of the controller administration file in the settings folder, or an
        /// empty array when the file does not exist. A read is tried up to five times with a 100 ms
        /// pause after each failure, so a file that is briefly busy is still read. After five
        /// failures (about 500 ms) it throws. Every exception, including that IOException, leaves
        /// this method as a DataAccessException carrying the formatted resource message.
        /// </summary>
        internal PressControlConfigurationEntry[] LoadPressControlConfiguration_NT() {
            Logger.Debug("Start load press control configuration_NT");
            List<PressControlConfigurationEntry> _pressControlConfigurationEntries;
            string fileName;
            int retries;
            bool readPCC = false;
            string s;
            try {
                _pressControlConfigurationEntries = new List<PressControlConfigurationEntry>();
                // Needs _controllerAdmin_FolderPath from a ReadSettings method; it recreates the
                // folder if it was removed.
                CheckSettingFolderPath();
                fileName = Path.Combine(_controllerAdmin_FolderPath, ImpExpToolkit.ControllerAdmin_File);
                // A missing file is not an error: the retry loop is skipped and the empty list is
                // returned as an empty array.
                if (!String.IsNullOrEmpty(fileName) && File.Exists(fileName)) {
                    retries = 0;
                    while (retries < 5) {
                        readPCC = ReadPressControlConfiguartion_FromFile(fileName, ref _pressControlConfigurationEntries);
                        if (readPCC == false) {
                            System.Threading.Thread.Sleep(100);
                            retries++;
                            Logger.Error("ReadPressControlConfiguration_FromFile: Retry " + retries);
                        }
                        else {
                            // Setting the counter to 5 ends the loop right after a successful
                            // read, without another attempt.
                            retries = 5;
                        }
                    }
                    if (readPCC == false) {
                        throw new IOException("The controller administration file could not be read: " + fileName);
                    }
                }
                return _pressControlConfigurationEntries.ToArray();
            }
            catch (Exception ex) {
                s = string.Format(CultureInfo.InvariantCulture, Resources.E_LoadingPressControlConfiguration, ex.Message);
                Logger.Error(s);
                throw new DataAccessException(s);
            }

        }
        /// <summary>
        /// Deserializes the file into the list the caller passed by ref, replacing it only when
        /// deserialization succeeds. Exceptions are logged and turned into a false return, so the
        /// caller's retry loop decides whether to give up.
        /// </summary>
        private bool ReadPressControlConfiguartion_FromFile(string fileName, ref List<PressControlConfigurationEntry> pressControlConfigurationEntries) {
            bool isOk = false;
            try {
                Logger.Debug("ReadPressControlConfiguartion_FromFile start");
                pressControlConfigurationEntries = XmlToolkit.DeserializeObjectFromFile<List<PressControlConfigurationEntry>>(fileName);
                isOk = true;
            }
            catch (Exception ex) {
                Logger.Error("ReadPressControlConfiguartion_FromFile: " + ex.Message);
            }


            Logger.Debug("ReadPressControlConfiguartion_FromFile end");
            return isOk;
        }

        internal void SavePressControlConfiguration(PressControlConfigurationEntry pressControlConfigurationEntry,
                                                      SystemTimestamp configurationUpdate) {
            try {
                Logger.Debug("Empty function SavePressControlConfiguration()");
            }
            catch (Exception ex) {
                throw new DataAccessException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Rewrites the controller administration file from the given configuration. Each entry's
        /// connection flag is first taken from the file's current content, so saving a
        /// configuration does not reset the stored status; GetConnectionStateStatus reloads the
        /// file once per entry. Entries that are not registered are left out and so vanish from the
        /// file. Writing is tried five times, 100 ms apart, and a DataAccessException is thrown if
        /// all five attempts fail.
        /// </summary>
        internal void SavePressControlConfiguration_NT(PressControlConfiguration pressControlConfiguration) {
            List<PressControlConfigurationEntry> pressControlConfigurationEntries = new List<PressControlConfigurationEntry>();
            ConnectionStateStatusEntry css;
            Boolean isConnected;

            foreach (PressControlConfigurationEntry pcce in pressControlConfiguration.Entries) {

                // Throws a DataAccessException if the file cannot be read, which aborts the save
                // before anything is written.
                css = GetConnectionStateStatus(pcce.PressControl);
                isConnected = false;
                if (css != null) {
                    isConnected = css.IsConnected;
                }
                // The flag is written into the caller's own entry object, since that same object
                // is what gets added to the list and serialized.
                pcce.connection_status = isConnected;
                // only registered controllers are written
                if (pcce.IsRegistered == true) {
                    pressControlConfigurationEntries.Add(pcce);
                }
            }
            // Same retry pattern as the read: wait 100 ms and retry after a failure, up to five
            // attempts; i = 5 exits the loop after a success.
            var i = 0;
            bool writeConfig = false;
            while (i < 5) {
                writeConfig = WritePressControlConfiguration_ToFile(pressControlConfigurationEntries.ToArray());
                if (writeConfig == false) {
                    System.Threading.Thread.Sleep(100);
                    i++;
                    Logger.Error("WritePressControlConfiguration_ToFile: Retry " + i);
                }
                else {
                    i = 5;
                }
            }
            if (writeConfig == false) {
                throw new DataAccessException("The controller administration file could not be written.");
            }
        }
        /// <summary>
        /// Serializes the entire array over the controller administration file, so whatever the
        /// caller passes becomes the complete file content. Errors are logged and reported as false
        /// for the retry loops in the callers.
        /// </summary>
        private bool WritePressControlConfiguration_ToFile(PressControlConfigurationEntry[] pressControlConfigurationEntries) {

            bool isOk = false;
            try {
                Logger.Debug("WritePressControlConfiguration_ToFile start");
                String fileName = Path.Combine(_controllerAdmin_FolderPath, ImpExpToolkit.ControllerAdmin_File);
                XmlToolkit.SerializeObjectToFile<PressControlConfigurationEntry[]>(pressControlConfigurationEntries, fileName);
                isOk = true;
            }
            catch (Exception ex) {
                Logger.Error("WritePressControlConfiguration_ToFile: " + ex.Message);
            }
            Logger.Debug("WritePressControlConfiguration_ToFile end");
            return isOk;
        }

        /// <summary>
        /// Grants the domain users group, resolved by SID from the current user's account domain,
        /// Modify rights inherited by files and subfolders. It then adds a FullControl rule with
        /// InheritanceFlags.None and PropagationFlags.InheritOnly. Each rule is applied with
        /// SetAccessControl right after it is added. The method returns true unless an exception
        /// escapes.
        /// </summary>
        private bool SetRightsForDataFolder(string dataFolderPath) {

            //For SID of USERS Group
            SecurityIdentifier localSID = WindowsIdentity.GetCurrent().User.AccountDomainSid;
            // AccountDomainUsersSid needs the domain SID as its second argument; translating the
            // result to an NTAccount gives the account reference used in both access rules.
            SecurityIdentifier usersSid = new SecurityIdentifier(WellKnownSidType.AccountDomainUsersSid, localSID);
            NTAccount usersAccount = (NTAccount)usersSid.Translate(typeof(NTAccount));

            DirectoryInfo dInfo = new DirectoryInfo(dataFolderPath);
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            dSecurity.AddAccessRule(new FileSystemAccessRule(usersAccount, FileSystemRights.Modify,
                InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow));
            dInfo.SetAccessControl(dSecurity);
            dSecurity.AddAccessRule(new FileSystemAccessRule(usersAccount, FileSystemRights.FullControl,
              InheritanceFlags.None, PropagationFlags.InheritOnly, AccessControlType.Allow));
            dInfo.SetAccessControl(dSecurity);
            return true;
        }

        /// <summary>
        /// Applies the same two rules as SetRightsForDataFolder, but identifies the group by the
        /// account name string "Users" instead of by a SID.
        /// </summary>
        private bool SetRightsForDataFolder_old(string dataFolderPath) {
            DirectoryInfo dInfo = new DirectoryInfo(dataFolderPath);
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            dSecurity.AddAccessRule(new FileSystemAccessRule("Users", FileSystemRights.Modify,
                InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow));
            dInfo.SetAccessControl(dSecurity);
            dSecurity.AddAccessRule(new FileSystemAccessRule("Users", FileSystemRights.FullControl,
              InheritanceFlags.None, PropagationFlags.InheritOnly, AccessControlType.Allow));
            dInfo.SetAccessControl(dSecurity);
            return true;
        }
        /// <summary>
        /// Updates the stored connection flag or data-acquisition flag of every entry whose host
        /// name matches, depending on which subclass the status entry is. It then rewrites the
        /// whole file with all loaded entries, registered or not. Writing is retried five times,
        /// 100 ms apart; unlike SavePressControlConfiguration_NT, this method does not throw when
        /// all attempts fail and only logs each retry. Load failures and other exceptions are
        /// logged and rethrown as a DataAccessException with the original as inner exception.
        /// </summary>
        internal void SavePressControlStatus_NT(PressControlStatusEntry pressControlStatusEntry,
                                                SystemTimestamp systemTimestamp,
                                                Timestamp prcdbTimestamp) {
            try {
                Logger.Debug("SavePressControlStatus_NT start " + pressControlStatusEntry.PressControl.HostName);
                PressControlConfigurationEntry[] pcce = LoadPressControlConfiguration_NT();
                ConnectionStateStatusEntry css;
                DataAcquisitionStateStatusEntry dss;

                foreach (PressControlConfigurationEntry pcc in pcce) {
                    if (pressControlStatusEntry.PressControl.HostName == pcc.PressControl.HostName) {
                        // The as-casts let one method handle both status kinds; an entry of any
                        // other status type matches the host but changes no flag.
                        css = pressControlStatusEntry as ConnectionStateStatusEntry;
                        dss = pressControlStatusEntry as DataAcquisitionStateStatusEntry;
                        if (css != null) {
                            pcc.connection_status = css.IsConnected; ;
                        }
                        if (dss != null) {
                            pcc.data_acquisition_status = dss.IsDataAcquisitionActive;
                        }
                    }
                }
                var i = 0;
                while (i < 5) {
                    bool writeConfig = WritePressControlConfiguration_ToFile(pcce);
                    if (writeConfig == false) {
                        System.Threading.Thread.Sleep(100);
                        i++;
                        Logger.Error("WritePressControlConfiguration_ToFile: Retry " + i);
                    }
                    else {
                        i = 5;
                    }
                }

            }
            catch (Exception ex) {
                Logger.Error("SavePressControlStatus_NT: " + ex.Message);
                throw new DataAccessException(ex.Message, ex);
            }
            Logger.Debug("SavePressControlStatus_NT end "+ pressControlStatusEntry.PressControl.HostName);
        }


        /// <summary>
        /// Only systemDataSet is passed on; the current time serves as the start point for the
        /// elapsed-time logs in the private overload.
        /// </summary>
        internal void StoreDataSet_Exp(PressControl pressControl, SystemDataSet systemDataSet,
                                          Timestamp timestamp) {
            System.DateTime dtBegin = System.DateTime.Now;
            Logger.Debug("internal void StoreDataset_Exp() in PgDatabaseStoreAdapter");
            StoreDataSet_Exp(systemDataSet, dtBegin);
        }
        internal void StorePressControlProperties(PressControl pressControl, PressControlProperties pressControlProperties,
                                                            Timestamp timestamp, bool synchronised) {
        }

        /// <summary>
        /// Converts a received press result into its export form and hands it to the export service
        /// under the controller's host name. _exportLock serializes this with the axis-independent
        /// export, so on one adapter instance the two never run at the same time. The export
        /// configuration is reread on every call, so edits to the settings file apply to the next
        /// result. Requires ReadSettings_For_DataStorage to have created _dataExportService.
        /// </summary>
        internal void StorePressResultPackage_Exp(PressControl pressControl, PressResultPackage pressResultPackage) {
            lock (_exportLock) {
                ProcessResultBase prb;
                DateTime dtBegin;
                DateTime dtEnd;

                dtBegin = DateTime.Now;
                if (pressResultPackage.Axis != null) {
                    Logger.Debug("StorePressResultPackage_Export start for axis: " + pressResultPackage.Axis.ZeroBasedNumber);
                }
                else {
                    Logger.Debug("StorePressResultPackage_Export start no axis");
                }
                try {
                    Logger.Debug("Begin store press result in XML file");
                    // Refreshes _exportProps and recreates the result folder if it has been
                    // removed since the previous call.
                    ReadExportConfiguration_NT(Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), ImpExpToolkit.SettingsFolderName));
                    prb = CreateProcessResult_PressResult(pressResultPackage);
                    Logger.Debug("End store press result in XML file");

                    Logger.Debug("Begin StartExportData_NT");
                    // The third argument is 0 here and 1 in StoreIndependentResultPackage_Exp.
                    _dataExportService.StartExportData_NT(prb, pressControl.HostName, 0, _exportProps);
                    Logger.Debug("End StartExportData_NT");
                }
                catch (Exception ex) {
                    // Failures are logged at fatal level and rethrown as a DataAccessException
                    // that wraps the original exception.
                    string msg = string.Format(CultureInfo.InvariantCulture, Resources.E_StorePressResultPackage, ex.Message);
                    DataAccessException dataAccessException = new DataAccessException(msg, ex);
                    Logger.Fatal(dataAccessException);
                    throw dataAccessException;
                }

                dtEnd = DateTime.Now;
                // Elapsed time in whole milliseconds. Ticks are 100 ns, so a 25,000,000-tick
                // difference divided by TicksPerMillisecond (10,000) logs 2500; integer division
                // drops any fraction.
                Logger.Debug("StorePressResultPackage_Export end milliseconds: " + (dtEnd.Ticks - dtBegin.Ticks) / TimeSpan.TicksPerMillisecond);
            }
        }

        /// <summary>
        /// Follows the same flow as StorePressResultPackage_Exp for results that belong to no axis,
        /// passing 1 as the export kind. There is no try block here, so exceptions from reading the
        /// configuration, the conversion or the export propagate unwrapped. The lock is still
        /// released, because lock expands to try/finally.
        /// </summary>
        internal void StoreIndependentResultPackage_Exp(PressControl pressControl, AxisIndependentResultPackage axisIndependentResultPackage) {
            lock (_exportLock) {
                ProcessResultBase prb;
                DateTime dtBegin;
                DateTime dtEnd;

                dtBegin = DateTime.Now;
                Logger.Debug("StoreIndependentResultPackage_Export start no axis");

                Logger.Debug("Begin store independent press result in XML file");
                ReadExportConfiguration_NT(Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), ImpExpToolkit.SettingsFolderName));
                prb = CreateProcessResult_AxisIndResult(axisIndependentResultPackage);

                Logger.Debug("Begin StartExport_Independent");
                _dataExportService.StartExportData_NT(prb, pressControl.HostName, 1, _exportProps);
                Logger.Debug("End StartExport_Independent");
                Logger.Debug("End store independent press result in XML file");

                dtEnd = DateTime.Now;
                Logger.Debug("StoreIndependentResultPackage_Export end milliseconds: " + (dtEnd.Ticks - dtBegin.Ticks) / TimeSpan.TicksPerMillisecond);
            }
        }

        /// <summary>
        /// Serializes the project and data set as a press result package in mode 1: the current
        /// project configuration file under the shared data folder, in a subfolder named after the
        /// project's own controller host.
        /// </summary>
        internal void StoreProject_Exp(PressControl pressControl, Project project,
                                         SystemDataSet dataSet, Timestamp timestamp, bool synchronised) {
            Logger.Debug("Function 'StoreProject_Exp', stores the product data package and the axis configuration");
            CreateAndStoreProductDataPackage(project, dataSet, 1);

        }

        /// <summary>
        /// Builds the same package in mode 0, written to the path named by the product data export
        /// configuration.
        /// </summary>
        internal void StoreProductDataPackage(PressControl pressControl, Project project, SystemDataSet dataSet, Timestamp timestamp, bool synchronised) {
            Logger.Debug("internal void StoreProductDataPackage(...) in PgDatabaseStoreAdapter");
            StoreProductData(project, dataSet, DateTime.Now);
        }

       
        /// <summary>
        /// Runs the automatic import check on the file CheckImport selected and returns the
        /// service's result code. CheckImport must run first, because it sets _importProps and
        /// _importFileName, which this method only reads. CheckImport stores the path that
        /// Directory.GetFiles returns, and Path.Combine discards earlier parts when a later part is
        /// rooted. So with an absolute import directory, the combined path is simply that file.
        /// </summary>
        internal int CheckImportData(PressControl pressControl) {
            int retval = 0;
            
            Logger.Debug("CheckImportData in PgDatabaseStroreAdapter " + pressControl.HostName);
            DataExportService dataExportService = new DataExportService();
            string file = Path.Combine(_importProps.ImportDir, pressControl.HostName, _importFileName);
            retval = dataExportService.StartImportDataCheck_Auto(1, file, pressControl.HostName);
            
            return retval;
        }

        /// <summary>
        /// Reloads the import configuration, looks for XML files in the import directory's
        /// subfolder named after the controller's host, and caches the result in _importFileName.
        /// Return codes: 0 means exactly one file, whose path is cached; 1 means no file and none
        /// required; -4 means no file although Imp_FileMustExist is set; -2 means more than one
        /// file; -3 means the host folder does not exist. Every nonzero case caches the name
        /// NoFile.xml.
        /// </summary>
        internal int CheckImport(PressControl pressControl) {
            int retval = 0;
            int count = 0;

            this.ReadImportConfiguration(Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), ImpExpToolkit.SettingsFolderName));
            String workingDir = _importProps.ImportDir;
            
            string actPressControlFolder = Path.Combine(workingDir, pressControl.HostName);
            Logger.Debug("Import directory base: " + actPressControlFolder);
            
            DirectoryInfo di = new DirectoryInfo(actPressControlFolder);

            if (di.Exists == true) {
                // Only the top level of the host folder is searched, with the *.xml pattern;
                // subfolders are not looked at.
                string[] entries = Directory.GetFiles(actPressControlFolder, "*.xml");
                foreach (var entry in entries) {
                    Logger.Debug("Entry file name: " + entry);
                    count++;
                }
                switch (count) {
                    case 0:
                        if (_importProps.Imp_FileMustExist == true) {
                            _importFileName = "NoFile.xml";
                            retval = -4;
                        }
                        else {
                            _importFileName = "NoFile.xml";
                            retval = 1; // no file
                        }
                        break;
                    case 1:
                        _importFileName = entries[0];
                        retval = 0;
                        break;
                    default:
                        _importFileName = "NoFile.xml";
                        retval = -2; // multiple files are not allowed
                        break;
                }
                Logger.Debug("Import file name: " + _importFileName);
            }
            else {
                Logger.Debug("Import path doesn't exist!");
                _importFileName = "NoFile.xml";
                retval = -3; // import path/hostname doesn't exist
            }
            return retval;
        }
        internal ToleranceFile ReadToleranceFile(PressControl pressControl, Axis axis,
                                                   Timestamp timestamp, int mode) {
            ToleranceFile toleranceFile = null;
            Logger.Debug("ReadToleranceFile(), empty function");
            return toleranceFile;
        }

        /// <summary>
        /// Reads the tolerance files of a press result package.
        /// </summary>
        internal ToleranceFile[] ReadToleranceFileArray(PressControl pressControl,
                                                         Timestamp timestamp, int mode) {
            ToleranceFile[] toleranceFile = null;
            string mfile;
            ProductDataExportConfiguration parseProps;

            // Mode 0 reads the package that StoreProductDataPackage writes at the product data
            // export path. Any other mode reads the file chosen by CheckImport, which must have
            // run first.
            if (mode == 0) {
                // use parser for import and export
                parseProps = ImpExpToolkit.ReadProductDataExportConfiguration_();
                mfile = Path.Combine(parseProps.SrcDestPath, parseProps.HostName, parseProps.ProductName + ImpExpToolkit.extXML);
            }
            else {
                mfile = Path.Combine(_importProps.ImportDir, pressControl.HostName, _importFileName);
            }

            Logger.Debug("Dateiname: " + mfile + "  Hostname: " + pressControl.HostName);
            // A missing file or a deserialization error propagates to the caller; the whole press
            // result package is read only to take its tolerance file array.
            PressResultPackage prp = XmlToolkit.DeserializeObjectFromFile<PressResultPackage>(mfile);
            toleranceFile = prp.ToleranceFileArray.GetToleranceFiles();
            return toleranceFile;
        }

        /// <summary>
        /// Reads the parameters of a press result package.
        /// </summary>
        internal Parameter[] ReadParameterFile(PressControl pressControl,
                                                         Timestamp timestamp, int mode) {
            Parameter[] parameter = null;
            Parameter[] parameter_axisIndependent = null;
            string mfile;

            // Uses the same path choice as ReadToleranceFileArray: the export file in mode 0,
            // otherwise the cached import file.
            if (mode == 0) {
                ProductDataExportConfiguration parseProps = ImpExpToolkit.ReadProductDataExportConfiguration_();
                mfile = Path.Combine(parseProps.SrcDestPath, parseProps.HostName, parseProps.ProductName + ImpExpToolkit.extXML);
            }
            else {
                mfile = Path.Combine(_importProps.ImportDir, pressControl.HostName, _importFileName);
            }

            PressResultPackage prp = XmlToolkit.DeserializeObjectFromFile<PressResultPackage>(mfile);
            parameter = prp.GetRelatedParameters();
            parameter_axisIndependent = prp.GetAxisIndependentRelatedParameters();

            // Axis-related parameters come first and axis-independent ones follow, each group
            // keeping its order from the package.
            List<Parameter> allParams = new List<Parameter>();

            for (int i = 0; i < parameter.Length; i++) {
                allParams.Add(parameter[i]);
            }

            for (int i = 0; i < parameter_axisIndependent.Length; i++) {
                allParams.Add(parameter_axisIndependent[i]);
            }

            return allParams.ToArray(); ;
        }

        /// <summary>
        /// Deletes the cached import file only when the import configuration asks for it; the
        /// method returns true in both cases. It needs CheckImport to have set _importProps and
        /// _importFileName.
        /// </summary>
        internal bool DeleteImportedFile(PressControl pressControl) {
            if (_importProps.Imp_DeleteImportedFile == true) {
                string file = Path.Combine(_importProps.ImportDir, pressControl.HostName, _importFileName);
                FileToolkit.DeleteFile(file);
                Logger.Debug("The file was deleted: " + file);
            }
            return true;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Inserts one axis row for the project through AxisMapper and returns the id from
        /// StoreRow. Callers use that id to link tolerance files and parameter or observer
        /// definitions to the axis. Any error becomes a DataAccessException with the resource
        /// message and the original as inner exception.
        /// </summary>
        private static long StoreAxis(NpgsqlConnection connection, Axis axis,
                                        long projectId) {
            AxisMapper axisMapper = new AxisMapper();

            axisMapper.Axis = axis;
            axisMapper.ProjectId = projectId;
            try {
                return axisMapper.StoreRow(connection);
            }
            catch (Exception ex) {
                string message = string.Format(CultureInfo.InvariantCulture, Resources.E_StoreAxis, ex.Message);
                Logger.Error(message);
                throw new DataAccessException(message, ex);
            }
        }

        /// <summary>
        /// For each axis in the configuration, stores the axis row. When the project has parameter
        /// definitions for that axis, it stores them under the new axis id. A null configuration
        /// stores nothing.
        /// </summary>
        private static void StoreAxisConfiguration(NpgsqlConnection connection,
                                                     AxisConfiguration axisConfiguration,
                                                     Project project, long projectId) {
            if (axisConfiguration != null) {
                foreach (Axis axis in axisConfiguration) {
                    long axisId = StoreAxis(connection, axis, projectId);

                    if (project.ParameterDefinitionPackage != null) {
                        ParameterDefinitionFile parameterDefinitionFile = project.ParameterDefinitionPackage.GetParameterDefinitionFile(axis);

                        if (parameterDefinitionFile != null) {
                            StoreParameterDefinitionFile(connection, parameterDefinitionFile, projectId, axisId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a data set of an existing project in a fixed order: the data set row, then
        /// tolerances, parameter values and settings (each skipped when null), and last the system
        /// data set row that ties the data set id to the project. A projectId of 0 is rejected with
        /// ArgumentNullException before anything is written. Each step logs the time since
        /// startTime as ticks divided by 10000.0, so 123,456 ticks prints as "  12.35" in the
        /// seven-wide, two-decimal format.
        /// </summary>
        private static void StoreDataSet(NpgsqlConnection connection, SystemDataSet systemDataSet,
                                           long projectId, DateTime startTime) {
            if (projectId == 0) {
                throw new ArgumentNullException("projectId");
            }

            DataSetMapper datasetMapper = new DataSetMapper();
            long datasetId;
            SystemDataSetMapper systemDataSetMapper;

            datasetMapper.SystemDataSet = systemDataSet;
            datasetMapper.ProjectId = projectId;
            // The data set id returned here is what the final system data set row links to.
            datasetId = datasetMapper.StoreRow(connection);
            Logger.Debug(string.Format(CultureInfo.InvariantCulture,
              "{0,7:F2} ms StoreDataSet after datasetMapper.StoreRow", (DateTime.Now.Ticks - startTime.Ticks) / 10000.0));
            if (systemDataSet.TolerancePackage != null)
                StoreTolerancePackage(connection, systemDataSet.TolerancePackage, projectId);
            Logger.Debug(string.Format(CultureInfo.InvariantCulture,
              "{0,7:F2} ms StoreDataSet after StoreTolerancePackage", (DateTime.Now.Ticks - startTime.Ticks) / 10000.0));
            if (systemDataSet.ParameterValuePackage != null)
                StoreParameterValuepackage(connection, systemDataSet.ParameterValuePackage, projectId);
            Logger.Debug(string.Format(CultureInfo.InvariantCulture,
              "{0,7:F2} ms StoreDataSet after StoreParameterValuepackage", (DateTime.Now.Ticks - startTime.Ticks) / 10000.0));
            // Settings come after the tolerance package, which stores axis rows; StoreSettings
            // gets axis ids through FindAxis instead of storing axes itself.
            if (systemDataSet.Settings != null)
                StoreSettings(connection, systemDataSet.Settings, projectId);
            Logger.Debug(string.Format(CultureInfo.InvariantCulture,
              "{0,7:F2} ms StoreDataSet after StoreSettings", (DateTime.Now.Ticks - startTime.Ticks) / 10000.0));
            systemDataSetMapper = new SystemDataSetMapper();
            systemDataSetMapper.DatasetId = datasetId;
            systemDataSetMapper.ProjectId = projectId;
            systemDataSetMapper.StoreRow(connection);
            Logger.Debug(string.Format(CultureInfo.InvariantCulture,
              "{0,7:F2} ms StoreDataSet after systemDataSetMapper.StoreRow", (DateTime.Now.Ticks - startTime.Ticks) / 10000.0));
        }
        /// <summary>
        /// Builds and writes the product data package in mode 0 and logs the elapsed milliseconds
        /// before and after; nothing is written to the database here.
        /// </summary>
        private void StoreProductData(Project project, SystemDataSet systemDataSet, DateTime startTime) {
            Logger.Debug("private static void StoreProductData(...) in PgDatabaseStoreAdapter");
            Logger.Debug(string.Format(CultureInfo.InvariantCulture,
              "{0,7:F2} ms before CreateAndStoreProductDataPackage()", (DateTime.Now.Ticks - startTime.Ticks) / 10000.0));
            CreateAndStoreProductDataPackage(project, systemDataSet, 0);
            Logger.Debug(string.Format(CultureInfo.InvariantCulture,
              "{0,7:F2} ms after CreateAndStoreProductDataPackage()", (DateTime.Now.Ticks - startTime.Ticks) / 10000.0));
        }

        /// <summary>
        /// File-based counterpart of StoreDataSet that uses no database connection: the tolerance
        /// package is written as files, then the parameter value package is walked.
        /// </summary>
        private void StoreDataSet_Exp(SystemDataSet systemDataSet, DateTime startTime) {
            Logger.Debug("private static void StoreDataSet_Exp(...) in PgDatabaseStoreAdapter");
            
            StoreTolerancePackage_Exp(systemDataSet.TolerancePackage);
            Logger.Debug(string.Format(CultureInfo.InvariantCulture,
                "{0,7:F2} ms StoreDataSet after StoreTolerancePackage", (DateTime.Now.Ticks - startTime.Ticks) / 10000.0));

            StoreParameterValuepackage_Exp(systemDataSet.ParameterValuePackage);
            Logger.Debug(string.Format(CultureInfo.InvariantCulture,
                  "{0,7:F2} ms StoreDataSet after StoreParameterValuepackage", (DateTime.Now.Ticks - startTime.Ticks) / 10000.0));
        }
        /// <summary>
        /// Stores one observer row per definition, each through a fresh ObserverMapper carrying the
        /// project id and the axis id (null for definitions that belong to no axis). A null file
        /// throws ArgumentNullException before the try block, so that exception is not wrapped;
        /// mapper errors become DataAccessException.
        /// </summary>
        private static void StoreObserverDefinitionFile(NpgsqlConnection connection,
                                                          ObserverDefinitionFile observerDefinitionFile,
                                                          long projectId, long? axisId) {

            if (observerDefinitionFile == null) {
                throw new ArgumentNullException("observerDefinitionFile");
            }

            ObserverMapper observerMapper;
            string s;

            try {
                foreach (ObserverDefinition od in observerDefinitionFile.GetObserverDefinitions()) {
                    observerMapper = new ObserverMapper();
                    observerMapper.ObserverDefinition = od;
                    observerMapper.ProjectId = projectId;
                    observerMapper.AxisId = axisId;
                    observerMapper.StoreRow(connection);
                }
            }
            catch (Exception ex) {
                s = string.Format(CultureInfo.InvariantCulture, Resources.E_ObserverDefinitionFile, ex.Message);
                Logger.Error(s);
                throw new DataAccessException(s, ex);
            }
        }
        /// <summary>
        /// Stores per-axis observer definitions under axis rows stored here, then the
        /// axis-independent definitions with a null axis id. Every axis in the configuration needs
        /// a definition file, and the package needs an axis-independent one, because
        /// StoreObserverDefinitionFile throws on null. A projectId of 0 is rejected.
        /// </summary>
        private static void StoreObserverDefinitionPackage(NpgsqlConnection connection,
                                                            ObserverDefinitionPackage observerDefinitionPackage,
                                                            long projectId) {
            if (observerDefinitionPackage == null) {
                throw new ArgumentNullException("observerDefinitionPackage");
            }
            if (projectId == 0) {
                throw new ArgumentNullException("projectId");
            }

            if (observerDefinitionPackage.AxisConfiguration != null) {
                for (int i = 0; i < observerDefinitionPackage.AxisConfiguration.AxisCount; i++) {
                    Axis axis = observerDefinitionPackage.AxisConfiguration.GetAxis(i);
                    ObserverDefinitionFile observerDefinitionFile = observerDefinitionPackage.GetObserverDefinitionFile(axis);
                    long axisId = StoreAxis(connection, axis, projectId);

                    StoreObserverDefinitionFile(connection, observerDefinitionFile, projectId, axisId);
                }
            }
            // The axis-independent definitions are stored even when the package has no axis
            // configuration.
            StoreObserverDefinitionFile(connection,
              observerDefinitionPackage.GetObserverDefinitionFile(), projectId, null);
        }
        /// <summary>
        /// Inserts one observer_value row per value with a single INSERT ... SELECT. The observer
        /// id is looked up in the observer table by the value's id and the project, so a value
        /// without a matching observer row inserts nothing and raises no error. The command object
        /// is reused, with its parameters cleared before each value, and the quality is stored as
        /// the enum's name text.
        /// </summary>
        private static void StoreObserverValueFile(NpgsqlConnection connection,
                                                    ObserverValueFile observerValueFile,
                                                    long resultId, long projectId) {
            NpgsqlCommand command;
            string s;

            try {
                command = connection.CreateCommand();

                command.CommandText = @"INSERT INTO observer_value (value,  min_value,  max_value,  quality_observer,  result_id, observer_id)
                                          SELECT :value, :min_value, :max_value, :quality_observer, :result_id, observer_id
                                          FROM    observer
                                          WHERE   id         = :id
                                            AND   project_id = :project_id";

                foreach (ObserverValue ov in observerValueFile.GetObserverValues()) {
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("value", ov.Value);
                    command.Parameters.AddWithValue("min_value", ov.MinimumValue);
                    command.Parameters.AddWithValue("max_value", ov.MaximumValue);
                    command.Parameters.AddWithValue("quality_observer", ov.QualityObserver.ToString());
                    command.Parameters.AddWithValue("result_id", resultId);
                    command.Parameters.AddWithValue("id", ov.Id);
                    command.Parameters.AddWithValue("project_id", projectId);

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex) {
                s = string.Format(CultureInfo.InvariantCulture, Resources.E_StoreOberserverValueFile, ex.Message);
                Logger.Error(s);
                throw new DataAccessException(s, ex);
            }
        }
        /// <summary>
        /// Stores each parameter definition through one reused ParameterMapper whose project id,
        /// axis id and ChangedByUser = false are set once; only the definition and its id change
        /// per row. A null file, a null array or an empty array stores nothing.
        /// </summary>
        private static void StoreParameterDefinitionFile(NpgsqlConnection connection,
                                                          ParameterDefinitionFile parameterDefinitionFile,
                                                          long projectId, long? axisId) {
            if (parameterDefinitionFile != null && parameterDefinitionFile.GetParameterDefinitions() != null &&
              parameterDefinitionFile.GetParameterDefinitions().Length > 0) {

                ParameterMapper parameterMapper = new ParameterMapper();
                string s;

                parameterMapper.ProjectId = projectId;
                parameterMapper.AxisId = axisId;

                parameterMapper.ChangedByUser = false;

                try {
                    foreach (ParameterDefinition p in parameterDefinitionFile.GetParameterDefinitions()) {
                        parameterMapper.ParameterDefinition = p;
                        parameterMapper.Id = p.Id;
                        parameterMapper.StoreRow(connection);
                    }
                }
                catch (Exception ex) {
                    s = string.Format(CultureInfo.InvariantCulture, Resources.E_StoreParameterDefinitionFile, ex.Message);
                    Logger.Error(s);
                    throw new DataAccessException(s, ex);
                }
            }
        }
        /// <summary>
        /// Stores only the axis-independent definition file, with a null axis id; per-axis
        /// definitions are stored by StoreAxisConfiguration.
        /// </summary>
        private static void StoreParameterDefinitionPackage(NpgsqlConnection connection,
                                                             ParameterDefinitionPackage parameterDefinitionPackage,
                                                             long projectId) {

            if (parameterDefinitionPackage != null && parameterDefinitionPackage.GetParameterDefinitionFile() != null) {
                StoreParameterDefinitionFile(connection, parameterDefinitionPackage.GetParameterDefinitionFile(), projectId, null);
            }
        }
        /// <summary>
        /// Writes each non-null parameter value with UpdateRow, using a new mapper per value that
        /// carries the project id and the changedByUser flag. GetParameterValues is called on every
        /// iteration for both the bound and the element. A null file or array fails inside the try
        /// and leaves as a DataAccessException.
        /// </summary>
        private static void StoreParameterValueFile(NpgsqlConnection connection,
                                                     ParameterValueFile parameterValueFile,
                                                     long projectId, bool changedByUser) {
            try {
                for (int i = 0; i < parameterValueFile.GetParameterValues().Length; i++) {
                    ParameterValue parameterValue = parameterValueFile.GetParameterValues()[i];
                    if (parameterValue != null) {
                        ParameterMapper parameterMapper = new ParameterMapper();
                        parameterMapper.ProjectId = projectId;
                        parameterMapper.ParameterValue = parameterValue;
                        parameterMapper.ChangedByUser = changedByUser;

                        parameterMapper.UpdateRow(connection);
                    }
                }
            }
            catch (Exception ex) {
                string s = string.Format(CultureInfo.InvariantCulture, Resources.E_StoreParameterValueFile, ex.Message);
                Logger.Error(s);
                throw new DataAccessException(s, ex);
            }
        }
        /// <summary>
        /// Updates the axis-independent values first, then each axis's values, all with
        /// changedByUser false; files that are null or have a null value array are skipped.
        /// </summary>
        private static void StoreParameterValuepackage(NpgsqlConnection connection,
                                                        ParameterValuePackage parameterValuePackage,
                                                        long projectId) {
            if (parameterValuePackage != null) {
                ParameterValueFile parameterValueFile = parameterValuePackage.GetParameterValueFile();

                if (parameterValueFile != null && parameterValueFile.GetParameterValues() != null) {
                    StoreParameterValueFile(connection, parameterValueFile, projectId, false);
                }

                AxisConfiguration axisConfiguration = parameterValuePackage.AxisConfiguration;
                if (axisConfiguration != null) {
                    foreach (Axis axis in axisConfiguration) {
                        ParameterValueFile parameterValueFileByAxis = parameterValuePackage.GetParameterValueFile(axis);

                        if (parameterValueFileByAxis != null && parameterValueFileByAxis.GetParameterValues() != null) {
                            StoreParameterValueFile(connection, parameterValueFileByAxis, projectId, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the same files as StoreParameterValuepackage, axis-independent first and then per
        /// axis, without any database connection.
        /// </summary>
        private static void StoreParameterValuepackage_Exp(ParameterValuePackage parameterValuePackage) {
            Logger.Info("StoreParameterValuepackage_Exp (private)");
            if (parameterValuePackage != null) {
                ParameterValueFile parameterValueFile = parameterValuePackage.GetParameterValueFile();

                if (parameterValueFile != null) {
                    parameterValueFile.GetParameterValues();
                }

                AxisConfiguration axisConfiguration = parameterValuePackage.AxisConfiguration;
                if (axisConfiguration != null) {
                    foreach (Axis axis in axisConfiguration) {
                        ParameterValueFile parameterValueFileByAxis = parameterValuePackage.GetParameterValueFile(axis);

                        if (parameterValueFileByAxis != null) {
                            parameterValueFileByAxis.GetParameterValues();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Stores one event row with the timestamp, the event's ToString text as the reason, the
        /// controller id and the synchronised flag; errors become DataAccessException.
        /// </summary>
        private static void StorePripEvent(NpgsqlConnection connection, Timestamp timestamp,
                                             PripEvent pripEvent, long controllerId, bool synchronised) {
            string s;

            try {
                PripEventMapper pm = new PripEventMapper();
                pm.EventTime = timestamp;
                pm.EventReason = pripEvent.ToString();
                pm.ControllerId = controllerId;
                pm.Synchronised = synchronised;

                pm.StoreRow(connection);
            }
            catch (Exception ex) {
                s = string.Format(CultureInfo.InvariantCulture, Resources.E_StorePripEvent, ex.Message);
                Logger.Error(s);
                throw new DataAccessException(s, ex);
            }
        }
        /// <summary>
        /// Stores a project and everything it defines, and returns the new project id. A binary
        /// archive that is present and non-empty is first written with BaseDataMapper.WriteObject,
        /// and the integer it returns goes into the project row; otherwise the row gets a null
        /// archive. Then the axes with their parameter definitions, the axis-independent parameter
        /// definitions and, if present, the observer definitions are stored, all linked to that id.
        /// </summary>
        private static long StoreProject(NpgsqlConnection connection, Project project, long controllerId) {
            int? archiveFile;

            archiveFile = null;
            if ((project.ProjectArchiveFile != null) && (project.ProjectArchiveFile.GetBinaryProjectArchiveFileContent() != null) &&
              (project.ProjectArchiveFile.GetBinaryProjectArchiveFileContent().Length > 0)) {
                archiveFile = BaseDataMapper.WriteObject(connection, project.ProjectArchiveFile.GetBinaryProjectArchiveFileContent());
            }
            ProjectMapper projectMapper = new ProjectMapper();
            long projectId;

            projectMapper.ProjectName = project.Name;
            projectMapper.ControllerId = controllerId;
            projectMapper.ArchiveFile = archiveFile;
            projectId = projectMapper.StoreRow(connection);
            StoreAxisConfiguration(connection, project.AxisConfiguration, project, projectId);
            StoreParameterDefinitionPackage(connection, project.ParameterDefinitionPackage, projectId);
            if (project.ObserverDefinitionPackage != null) {
                StoreObserverDefinitionPackage(connection, project.ObserverDefinitionPackage, projectId);
            }
            return projectId;
        }
        /// <summary>
        /// Stores acquisition settings as name/value rows through one reused SettingMapper: the
        /// name is the setting's runtime type name and the value is its ToString text. Two
        /// axis-independent settings are stored with a null axis id, then three per non-null axis
        /// under the id FindAxis returns; two axes give 2 + 2 × 3 = 8 rows. A null settings object
        /// stores nothing, and any failure becomes DataAccessException.
        /// </summary>
        private static void StoreSettings(NpgsqlConnection connection, Settings settings, long projectId) {
            if (settings != null) {
                try {
                    SettingMapper mapper = new SettingMapper();

                    mapper.ProjectId = projectId;

                    Tuple<ProcessResultAcquisitionSetting, ObserverValueAcquisitionSetting> axisIndependentResultSettings =
                      settings.ReadAxisIndependentResultSettings();
                    ProcessResultAcquisitionSetting processResultAcquisitionSetting = axisIndependentResultSettings.Item1;
                    ObserverValueAcquisitionSetting observerValueAcquisitionSetting = axisIndependentResultSettings.Item2;

                    mapper.AxisId = null;
                    mapper.Name = processResultAcquisitionSetting.GetType().Name;
                    mapper.Value = processResultAcquisitionSetting.ToString();
                    mapper.StoreRow(connection);

                    mapper.Name = observerValueAcquisitionSetting.GetType().Name;
                    mapper.Value = observerValueAcquisitionSetting.ToString();
                    mapper.StoreRow(connection);

                    // settings.AxisConfiguration is dereferenced without a check, so the settings
                    // must carry an axis configuration; a null one fails inside the try and is
                    // wrapped.
                    for (int i = 0; i < settings.AxisConfiguration.AxisCount; i++) {
                        Axis axis = settings.AxisConfiguration.GetAxis(i);

                        if (axis != null) {
                            AxisMapper axisMapper = new AxisMapper();
                            axisMapper.Axis = axis;
                            axisMapper.ProjectId = projectId;
                            long axisId = axisMapper.FindAxis(connection);

                            Tuple<ProcessResultAcquisitionSetting, CurveFileAcquisitionSetting, ObserverValueAcquisitionSetting>
                              tskCO = settings.ReadPressResultSettings(axis);
                            ProcessResultAcquisitionSetting pressResultAcquisitionSetting = tskCO.Item1;
                            CurveFileAcquisitionSetting curveFileAcquisitionSetting = tskCO.Item2;
                            ObserverValueAcquisitionSetting observerValueAcquisitionSetting1 = tskCO.Item3;

                            // AxisId is set again before each StoreRow because the same mapper was
                            // used with a null axis id for the axis-independent rows.
                            mapper.AxisId = axisId;
                            mapper.Name = pressResultAcquisitionSetting.GetType().Name;
                            mapper.Value = pressResultAcquisitionSetting.ToString();
                            mapper.StoreRow(connection);

                            mapper.AxisId = axisId;
                            mapper.Name = curveFileAcquisitionSetting.GetType().Name;
                            mapper.Value = curveFileAcquisitionSetting.ToString();
                            mapper.StoreRow(connection);

                            mapper.AxisId = axisId;
                            mapper.Name = observerValueAcquisitionSetting1.GetType().Name;
                            mapper.Value = observerValueAcquisitionSetting1.ToString();
                            mapper.StoreRow(connection);
                        }
                    }
                }
                catch (Exception ex) {
                    string s = string.Format(CultureInfo.InvariantCulture, Resources.E_StoreSettings, ex.Message);
                    Logger.Error(s);
                    throw new DataAccessException(s, ex);
                }
            }
        }
        /// <summary>
        /// Stores a tolerance file in two phases, each with its own error message. First it writes
        /// the binary content through BaseDataMapper.WriteObject and a file row linking the
        /// returned oid, the file name and the axis. Then it stores every tolerance of the file on
        /// one ToleranceMapper for the axis, between PreUpdate and PostUpdate.
        /// </summary>
        private static void StoreToleranceFile(NpgsqlConnection connection, ToleranceFile toleranceFile, long axisId) {
            AxisToleranceFileMapper axisToleranceFileMapper;
            int oid;
            string s;

            try {
                axisToleranceFileMapper = new AxisToleranceFileMapper();
                oid = EvmeVan.Db.DataAccess.EntitiesMapper.BaseDataMapper.WriteObject(connection, toleranceFile.GetBinaryContent());
                axisToleranceFileMapper.AxisId = axisId;
                axisToleranceFileMapper.OId = oid;
                axisToleranceFileMapper.ToleranceFileName = toleranceFile.FileName;
                axisToleranceFileMapper.StoreRow(connection);
            }
            catch (Exception ex) {
                s = string.Format(CultureInfo.InvariantCulture, Resources.E_StoreToleranceFile, ex.Message);
                Logger.Error(s);
                throw new DataAccessException(s, ex);
            }

            ToleranceMapper toleranceMapper;

            try {
                toleranceMapper = new ToleranceMapper();
                toleranceMapper.AxisId = axisId;
                // PreUpdate and PostUpdate bracket the per-tolerance StoreRow calls on the same
                // mapper; that order has to be kept.
                toleranceMapper.PreUpdate(connection);
                
                foreach (Tolerance tolerance in toleranceFile.GetTolerances()) {
                    toleranceMapper.Tolerance = tolerance;
                    toleranceMapper.StoreRow(connection);
                }

                toleranceMapper.PostUpdate(connection);
            }
            catch (Exception ex) {
                s = string.Format(CultureInfo.InvariantCulture, Resources.E_StoreToleranceFileTolerances, ex.Message);
                Logger.Error(s);
                throw new DataAccessException(s, ex);
            }
        }
        /// <summary>
        /// For each axis of the package, stores a new axis row and, if the axis has a tolerance
        /// file, stores it under that id; a null package or axis configuration stores nothing.
        /// </summary>
        private static void StoreTolerancePackage(NpgsqlConnection connection, TolerancePackage tolerancePackage, long projectId) {
            if (tolerancePackage != null && tolerancePackage.AxisConfiguration != null) {
                foreach (Axis axis in tolerancePackage.AxisConfiguration) {
                    long axisId = StoreAxis(connection, axis, projectId);
                    ToleranceFile toleranceFile = tolerancePackage.GetToleranceFile(axis);

                    if (toleranceFile != null) {
                        StoreToleranceFile(connection, toleranceFile, axisId);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the binary content of each axis's tolerance file to the product data export
        /// folder of the configured host. The same fixed name, Tolerance_1.tol, is used for every
        /// axis.
        /// </summary>
        private void StoreTolerancePackage_Exp(TolerancePackage tolerancePackage) {
            ProductDataExportConfiguration productDataExportConfiguration = ImpExpToolkit.ReadProductDataExportConfiguration_();

            if (tolerancePackage != null && tolerancePackage.AxisConfiguration != null) {
                foreach (Axis axis in tolerancePackage.AxisConfiguration) {
                    ToleranceFile toleranceFile = tolerancePackage.GetToleranceFile(axis);
                    if (toleranceFile != null) {
                        string parseFileTolerance = "Tolerance_1.tol";
                        string file = Path.Combine(productDataExportConfiguration.SrcDestPath,
                                                      productDataExportConfiguration.HostName,
                                                      parseFileTolerance);
                        FileToolkit.WriteBinaryFile(toleranceFile.GetBinaryContent(), file);
                    }
                }
            }
        }


        /// <summary>
        /// Builds a press result package describing a project and one of its data sets and,
        /// depending on mode, serializes it. Mode 0 writes to SrcDestPath/HostName/ProductName.xml
        /// from the product data export configuration, using that configuration's description. Mode
        /// 1 writes the current project configuration file under the shared data folder and the
        /// project's host. Any other mode only returns the package. Result-only fields get fixed
        /// values: no timestamp, observers or curve, axis 0, quality not OK.
        /// systemDataSet.ParameterValuePackage must be non-null.
        /// </summary>
        private ProcessResultBase CreateAndStoreProductDataPackage(EvmeVan.EntityModel.ProcessPreset.Project project, EvmeVan.EntityModel.ProcessPreset.SystemDataSet systemDataSet, int mode) {
            ProcessResultBase processResultBase;
            Timestamp timestamp = null;
            string description = string.Empty;
            string relatedProjectName = string.Empty;
            relatedProjectName = project.Name;

            string relatedProjectVariantName = string.Empty;
            relatedProjectVariantName = systemDataSet.Name;

            ProductInformation productInformation = null;
            Observer[] observers = new List<Observer>().ToArray();
            QualityObserver summarisedQualityObserver = QualityObserver.IsNotAvailable;
            ProcessResultQuality totalQuality = ProcessResultQuality.IsNotOk;
            string hostName_NT = project.PressControl.HostName;
            CurveFile curveFile = null;
            SupervisionResult supervisionResult = null;
            Axis axis = new Axis(0);
            Parameter[] parameterFile = new List<Parameter>().ToArray();
            Parameter[] parameterFile_axisIndependent = new List<Parameter>().ToArray();

            // Per-axis parameters are appended in the order of the value package's axis
            // configuration; an axis contributes only when both its definition file and its value
            // file exist.
            AxisConfiguration aX = systemDataSet.ParameterValuePackage.AxisConfiguration;
            if (aX != null) {
                foreach (Axis myAx in aX) {
                    Parameter[] pFile = new List<Parameter>().ToArray();
                    ParameterDefinitionFile pDef_File = null;
                    ParameterValueFile value_File = null;

                    if (project.ParameterDefinitionPackage != null) {
                        pDef_File = project.ParameterDefinitionPackage.GetParameterDefinitionFile(myAx);
                        value_File = systemDataSet.ParameterValuePackage.GetParameterValueFile(myAx);
                    }
                    if (value_File != null && pDef_File != null) {
                        pFile = CreateRelatedParameters(value_File, pDef_File);
                        parameterFile = AddParameters(parameterFile, pFile);
                    }
                }
            }

            ParameterDefinitionFile pDef_0 = null;

            if (project.ParameterDefinitionPackage != null) {
                pDef_0 = project.ParameterDefinitionPackage.GetParameterDefinitionFile();
            }
            ParameterValueFile value_0 = systemDataSet.ParameterValuePackage.GetParameterValueFile();
            // Without an axis-independent definition file the array stays empty; when the file
            // exists, value_0 must be non-null because CreateRelatedParameters enumerates it.
            if (pDef_0 != null) {
                parameterFile_axisIndependent = CreateRelatedParameters(value_0, pDef_0);
            }

            processResultBase = new PressResultPackage(timestamp, productInformation, observers,
                summarisedQualityObserver, parameterFile, parameterFile_axisIndependent, relatedProjectName,
                description, relatedProjectVariantName, axis, supervisionResult, curveFile, totalQuality, hostName_NT);

            // Each tolerance file is tagged with its axis's zero-based number before it is added,
            // and StartDynamicFilling and FinishDynamicFilling bracket the additions. Without an
            // axis configuration in the value package, no tolerance array is attached.
            AxisConfiguration aX_1 = systemDataSet.ParameterValuePackage.AxisConfiguration;

            if (aX_1 != null) {
                ToleranceFileArray tfSetArray = new ToleranceFileArray(null);
                tfSetArray.StartDynamicFilling();

                foreach (Axis myAx_1 in aX_1) {
                    ToleranceFile tFile = null;
                    if (systemDataSet.TolerancePackage != null) {
                        tFile = systemDataSet.TolerancePackage.GetToleranceFile(myAx_1);
                    }
                    Logger.Debug("ZeroBasedNumber_1: " + myAx_1.ZeroBasedNumber);
                    if (tFile != null) {
                        tFile.AxisId = myAx_1.ZeroBasedNumber;
                        tfSetArray.Add(tFile);
                    }
                }

                tfSetArray.FinishDynamicFilling();
                processResultBase.ToleranceFileArray = tfSetArray;
            }
            // Replaces ProjectConfiguration with a new object, which the two counts below are then
            // written into.
            processResultBase = InsertProjectConfiguration(processResultBase, project);

            // The counts use only the first axis's definition file plus the axis-independent one,
            // and definitions whose Pointer is 1420 also count toward noHeadlines. Example: 10
            // axis definitions with 2 such entries, plus 5 independent ones with 1, give
            // Number_Parameters 15 and 12 without headlines. With no axis or no axis-independent
            // definition file, both counts stay 0.
            int noParams = 0;
            int noHeadlines = 0;
            if (systemDataSet.ParameterValuePackage.AxisConfiguration != null &&
                systemDataSet.ParameterValuePackage.AxisConfiguration.AxisCount > 0) {
                Axis myAx1 = systemDataSet.ParameterValuePackage.AxisConfiguration.GetAxis(0);
                if (myAx1 != null && pDef_0 != null) {
                    // A non-null pDef_0 implies project.ParameterDefinitionPackage is non-null
                    // here; val must be non-null for the loop below.
                    ParameterDefinitionFile val = project.ParameterDefinitionPackage.GetParameterDefinitionFile(myAx1);

                    foreach (ParameterDefinition pD in val.GetParameterDefinitions()) {
                        noParams++;
                        if (pD.Pointer == 1420)
                            noHeadlines++;
                    }

                    foreach (ParameterDefinition pD_1 in pDef_0.GetParameterDefinitions()) {
                        noParams++;
                        if (pD_1.Pointer == 1420)
                            noHeadlines++;
                    }
                }
            }

            processResultBase.ProjectConfiguration.Number_Parameters = noParams;
            processResultBase.ProjectConfiguration.Number_Parameters_Without_Headlines = noParams - noHeadlines;

            /* jetzt die PressResultPackage exportieren */
            if (mode == 0) {
                // use export configuration
                ProductDataExportConfiguration productDataProps = ImpExpToolkit.ReadProductDataExportConfiguration_();
                processResultBase.Description = productDataProps.Description;
                string folder = Path.Combine(productDataProps.SrcDestPath, productDataProps.HostName);
                // Creates the host folder, and any missing parents, before serializing, so the
                // first write for a new host does not fail.
                CheckFolder(folder);
                string file = Path.Combine(folder, productDataProps.ProductName + ImpExpToolkit.extXML);
                XmlToolkit.SerializeObjectToFile<ProcessResultBase>(processResultBase, file);
            }

            if (mode == 1) {
                string folder = Path.Combine(_commonData_FolderPath, ImpExpToolkit.CurrPrjConfig_SubDir,
                    project.PressControl.HostName);
                // Uses the static _commonData_FolderPath, so a ReadSettings method must have run
                // on some instance before mode 1 is used.
                CheckFolder(folder);
                string file = Path.Combine(folder,
                    ImpExpToolkit.CurrPrjConfig_FileName + ImpExpToolkit.extXML);
                XmlToolkit.SerializeObjectToFile<ProcessResultBase>(processResultBase, file);
            }

            return processResultBase;
        }

        /// <summary>
        /// Attaches a fresh project configuration holding the project's axis configuration and the
        /// number of axes, counted by enumerating it (0 when null). Returns the same object it was
        /// given.
        /// </summary>
        private ProcessResultBase InsertProjectConfiguration(ProcessResultBase processResultBase, Project project) {
            processResultBase.ProjectConfiguration = new ToleranceFile_1();
            processResultBase.ProjectConfiguration.AxisConf = project.AxisConfiguration;
            AxisConfiguration axisConfigPRB = project.AxisConfiguration;
            int noAxis = 0;
            if (axisConfigPRB != null) {
                foreach (Axis myConfigAxis in axisConfigPRB) {
                    noAxis++;
                }
            }
            processResultBase.ProjectConfiguration.Number_Axis = noAxis;
            return processResultBase;
        }

        /// <summary>
        /// Concatenates two arrays into a new one, with the first array's items first; neither
        /// argument may be null.
        /// </summary>
        private Parameter[] AddParameters(Parameter[] relAxisPara, Parameter[] relAxisPara_1) {
            List<Parameter> alx2 = new List<Parameter>();
            for (int i = 0; i < relAxisPara.Length; i++) {
                alx2.Add(relAxisPara[i]);
            }

            for (int j = 0; j < relAxisPara_1.Length; j++) {
                alx2.Add(relAxisPara_1[j]);
            }
            return alx2.ToArray();
        }

        /// <summary>
        /// Copies a received press result into a new PressResultPackage for export. Observers and
        /// parameters are rebuilt by joining each value file with its definition file by id, the
        /// description is left empty, and the data set name becomes the variant name. The package
        /// must have an axis, a supervision result and non-null parameter value and definition
        /// files, since all of them are dereferenced.
        /// </summary>
        internal static ProcessResultBase CreateProcessResult_PressResult(PressResultPackage pressResultPackage) {
            ProcessResultBase procResultBase;
            Timestamp timestamp = pressResultPackage.Timestamp;
            string description = string.Empty;
            string relatedProjectName = string.Empty;
            relatedProjectName = pressResultPackage.RelatedProjectName;
            string DatasetName = pressResultPackage.DatasetName_NT;
            ProductInformation productInformation = pressResultPackage.ProductInformation;
            Observer[] observers = new List<Observer>().ToArray();
            observers = CreateProcessResultObserver(pressResultPackage.ObserverValueFile, pressResultPackage.ObsDefFile_NT);

            QualityObserver summarisedQualityObserver = pressResultPackage.SummarizedQualityObserver;
            ProcessResultQuality totalQuality = pressResultPackage.TotalQuality;
            string hostName_NT = pressResultPackage.HostName_NT;
            // A new Axis is built from the zero-based number alone instead of passing on the
            // received axis object.
            Axis axis = new Axis((pressResultPackage.Axis).ZeroBasedNumber);

            CurveFile curveFile = null;
            curveFile = pressResultPackage.CurveFile;
            SupervisionResult supervisionResult = pressResultPackage.SupervisionResult;
            // The supervision result receives the package's tolerance file before it is handed to
            // the new package.
            supervisionResult.ToleranceFile = pressResultPackage.ToleranceFile_NT;
            Parameter[] parameterFile = new List<Parameter>().ToArray();
            Parameter[] parameterFile_axisIndependent = new List<Parameter>().ToArray();
            parameterFile = CreateRelatedParameters(pressResultPackage.ParValFile_NT, pressResultPackage.ParDefFile_NT);
            parameterFile_axisIndependent = CreateRelatedParameters(pressResultPackage.ParAxisIndValFile_NT, pressResultPackage.ParAxisIndDefFile_NT);
            procResultBase = new PressResultPackage(timestamp, productInformation, observers,
                                                     summarisedQualityObserver, parameterFile, parameterFile_axisIndependent,
                                                     relatedProjectName, description, DatasetName, axis, supervisionResult,
                                                     curveFile, totalQuality, hostName_NT);
            // Controller properties are not among the constructor arguments, so they are copied
            // separately after construction.
            procResultBase.PressControlProperties = pressResultPackage.PressControlProperties;

            return procResultBase;
        }

        /// <summary>
        /// Performs the same copy for a result that belongs to no axis: timestamp, product
        /// information, observers, qualities, project and variant names, host name and controller
        /// properties. No parameters are carried.
        /// </summary>
        internal static ProcessResultBase CreateProcessResult_AxisIndResult(AxisIndependentResultPackage axisIndependentResultPackage) {
            ProcessResultBase procResultBase;
            Timestamp timestamp = axisIndependentResultPackage.Timestamp;
            string relatedProjectVariantName = string.Empty;
            relatedProjectVariantName = axisIndependentResultPackage.RelatedProjectVariantName;
            string relatedProjectName = string.Empty;
            relatedProjectName = axisIndependentResultPackage.RelatedProjectName;
            ProductInformation productInformation = axisIndependentResultPackage.ProductInformation;
            Observer[] observers = new List<Observer>().ToArray();
            observers = CreateProcessResultObserver(axisIndependentResultPackage.ObserverValueFile, axisIndependentResultPackage.ObsDefFile_NT);
            QualityObserver summarisedQualityObserver = axisIndependentResultPackage.SummarizedQualityObserver;
            ProcessResultQuality totalQuality = axisIndependentResultPackage.TotalQuality;
            string hostName_NT = axisIndependentResultPackage.HostName_NT;

            procResultBase = new AxisIndependentResultPackage(timestamp, productInformation, observers,
                                                     summarisedQualityObserver, totalQuality, relatedProjectName,
                                                     relatedProjectVariantName, hostName_NT);
            procResultBase.PressControlProperties = axisIndependentResultPackage.PressControlProperties;
            return procResultBase;
        }

        /// <summary>
        /// Joins values with definitions by id in a nested loop, so the work grows with values ×
        /// definitions, and emits one parameter per matching pair through
        /// PgDatabasePresetQueryAdapter. A value without a matching definition produces nothing; a
        /// definition id that appears twice produces two parameters for that value. For choice
        /// definitions with entries, the index, text and value arrays are filled in entry order.
        /// </summary>
        private static Parameter[] CreateRelatedParameters(ParameterValueFile parameterValueFile, ParameterDefinitionFile parameterDefinitionFile) {
            List<Parameter> alx = new List<Parameter>();
            int id;
            string parameterName = "";
            double max = 0, min = 0;
            string dimensionUnit = "";
            int pointer;
            double scale = 0;
            int datagroup;
            string symbol = "";
            int[] choiceIndices = new int[0];
            double[] choiceValues = new double[0];
            string[] choiceTexts = new string[0];
            double pv_value = 0;

            foreach (ParameterValue pV in parameterValueFile.GetParameterValues()) {
                int pV_id = pV.Id;
                pv_value = pV.Value;

                foreach (ParameterDefinition pD in parameterDefinitionFile.GetParameterDefinitions()) {
                    id = pD.Id;

                    if (id == pV_id) {
                        if (pD is ChoiceParameterDefinition) {
                            ChoiceParameterDefinition val = (ChoiceParameterDefinition)pD;

                            ChoiceEntry[] choiceEntry = ((ChoiceParameterDefinition)pD).GetChoiceEntries();

                            if (choiceEntry != null && choiceEntry.Length > 0) {
                                choiceIndices = new int[choiceEntry.Length];
                                choiceTexts = new string[choiceEntry.Length];
                                choiceValues = new double[choiceEntry.Length];

                                for (int i = 0; i < choiceEntry.Length; i++) {
                                    choiceIndices[i] = choiceEntry[i].ChoiceIndex;
                                    choiceTexts[i] = choiceEntry[i].ChoiceText;
                                    choiceValues[i] = choiceEntry[i].ChoiceValue;
                                }
                            }
                        }
                        else {
                            choiceIndices = new int[0];
                        }

                        id = pD.Id;
                        parameterName = pD.Name;
                        min = pD.MinimumValue;
                        max = pD.MaximumValue;
                        dimensionUnit = pD.DimensionUnit;
                        pointer = pD.Pointer;
                        scale = pD.Scale;
                        datagroup = pD.DataGroup;
                        symbol = pD.Symbol;

                        ParameterDefinition pDef = PgDatabasePresetQueryAdapter.CreateParameterDefinition_1(id, parameterName, min, max,
                            dimensionUnit, pointer, scale, datagroup, symbol, choiceIndices, choiceValues, choiceTexts);

                        // The parameter combines the rebuilt definition with the value's number,
                        // so its name, limits and unit come from the definition file.
                        alx.Add(PgDatabasePresetQueryAdapter.CreateParameter(pDef, pv_value));
                    }
                }
            }
            return alx.ToArray();
        }
        /// <summary>
        /// Builds one observer per observer value, in value order, taking name, unit, limit flags
        /// and type from the definition with the same id. If several definitions match, the last
        /// wins; if none matches, the observer gets an empty name and unit, no limits and type
        /// None. The reset at the top of each iteration keeps one value's definition data from
        /// carrying into the next. A null value file or definition file gives an empty array.
        /// </summary>
        internal static Observer[] CreateProcessResultObserver(ObserverValueFile observerValueFile, ObserverDefinitionFile observerDefinitionFile) {
            List<Observer> observers = new List<Observer>();
            int id, ov_id;
            double max, min, val;
            QualityObserver quality;
            string observerName = "";
            string dimensionUnit = "";
            bool hasMinimum = false, hasMaximum = false;
            ObserverType type = ObserverType.None;

            if (observerValueFile == null || observerDefinitionFile == null) {
                return observers.ToArray(); // observer values not acquired for this axis
            }
            foreach (ObserverValue observerValue in observerValueFile.GetObserverValues()) {
                id = observerValue.Id;
                max = observerValue.MaximumValue;
                min = observerValue.MinimumValue;
                val = observerValue.Value;
                quality = observerValue.QualityObserver;
                observerName = "";
                dimensionUnit = "";
                hasMinimum = false;
                hasMaximum = false;
                type = ObserverType.None;

                foreach (ObserverDefinition observerDefinition in observerDefinitionFile.GetObserverDefinitions()) {
                    ov_id = observerDefinition.Id;

                    if (id == ov_id) {
                        observerName = observerDefinition.Name;
                        dimensionUnit = observerDefinition.DimensionUnit;
                        hasMinimum = observerDefinition.HasMinimum;
                        hasMaximum = observerDefinition.HasMaximum;
                        type = observerDefinition.Type;
                    }
                }
                // The value side is rebuilt from the stored id, value, limits and quality into a
                // new ObserverValue rather than reusing the received object.
                observers.Add(new Observer(new ObserverDefinition(id, observerName, type,
                  hasMinimum, hasMaximum, dimensionUnit), new ObserverValue(id, val, min, max, quality)));
            }
            return observers.ToArray();
        }

        /// <summary>
        /// Reads the parse export_settings file.
        /// </summary>
        /// <param name="path"> The Settings directory path.</param>
        private void ReadExportConfiguration_NT(string path) {
            // If the file exists it is deserialized into _exportProps. If it is missing, a default
            // configuration is written to that path, so the file exists from then on, and the
            // default is used. In both branches the configured result folder is created when
            // absent.
            ExportConfiguration ExportConfiguration = new ExportConfiguration();
            string fileName = Path.Combine(path, ImpExpToolkit.ExportSettings_FileName);

            if (File.Exists(fileName) == true) {
                Logger.Debug("Read the export configuration file (DataAccess) " + fileName);
                ExportConfiguration = XmlToolkit.DeserializeObjectFromFile<ExportConfiguration>(fileName);
                _exportProps = ExportConfiguration;
                // Only logs whether the drive root of the result path exists; CheckFolder below is
                // attempted either way.
                string driveName = Path.GetPathRoot(ExportConfiguration.ResultPath);

                if (!Directory.Exists(driveName))
                    Logger.Debug("Drive does not exist: " + driveName);
                else
                    Logger.Debug("Drive exists: " + driveName);

                CheckFolder(ExportConfiguration.ResultPath);
            }
            else {
                Logger.Info("The file does not exist: " + fileName);
                XmlToolkit.SerializeObjectToFile(ExportConfiguration, fileName);
                _exportProps = ExportConfiguration;
                CheckFolder(ExportConfiguration.ResultPath);
            }
        }

        /// <summary>
        /// Loads _importProps the same way: from the import settings file if it exists, otherwise
        /// from a default configuration that is also written to that file. No import directory is
        /// created here.
        /// </summary>
        private void ReadImportConfiguration(string path) {
            ImportConfiguration ImportConfiguration = new ImportConfiguration();
            string fileName = Path.Combine(path, ImpExpToolkit.ImportSettings_FileName);

            if (File.Exists(fileName) == true) {
                Logger.Debug("Read the import configuration file " + fileName);
                ImportConfiguration = XmlToolkit.DeserializeObjectFromFile<ImportConfiguration>(fileName);
                _importProps = ImportConfiguration;
            }
            else {
                Logger.Info("The import configuration file does not exist: " + fileName);
                XmlToolkit.SerializeObjectToFile(ImportConfiguration, fileName);
                _importProps = ImportConfiguration;
            }
        }

        /// <summary>
        /// Creates the folder named by _controllerAdmin_FolderPath when it is missing. That field
        /// is null until a ReadSettings method has run, and DirectoryInfo rejects a null path with
        /// ArgumentNullException.
        /// </summary>
        private void CheckSettingFolderPath() {
            string folderPath = _controllerAdmin_FolderPath;
            DirectoryInfo info = new DirectoryInfo(folderPath);
            if (!info.Exists) {
                Logger.Info("Create the <Settings> folder subdirectory");
                info.Create();
            }
        }

        /// <summary>
        /// Creates the folder, including any missing parent folders, when it does not exist; an
        /// existing folder is left untouched.
        /// </summary>
        private void CheckFolder(string _folder) {
            DirectoryInfo di_machineData = new DirectoryInfo(_folder);
            if (!di_machineData.Exists) {
                di_machineData.Create();
                Logger.Info("Folder " + _folder + " was created!");
            }
        }
        #endregion

        #region private fields

        /// <summary>
        /// Export configuration last read by ReadExportConfiguration_NT; it is passed to every
        /// export call.
        /// </summary>
        private ExportConfiguration _exportProps;
        /// <summary>
        /// Import configuration set through CheckImport; null before the first CheckImport call.
        /// </summary>
        private ImportConfiguration _importProps;
        /// <summary>
        /// Static, so it is shared by all adapter instances. It is set by either ReadSettings
        /// method and used for the settings folder and the mode 1 project configuration path.
        /// </summary>
        private static string _commonData_FolderPath;
        /// <summary>
        /// Settings folder holding the controller administration file; set per instance by the
        /// ReadSettings methods.
        /// </summary>
        private string _controllerAdmin_FolderPath;
        /// <summary>
        /// Path of the single import file CheckImport found, or NoFile.xml when none was selected.
        /// </summary>
        private string _importFileName;
        /// <summary>
        /// Created by ReadSettings_For_DataStorage and used by both result export methods.
        /// </summary>
        private DataExportService _dataExportService;
        /// <summary>
        /// Serializes the two result export methods so that they run one at a time per adapter
        /// instance.
        /// </summary>
        private readonly object _exportLock = new object();

        /// <summary>
        /// One log4net logger shared by all instances and by the static helpers.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PgDatabaseStoreAdapter));
        #endregion

    }
}
