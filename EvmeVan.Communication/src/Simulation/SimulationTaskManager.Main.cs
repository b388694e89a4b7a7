namespace EvmeVan.Communication.Simulation
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using EvmeVan.EntityModel;
    using EvmeVan.EntityModel.Chronological;
    using EvmeVan.EntityModel.ProcessPreset;
    using EvmeVan.EntityModel.ProcessResult;
    using EvmeVan.Communication.Simulation.Xsd;
    using log4net;
    using log4net.Ext.EventID;

    using AxisIndependentResultPackage = EvmeVan.EntityModel.ProcessResult.AxisIndependentResultPackage;
    using CurveFile = EvmeVan.EntityModel.ProcessResult.CurveFile;
    using CurveFileAcquisitionSetting = EvmeVan.EntityModel.ProcessPreset.CurveFileAcquisitionSetting;
    using Event = EvmeVan.Communication.Simulation.Xsd.Event;
    using ObserverValueAcquisitionSetting = EvmeVan.EntityModel.ProcessPreset.ObserverValueAcquisitionSetting;
    using ObserverValueFile = EvmeVan.EntityModel.ProcessResult.ObserverValueFile;
    using PressResultPackage = EvmeVan.EntityModel.ProcessResult.PressResultPackage;

    /// <summary>
    /// Implements the interface <see cref="IProcessPresetTransfer"/> for the simulation.
    /// </summary>
    internal partial class SimulationTaskManager : IProcessPresetTransfer
    {
        /// <summary>
        /// The <see cref="ILog"/>.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(SimulationTaskManager));

        /// <summary>
        /// Gets or sets the environment of the simulation.
        /// </summary>
        private ISimulationTaskEnvironment Environment
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the access to the simulation engine of the environment.
        /// </summary>
        private SimulationEngine SimulationEngine
        {
            get;
            set;
        }
                
        /// <summary>
        /// Reads and fires all events.
        /// </summary>
        internal void ReadAndFireEvents()
        {
            IEnumerable<Event> events = this.SimulationEngine.ReadEvents();                        
            foreach (Event xsdEvent in events)
            {
                // The ordering of events could be significant.                
                if (xsdEvent is ProjectLoadedEvent)
                {
                    this.FireProjectLoaded(xsdEvent);
                }
                else if (xsdEvent is DataSetLoadedEvent)
                {
                    this.FireDataSetLoaded(xsdEvent);
                }
                else if (xsdEvent is SettingsChangedEvent)
                {
                    this.FireSettingsChanged(xsdEvent);
                }
                else if (xsdEvent is ParameterChangedEvent)
                {
                    this.FireAnyParameterChanged(xsdEvent);
                }
                else if (xsdEvent is AxisIndependentParameterChangedEvent)
                {
                    this.FireAnyParameterChanged(xsdEvent);
                }
                else if (xsdEvent is ToleranceChangedEvent)
                {
                    this.FireToleranceChanged(xsdEvent as ToleranceChangedEvent);
                }
                else if (xsdEvent is PressResultAvailableEvent)
                {
                    this.FirePressResultAvailable(xsdEvent as PressResultAvailableEvent);
                }
                else if (xsdEvent is AxisIndependentResultAvailableEvent)
                {
                    this.FireAxisIndependentResultAvailable(xsdEvent);
                }
                else if (xsdEvent is UserChangedEvent)
                {
                    this.FireUserChanged(xsdEvent);
                }                                                                        
            }
        }

        /// <summary>
        /// Creates a new <see cref="AxisIndependentResultPackage"/> for the given timestamp from the 
        /// source package. The observer value file is only taken over if the setting demands it.
        /// </summary>   
        /// <param name="relatedTimestamp">
        /// The timestamp of the new package.
        /// </param> 
        /// <param name="sourcePackage">
        /// The package read from the simulation.
        /// </param>
        /// <param name="observerValueAcquisitionSetting">
        /// Determines whether the observer value file is taken over.
        /// </param>
        /// <returns>
        /// An instance of <see cref="AxisIndependentResultPackage"/> based upon the source package.
        /// </returns>
        private static AxisIndependentResultPackage FilterAxisIndependentResultPackage(
            Timestamp relatedTimestamp,
            AxisIndependentResultPackage sourcePackage,
            ObserverValueAcquisitionSetting observerValueAcquisitionSetting)
        {                        
            ObserverValueFile observerValueFile = null;

            switch (observerValueAcquisitionSetting)
            {
                case ObserverValueAcquisitionSetting.None:
                    break;
                case ObserverValueAcquisitionSetting.All:
                    observerValueFile = sourcePackage.@ObserverValueFile;
                    break;
            }

            AxisIndependentResultPackage ret = new AxisIndependentResultPackage(
                relatedTimestamp,
                sourcePackage.@ProductInformation,
                observerValueFile,
                sourcePackage.@SummarizedQualityObserver,                
                sourcePackage.@TotalQuality);

            return ret;            
        }

        /// <summary>
        /// Creates a new <see cref="PressResultPackage"/> for the given timestamp from the 
        /// source package. The curve file and the observer value file are only taken over 
        /// if the settings demand it.
        /// </summary>        
        /// <param name="relatedTimestamp">
        /// The timestamp of the new package.
        /// </param> 
        /// <param name="sourcePackage">
        /// The package read from the simulation.
        /// </param>
        /// <param name="curveFileAcquisitionSetting">
        /// Determines whether the curve file is taken over.
        /// </param>
        /// <param name="observerValueAcquisitionSetting">
        /// Determines whether the observer value file is taken over.
        /// </param>
        /// <returns>
        /// An instance of <see cref="PressResultPackage"/> based upon the source package.
        /// </returns>
        private static PressResultPackage FilterPressResultPackage(
            Timestamp relatedTimestamp,
            PressResultPackage sourcePackage,
            CurveFileAcquisitionSetting curveFileAcquisitionSetting,
            ObserverValueAcquisitionSetting observerValueAcquisitionSetting)
        {            
            CurveFile curveFile = null;
            switch (curveFileAcquisitionSetting)
            {
                case CurveFileAcquisitionSetting.All:
                    curveFile = sourcePackage.@CurveFile;
                    break;
                case CurveFileAcquisitionSetting.OnlyIfTotalQualityIsOk:
                    if (sourcePackage.@TotalQuality == ProcessResultQuality.IsOk)
                    {
                        curveFile = sourcePackage.@CurveFile;
                    }

                    break;
                case CurveFileAcquisitionSetting.OnlyIfTotalQualityIsNotOk:
                    if (sourcePackage.@TotalQuality == ProcessResultQuality.IsNotOk)
                    {
                        curveFile = sourcePackage.@CurveFile;
                    }

                    break;
                case CurveFileAcquisitionSetting.None:
                    break;                
            }

            ObserverValueFile observerValueFile = null;   
            switch (observerValueAcquisitionSetting)
            {
                case ObserverValueAcquisitionSetting.None:
                    break;
                case ObserverValueAcquisitionSetting.All:
                    observerValueFile = sourcePackage.@ObserverValueFile;
                    break;
            }

            PressResultPackage ret = new PressResultPackage(
                relatedTimestamp,
                sourcePackage.@ProductInformation,
                observerValueFile,
                sourcePackage.@SummarizedQualityObserver,
                sourcePackage.@Axis,
                sourcePackage.SupervisionResult,
                curveFile,
                sourcePackage.@TotalQuality);

            return ret;
        }       

        /// <summary>
        /// Maps the given exception to another.
        /// </summary>
        /// <param name="ex">The given exception.</param>
        /// <returns>A new exception.</returns>
        private static Exception MapException(SimulationException ex)
        {
            return new CommunicationException("Communication problem in simulation", ex);
        }                                                                     

        /// <summary>
        /// Fires this.event AnyParameterChanged.
        /// </summary>
        /// <param name="xsdEvent">
        /// The event read from the simulation.
        /// </param>
        private void FireAnyParameterChanged(Event xsdEvent)
        {
            if (this.anyParameterChangedEvent != null)
            {
                TimestampEventArgs eventArgs = this.Environment.EventRepository.CreateTimestampEventArgs(xsdEvent, false);
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(string.Format(
                        CultureInfo.InvariantCulture, 
                        Resources.TaskManagerFiredEvent, 
                        Environment.HostName, 
                        "AnyParameterChanged", 
                        eventArgs));
                }

                this.anyParameterChangedEvent(this, eventArgs);
            }
        }

        /// <summary>
        /// Fires this.event AxisIndependentResultAvailable.
        /// </summary>
        /// <param name="xsdEvent">
        /// The event read from the simulation.
        /// </param>
        private void FireAxisIndependentResultAvailable(Event xsdEvent)
        {
            if (this.axisIndependentResultAvailableEvent != null)
            {
                GroupEventArgs eventArgs = this.Environment.EventRepository.CreateGroupEventArgs(
                    xsdEvent, true);
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(string.Format(
                        CultureInfo.InvariantCulture, 
                        Resources.TaskManagerFiredEvent, 
                        Environment.HostName, 
                        "AxisIndependentResultAvailable", 
                        eventArgs));
                }

                this.axisIndependentResultAvailableEvent(this, eventArgs);
            }
        }
        
        /// <summary>
        /// Fires this.event DataSetLoaded.
        /// </summary>
        /// <param name="xsdEvent">
        /// The event read from the simulation.
        /// </param>
        private void FireDataSetLoaded(Event xsdEvent)
        {
            if (this.dataSetLoadedEvent != null)
            {
                TimestampEventArgs eventArgs = this.Environment.EventRepository.CreateTimestampEventArgs(
                    xsdEvent, false);
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(string.Format(
                        CultureInfo.InvariantCulture, 
                        Resources.TaskManagerFiredEvent, 
                        Environment.HostName, 
                        "DataSetLoaded", 
                        eventArgs));
                }

                this.dataSetLoadedEvent(this, eventArgs);
            }
        }

        /// <summary>
        /// Fires this.event PressResultAvailable.
        /// </summary>
        /// <param name="xsdEvent">
        /// The event read from the simulation.
        /// </param>
        private void FirePressResultAvailable(PressResultAvailableEvent xsdEvent)
        {
            if (this.pressResultAvailableEvent != null)
            {
                AxisEventArgs eventArgs = this.Environment.EventRepository.CreateAxisEventArgs(
                    xsdEvent, xsdEvent.@Axis, true);
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(string.Format(
                        CultureInfo.InvariantCulture, 
                        Resources.TaskManagerFiredEvent, 
                        Environment.HostName, 
                        "PressResultAvailable", 
                        eventArgs));
                }

                this.pressResultAvailableEvent(this, eventArgs);
            }
        }
        
        /// <summary>
        /// Fires this.event ProjectLoaded.
        /// </summary>
        /// <param name="xsdEvent">
        /// The event read from the simulation.
        /// </param>
        private void FireProjectLoaded(Event xsdEvent)
        {
            if (this.projectLoadedEvent != null)
            {
                TimestampEventArgs eventArgs = this.Environment.EventRepository.CreateTimestampEventArgs(
                    xsdEvent, false);
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(string.Format(
                        CultureInfo.InvariantCulture, 
                        Resources.TaskManagerFiredEvent, 
                        Environment.HostName, 
                        "ProjectLoaded", 
                        eventArgs));
                }

                this.projectLoadedEvent(this, eventArgs);
            }
        }

        /// <summary>
        /// Fires this.event SettingsChanged.
        /// </summary>
        /// <param name="xsdEvent">
        /// The event read from the simulation.
        /// </param>
        private void FireSettingsChanged(Event xsdEvent)
        {
            if (this.settingsChangedEvent != null)
            {
                TimestampEventArgs eventArgs = this.Environment.EventRepository.CreateTimestampEventArgs(
                    xsdEvent, false);
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(string.Format(
                        CultureInfo.InvariantCulture, 
                        Resources.TaskManagerFiredEvent, 
                        Environment.HostName, 
                        "SettingsChanged", 
                        eventArgs));
                }

                this.settingsChangedEvent(this, eventArgs);
            }
        }

        /// <summary>
        /// Fires this.event ToleranceChanged.
        /// </summary>
        /// <param name="xsdEvent">
        /// The event read from the simulation.
        /// </param>
        private void FireToleranceChanged(ToleranceChangedEvent xsdEvent)
        {
            if (this.toleranceChangedEvent != null)
            {
                AxisEventArgs eventArgs = this.Environment.EventRepository.CreateAxisEventArgs(
                    xsdEvent, xsdEvent.@Axis, false);

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(string.Format(
                        CultureInfo.InvariantCulture, 
                        Resources.TaskManagerFiredEvent, 
                        Environment.HostName, 
                        "ToleranceChanged", 
                        eventArgs));
                }

                this.toleranceChangedEvent(this, eventArgs);
            }
        }

        /// <summary>
        /// Fires this.event UserChanged.
        /// </summary>
        /// <param name="xsdEvent">
        /// The event read from the simulation.
        /// </param>
        private void FireUserChanged(Event xsdEvent)
        {
            if (this.userChangedEvent != null)
            {
                TimestampEventArgs eventArgs = this.Environment.EventRepository.CreateTimestampEventArgs(xsdEvent, true);
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(string.Format(
                        CultureInfo.InvariantCulture, 
                        Resources.TaskManagerFiredEvent, 
                        Environment.HostName, 
                        "UserChanged", 
                        eventArgs));
                }

                this.userChangedEvent(this, eventArgs);
            }
        }                        
    }
}
