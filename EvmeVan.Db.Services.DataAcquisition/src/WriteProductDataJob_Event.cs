/*
 * Pushes imported product data to the press control and then confirms the triggering event. When
 * the configuration entry's press cycle start flag is set, it checks the import file and validates
 * its data. It then reads tolerance files and parameters for product number 1 from process preset
 * storage, writes them to the press control, and deletes the import file after a non-negative
 * write result. The event is confirmed by invoke ID only when no step reported an error. With the
 * flag cleared, nothing is imported and the event is confirmed directly. Debug entries record
 * elapsed milliseconds since the start of Execute.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using JetBrains.Annotations;
using log4net;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Db.Services.DataAcquisition
{
    // ReSharper disable once InconsistentNaming
    internal class WriteProductDataJob_Event : JobBase
    {
        #region Fields

        /// <summary>
        /// The concerning logger.
        /// </summary>
        [NotNull]
        private static readonly ILog Logger = LogManager.GetLogger(typeof (JobHandler));

        #endregion

        #region Fields

        private ProcessResultAcquisitionSetting _pressResultAcquisitionSetting;

        #endregion

        #region Constructors

        internal WriteProductDataJob_Event([NotNull] IJobContext jobContext, Timestamp eventTimestamp, Guid invokeId)
            :base(jobContext, eventTimestamp, invokeId)
        {
            
        }
        #endregion

        #region Methods

        /// <summary>
        /// Execute own job.
        /// </summary>
        internal override void Execute()
        {
            // The same fixed product number is passed to both the tolerance and the parameter
            // read.
            const int productNumber = 1;

            // All three results start at zero, so a step that is skipped counts as success in the
            // final check. Steps are skipped when import is disabled or when no import file is
            // ready.
            int retImportDataCheck = 0;
            int retWriteToleranceAndParameter = 0;
            int retCheckImportFile = 0;
            // The logged values are elapsed ticks divided by 10000, and a tick is 100 ns, which
            // gives milliseconds. Example: 25,000,000 ticks is logged as "2500.00" in a field
            // seven characters wide.
            DateTime dtTimestamp = DateTime.Now;

            Logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0,7:F2} ms WriteProductDataJob start", (DateTime.Now.Ticks - dtTimestamp.Ticks)/10000.0));
            // Runs before any settings or preset data are read, so a failure here throws out of
            // Execute and the event is not confirmed.
            JobContext.Connection.EnsurePressControlHasFinishedStartupInitialization();

            // Settings are read for the axis at index 0 only.
            EntityModel.Axis axis = JobContext.CurrentSystemDataSet.ParameterValuePackage.AxisConfiguration.GetAxis(0);

            Tuple<ProcessResultAcquisitionSetting, CurveFileAcquisitionSetting, ObserverValueAcquisitionSetting> pressResultSettings = JobContext.CurrentSystemDataSet.Settings.ReadPressResultSettings(axis);
            _pressResultAcquisitionSetting = pressResultSettings.Item1;
            var curveSetting = pressResultSettings.Item2;
            var observerValueSetting = pressResultSettings.Item3;

            if (JobContext.PressControlConfigurationEntry.IsPressCycleStartEnabled)
            {
                Logger.Debug("PRCFX import is enabled");

                // Result codes: 0 means a file is ready and 1 means no file. Both are
                // non-negative, so neither blocks confirmation. The negative codes are logged as
                // errors and do block it, while other values reach the default branch.
                retCheckImportFile = JobContext.DataStorageChannel.ProcessPresetStorage.CheckImportFile();

                switch (retCheckImportFile)
                {
                    case 0: //ok
                        Logger.Debug("Import file is available.");

                        // Check import data
                        Logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0,7:F2} ms Check import data (auto) start", (DateTime.Now.Ticks - dtTimestamp.Ticks)/10000.0));
                        retImportDataCheck = JobContext.DataStorageChannel.ProcessPresetStorage.CheckImportData();
                        if (retImportDataCheck == 0)
                        {
                            Logger.Debug("(auto) Import data check was successfull, retImportDataCheck: " + retImportDataCheck);
                        }
                        else
                        {
                            Logger.Error("(auto) Import data check was not successfull, retImportDataCheck: " + retImportDataCheck);
                        }
                        Logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0,7:F2} ms Check import data (auto) end", (DateTime.Now.Ticks - dtTimestamp.Ticks)/10000.0));

                        // A failed data check skips reading and writing, so
                        // retWriteToleranceAndParameter stays 0 and only retImportDataCheck blocks
                        // confirmation.
                        if (retImportDataCheck == 0) //ok
                        {
                            // Both arrays are stored on the shared job context, replacing its
                            // earlier values, and are passed to the write from there.
                            JobContext.CurrentToleranceFileArray = JobContext.DataStorageChannel.ProcessPresetStorage.ReadToleranceFileArray(JobContext.CurrentSystemDataSet, EventTimestamp, productNumber);
                            Logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0,7:F2} ms ReadToleranceFileArray end", (DateTime.Now.Ticks - dtTimestamp.Ticks)/10000.0));

                            JobContext.CurrentParameterArray = JobContext.DataStorageChannel.ProcessPresetStorage.ReadParameters(EventTimestamp, productNumber);
                            Logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0,7:F2} ms ReadParameters end", (DateTime.Now.Ticks - dtTimestamp.Ticks)/10000.0));

                            retWriteToleranceAndParameter = JobContext.Connection.ProcessPresetTransfer.WriteTolerancesAndParameters(JobContext.CurrentToleranceFileArray, JobContext.CurrentParameterArray);
                            Logger.Debug("Return value WriteTolerancesAndParameters: " + retWriteToleranceAndParameter);

                            if (retWriteToleranceAndParameter < 0)
                            {
                                Logger.Error("Return value of the function WriteTolerancesAndParameters() " + retWriteToleranceAndParameter);
                            }
                            Logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0,7:F2} ms WriteTolerancesAndParameters end", (DateTime.Now.Ticks - dtTimestamp.Ticks)/10000.0));

                            // A negative write result leaves the import file in place, so the next
                            // run finds it again.
                            if (retWriteToleranceAndParameter >= 0)
                            {
                                JobContext.DataStorageChannel.ProcessPresetStorage.DeleteImportFile();
                            }
                        }
                        break;

                    case 1: //no import xml file in the directory
                        Logger.Debug("No import file in the import directory");
                        break;

                    case -2: //more than one xml file in the directory
                        Logger.Error("More than one XML file in the import directory!");
                        break;

                    case -3: //directory does not exist
                        Logger.Error("Import path does not exist!");
                        break;

                    case -4: //file doesn't exist
                        Logger.Error("Flag import file must always exist is set, but the file doesn't exist!");
                        break;

                    default:
                        Logger.Error("Unknown error");
                        break;
                }
            }
            else
            {
                Logger.Debug("PRCFX import is disabled");
               
            }

            // The event is confirmed only when the data check returned 0 and the write and file
            // check are non-negative. Example: file check 1 leaves the other two at 0, so the
            // event is confirmed. File check -3 blocks confirmation. An exception from any earlier
            // step also prevents confirmation.
            if (retImportDataCheck != 0 || retWriteToleranceAndParameter < 0 || retCheckImportFile < 0)
            {
                Logger.Error("Error occured by write product data job, the event will not be confirmed!");
                Logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0,7:F2} ms WriteProductDataJob end", (DateTime.Now.Ticks - dtTimestamp.Ticks)/10000.0));
            }
            else
            {
                // Confirms with the invoke ID this job was created with.
                JobContext.Connection.ProcessPresetTransfer.ConfirmEvent(InvokeId);
                Logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0,7:F2} ms WriteProductDataJob end", (DateTime.Now.Ticks - dtTimestamp.Ticks)/10000.0));
            }
        }

        #endregion
    }
}
