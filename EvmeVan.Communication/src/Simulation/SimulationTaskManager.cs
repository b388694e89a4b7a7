namespace EvmeVan.Communication.Simulation
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading;
    using EvmeVan.EntityModel;
    using EvmeVan.EntityModel.Chronological;
    using EvmeVan.EntityModel.ProcessPreset;
    using EvmeVan.EntityModel.ProcessResult;
    using EvmeVan.Communication.Simulation.Xsd;
    using log4net;
    using log4net.Ext.EventID;

    using Axis = EvmeVan.EntityModel.Axis;
    using AxisConfiguration = EvmeVan.EntityModel.ProcessPreset.AxisConfiguration;
    using AxisIndependentResultPackage = EvmeVan.EntityModel.ProcessResult.AxisIndependentResultPackage;
    using CurveFileAcquisitionSetting = EvmeVan.EntityModel.ProcessPreset.CurveFileAcquisitionSetting;
    using Event = EvmeVan.Communication.Simulation.Xsd.Event;
    using ObserverDefinitionFile = EvmeVan.EntityModel.ProcessPreset.ObserverDefinitionFile;
    using ObserverValueAcquisitionSetting = EvmeVan.EntityModel.ProcessPreset.ObserverValueAcquisitionSetting;
    using ParameterDefinitionFile = EvmeVan.EntityModel.ProcessPreset.ParameterDefinitionFile;
    using ParameterDefinitionPackage = EvmeVan.EntityModel.ProcessPreset.ParameterDefinitionPackage;
    using ParameterValueFile = EvmeVan.EntityModel.ProcessPreset.ParameterValueFile;
    using ParameterValuePackage = EvmeVan.EntityModel.ProcessPreset.ParameterValuePackage;
    using PressControlProperties = EvmeVan.EntityModel.PressControlProperties;
    using PressResultPackage = EvmeVan.EntityModel.ProcessResult.PressResultPackage;
    using Project = EvmeVan.EntityModel.ProcessPreset.Project;
    using Settings = EvmeVan.EntityModel.ProcessPreset.Settings;
    using SystemDataSet = EvmeVan.EntityModel.ProcessPreset.SystemDataSet;
    using ToleranceFile = EvmeVan.EntityModel.ProcessPreset.ToleranceFile;

    /// <summary>
    /// Implements the interfaces <see cref="IProcessPresetTransfer"/>, <see cref="IProcessResultTransfer"/> 
    /// and <see cref="IPressControlPropertiesTransfer"/> for the simulation.
    /// </summary>    
    internal partial class SimulationTaskManager : IProcessPresetTransfer, IProcessResultTransfer, IPressControlPropertiesTransfer
    {
        /// <summary>
        /// Occurs when the user who is operationally responsible for the press changes.
        /// </summary>
        private EventHandler<TimestampEventArgs> userChangedEvent;

        /// <summary>
        /// Occurs when any parameter of any axis is changed in the press control firmware.
        /// </summary>
        private EventHandler<TimestampEventArgs> anyParameterChangedEvent;

        /// <summary>
        /// Occurs when any parameter of the press (which is not related to a certain axis) 
        /// is changed in the press control firmware.
        /// </summary>
        private EventHandler<TimestampEventArgs> axisIndependentParameterChangedEvent;

        /// <summary>
        /// Occurs when a data set is loaded in the press control firmware.
        /// </summary>
        private EventHandler<TimestampEventArgs> dataSetLoadedEvent;

        /// <summary>
        /// Occurs when a parameter is changed in the press control firmware.
        /// </summary>
        private EventHandler<AxisEventArgs> parameterChangedEvent;

        /// <summary>
        /// Occurs when a project is loaded in the press control firmware.
        /// </summary>
        private EventHandler<TimestampEventArgs> projectLoadedEvent;

        /// <summary>
        /// Occurs when an instance of <see cref="Settings"/> changes.
        /// </summary>
        private EventHandler<TimestampEventArgs> settingsChangedEvent;

        /// <summary>
        /// Occurs when a tolerance is changed in the press control firmware. 
        /// </summary>
        private EventHandler<AxisEventArgs> toleranceChangedEvent;

        /// <summary>
        /// Occurs when a new axis-independent result (on record level) is available.
        /// </summary>
        private EventHandler<GroupEventArgs> axisIndependentResultAvailableEvent;

        /// <summary>
        /// Occurs when a new press result (on record level) is available.
        /// </summary>
        private EventHandler<AxisEventArgs> pressResultAvailableEvent;

        /// <summary>
        /// Occurs when column data needs to be stored.
        /// </summary>
        private EventHandler<AxisEventArgs> sendProcessPresetDataEvent;

        /// <summary>
        /// Reads the parameters 
        /// for the press control properties from the press control firmware.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="PressControlProperties"/>.
        /// </returns>
        /// <exception cref="NoConnectionException">
        /// Can not connect to the press control firmware.
        /// </exception>
        /// <exception cref="CommunicationException">
        /// Communication problems.
        /// </exception>
        public PressControlProperties ReadPressControlProperties()
        {
            if (!this.Environment.IsConnected())
            {
                throw new NoConnectionException();
            }

            try
            {
                return this.SimulationEngine.ReadPressControlProperties();
            }
            catch (SimulationException ex)
            {
                throw MapException(ex);
            }
        }

        /// <summary>
        /// Occurs when the user who is operationally responsible for the press changes.
        /// </summary>
        public event EventHandler<TimestampEventArgs> UserChanged
        {
            add
            {
                EventHandler<TimestampEventArgs> lastHandler = this.userChangedEvent;
                EventHandler<TimestampEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<TimestampEventArgs> newHandler = (EventHandler<TimestampEventArgs>)Delegate.Combine(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.userChangedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }

            remove
            {
                EventHandler<TimestampEventArgs> lastHandler = this.userChangedEvent;
                EventHandler<TimestampEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<TimestampEventArgs> newHandler = (EventHandler<TimestampEventArgs>)Delegate.Remove(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.userChangedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }
        }

        /// <summary>
        /// Occurs when any parameter of any axis is changed in the press control firmware.
        /// </summary>
        public event EventHandler<TimestampEventArgs> AnyParameterChanged
        {
            add
            {
                EventHandler<TimestampEventArgs> lastHandler = this.anyParameterChangedEvent;
                EventHandler<TimestampEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<TimestampEventArgs> newHandler = (EventHandler<TimestampEventArgs>)Delegate.Combine(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.anyParameterChangedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }

            remove
            {
                EventHandler<TimestampEventArgs> lastHandler = this.anyParameterChangedEvent;
                EventHandler<TimestampEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<TimestampEventArgs> newHandler = (EventHandler<TimestampEventArgs>)Delegate.Remove(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.anyParameterChangedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }
        }

        /// <summary>
        /// Occurs when any parameter of the press (which is not related to a certain axis) is changed in the press control firmware.
        /// </summary>
        public event EventHandler<TimestampEventArgs> AxisIndependentParameterChanged
        {
            add
            {
                EventHandler<TimestampEventArgs> lastHandler = this.axisIndependentParameterChangedEvent;
                EventHandler<TimestampEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<TimestampEventArgs> newHandler = (EventHandler<TimestampEventArgs>)Delegate.Combine(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.axisIndependentParameterChangedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }

            remove
            {
                EventHandler<TimestampEventArgs> lastHandler = this.axisIndependentParameterChangedEvent;
                EventHandler<TimestampEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<TimestampEventArgs> newHandler = (EventHandler<TimestampEventArgs>)Delegate.Remove(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.axisIndependentParameterChangedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }
        }

        /// <summary>
        /// Signals that an event has been received.
        /// </summary>
        /// <param name="invokeId">
        /// The <see cref="Guid"/>, received with an instance of 
        /// <see cref="TimestampEventArgs"/> or <see cref="AxisEventArgs"/>.
        /// </param>
        /// <exception cref="NoConnectionException">
        /// Can not connect to the press control firmware.
        /// </exception>
        /// <exception cref="CommunicationException">
        /// Communication problems.
        /// </exception>
        /// <remarks>
        /// The event is removed from the event repository. Only events which need a confirmation 
        /// are passed on to the simulation engine.
        /// </remarks>
        public void ConfirmEvent(Guid invokeId)
        {
            if (!this.Environment.IsConnected())
            {
                throw new NoConnectionException();
            }

            Event xsdEvent = Environment.EventRepository.GetAndDeleteEvent(invokeId);
            if (xsdEvent is NeedsConfirmationEvent)
            {
                try
                {
                    this.SimulationEngine.ConfirmEvent(xsdEvent);                    
                }
                catch (SimulationException ex)
                {
                    throw MapException(ex);
                }
            }
        }

        /// <summary>
        /// Occurs when a data set is loaded in the press control firmware.
        /// </summary>
        public event EventHandler<TimestampEventArgs> DataSetLoaded
        {
            add
            {
                EventHandler<TimestampEventArgs> lastHandler = this.dataSetLoadedEvent;
                EventHandler<TimestampEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<TimestampEventArgs> newHandler = (EventHandler<TimestampEventArgs>)Delegate.Combine(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.dataSetLoadedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }

            remove
            {
                EventHandler<TimestampEventArgs> lastHandler = this.dataSetLoadedEvent;
                EventHandler<TimestampEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<TimestampEventArgs> newHandler = (EventHandler<TimestampEventArgs>)Delegate.Remove(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.dataSetLoadedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }
        }

        /// <summary>
        /// Occurs when a parameter is changed in the press control firmware.
        /// </summary>
        public event EventHandler<AxisEventArgs> ParameterChanged
        {
            add
            {
                EventHandler<AxisEventArgs> lastHandler = this.parameterChangedEvent;
                EventHandler<AxisEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<AxisEventArgs> newHandler = (EventHandler<AxisEventArgs>)Delegate.Combine(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.parameterChangedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }

            remove
            {
                EventHandler<AxisEventArgs> lastHandler = this.parameterChangedEvent;
                EventHandler<AxisEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<AxisEventArgs> newHandler = (EventHandler<AxisEventArgs>)Delegate.Remove(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.parameterChangedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }
        }

        /// <summary>
        /// Occurs when a project is loaded in the press control firmware.
        /// </summary>
        public event EventHandler<TimestampEventArgs> ProjectLoaded
        {
            add
            {
                EventHandler<TimestampEventArgs> lastHandler = this.projectLoadedEvent;
                EventHandler<TimestampEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<TimestampEventArgs> newHandler = (EventHandler<TimestampEventArgs>)Delegate.Combine(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.projectLoadedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }

            remove
            {
                EventHandler<TimestampEventArgs> lastHandler = this.projectLoadedEvent;
                EventHandler<TimestampEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<TimestampEventArgs> newHandler = (EventHandler<TimestampEventArgs>)Delegate.Remove(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.projectLoadedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }
        }

        /// <summary>
        /// Reads the parameters 
        /// for the parameter value file from the press control firmware,
        /// using the axis from the data model and deserializes the parameters to the data model.
        /// </summary>        
        /// <param name="axis">
        /// The axis for the parameter values which will be read. 
        /// </param>
        /// <param name="parameterDefinitionFile">
        /// The parameter definition file.
        /// </param>
        /// <returns>
        /// An instance of <see cref="ParameterValueFile"/> or null
        /// </returns>
        /// <exception cref="NoConnectionException">
        /// Can not connect to the press control firmware.
        /// </exception>
        /// <exception cref="CommunicationException">
        /// Communication problems.
        /// </exception>
        public ParameterValueFile ReadParameterValueFile(Axis axis, ParameterDefinitionFile parameterDefinitionFile)
        {
            if (!this.Environment.IsConnected())
            {
                throw new NoConnectionException();
            }

            try
            {
                return this.SimulationEngine.ReadSystemDataSet().ParameterValuePackage.GetParameterValueFile(axis);
            }
            catch (SimulationException ex)
            {
                throw MapException(ex);
            }
        }

        /// <summary>
        /// Reads the parameters 
        /// for the parameter value file from the press control firmware,
        /// which are NOT related to the axis
        /// </summary>        
        /// <param name="parameterDefinitionFile">
        /// The parameter definition file.
        /// </param>
        /// <returns>
        /// An instance of <see cref="ParameterValueFile"/>.
        /// </returns>
        /// <exception cref="NoConnectionException">
        /// Can not connect to the press control firmware.
        /// </exception>
        /// <exception cref="CommunicationException">
        /// Communication problems.
        /// </exception>
        public ParameterValueFile ReadParameterValueFile(ParameterDefinitionFile parameterDefinitionFile)
        {
            if (!this.Environment.IsConnected())
            {
                throw new NoConnectionException();
            }

            try
            {
                return this.SimulationEngine.ReadSystemDataSet().ParameterValuePackage.GetParameterValueFile();
            }
            catch (SimulationException ex)
            {
                throw MapException(ex);
            }
        }

        /// <summary>
        /// Reads the package with all instances of <see cref="ParameterValueFile"/>
        /// for the currently configured project 
        /// from the press control firmware.
        /// </summary>
        /// <param name="parameterDefinitionPackage">
        /// The parameter definition package.
        /// </param>
        /// <returns>
        /// An instance of <see cref="ParameterValuePackage"/>.
        /// </returns>
        /// <exception cref="NoConnectionException">
        /// Can not connect to the press control firmware.
        /// </exception>
        /// <exception cref="CommunicationException">
        /// Communication problems.
        /// </exception>
        public ParameterValuePackage ReadParameterValuePackage(ParameterDefinitionPackage parameterDefinitionPackage)
        {
            if (!this.Environment.IsConnected())
            {
                throw new NoConnectionException();
            }

            try
            {
                return this.SimulationEngine.ReadSystemDataSet().ParameterValuePackage;
            }
            catch (SimulationException ex)
            {
                throw MapException(ex);
            }
        }

        /// <summary>
        /// Reads the current project from the press control firmware.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="Project"/> or null if this information is not available.
        /// </returns>
        /// <exception cref="NoConnectionException">
        /// Can not connect to the press control firmware.
        /// </exception>
        /// <exception cref="CommunicationException">
        /// Communication problems.
        /// </exception>
        public Project ReadProject()
        {
            if (!this.Environment.IsConnected())
            {
                throw new NoConnectionException();
            }

            try
            {
                return this.SimulationEngine.ReadProject();
            }
            catch (SimulationException ex)
            {
                throw MapException(ex);
            }
        }

        /// <summary>
        /// Reads the <see cref="Settings"/> from the press control firmware.
        /// </summary>
        /// <param name="axisConfiguration">
        /// An instance of <see cref="AxisConfiguration"/>: identifies an axis configuration.
        /// </param>
        /// <returns>
        /// An instance of <see cref="Settings"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="axisConfiguration"/> is null.
        /// </exception>
        /// <exception cref="NoConnectionException">
        /// Can not connect to the press control firmware.
        /// </exception>
        /// <exception cref="CommunicationException">
        /// Communication problems.
        /// </exception>
        public Settings ReadSettings(AxisConfiguration axisConfiguration)
        {
            if (axisConfiguration == null)
            {
                throw new ArgumentNullException("axisConfiguration");
            }

            if (!this.Environment.IsConnected())
            {
                throw new NoConnectionException();
            }

            try
            {                                
                return this.SimulationEngine.ReadSystemDataSet().Settings;
            }
            catch (SimulationException ex)
            {
                throw MapException(ex);
            }
        }

        /// <summary>
        /// Reads the <see cref="SystemDataSet"/> from the press control firmware.
        /// </summary>
        /// <param name="project">
        /// The project for which the system data set is valid.
        /// </param> 
        /// <returns>
        /// An instance of <see cref="SystemDataSet"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="project"/> is null.
        /// </exception>
        /// <exception cref="NoConnectionException">
        /// Can not connect to the press control firmware.
        /// </exception>
        /// <exception cref="CommunicationException">
        /// Communication problems.
        /// </exception>
        public SystemDataSet ReadSystemDataSet(Project project)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }

            if (!this.Environment.IsConnected())
            {
                throw new NoConnectionException();
            }

            try
            {
                return this.SimulationEngine.ReadSystemDataSet();
            }
            catch (SimulationException ex)
            {
                throw MapException(ex);
            }
        }

        /// <summary>
        /// Writes the given parameter to the press control system.
        /// The simulation ignores this request.
        /// </summary>
        /// <param name="paraArray">The array of new parameter.</param>
        public void WriteParameters(Parameter[] paraArray)
        {
        }

        /// <summary>
        /// Writes the given tolerances to the press control system.
        /// The simulation ignores this request.
        /// </summary>
        /// <param name="toleranceFile">The new tolerances.</param>
        /// <param name="axisNr">The number of the axis.</param>      
        public void WriteTolerances(ToleranceFile toleranceFile, int axisNr)
        {
        }

        /// <summary>
        /// Writes the given tolerances to the press control system.
        /// The simulation ignores this request.
        /// </summary>
        /// <param name="toleranceFileArray">The array of <see cref="ToleranceFile"/>.</param>      
        /// <param name="paraArray">The array of <see cref="Parameter"/>.</param>      
        /// <returns>Return error code.</returns>
        public int WriteTolerances_NT(ToleranceFile[] toleranceFileArray, Parameter[] paraArray)
        {
            return 0;
        }

        /// <summary>
        /// Writes the given tolerances and parameters array to the press control system.
        /// The simulation ignores this request.
        /// </summary>
        /// <param name="toleranceFileArray">The array of <see cref="ToleranceFile"/>.</param>
        /// <param name="paraArray">The array of <see cref="Parameter"/>.</param>      
        /// <returns>Return error code.</returns>
        public int WriteTolerancesAndParameters
            (ToleranceFile[] toleranceFileArray, Parameter[] paraArray)
        {
            return 0;
        }

        /// <summary>
        /// Read module type from press control system.
        /// </summary>      
        /// <returns>Command success or not<see cref="int"/>.</returns>
        public int ReadModuleType()
        {                        
            return 0;
        }
        
        /// <summary>
        /// Writes the given <see cref="SystemDataSet"/> to the press control firmware.
        /// The simulation ignores this request.
        /// </summary> 
        public void WriteSystemDataSet()
        {            
        }

        /// <summary>
        /// Reads the tolerance file of the given axis.
        /// </summary>        
        /// <param name="axis">Die Axis.</param>      
        /// <returns>Returnt das zur Axis gehörende toleranceFile.</returns>      
        /// <exception cref="ArgumentNullException">
        /// <paramref name="axis"/> is null.
        /// </exception>
        /// <exception cref="NoConnectionException">
        /// Can not connect to the press control firmware.
        /// </exception>
        /// <exception cref="CommunicationException">
        /// Communication problems.
        /// </exception>
        public ToleranceFile ReadToleranceFile(Axis axis)            
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            if (!this.Environment.IsConnected())
            {
                throw new NoConnectionException();
            }

            try
            {
                return this.SimulationEngine.ReadSystemDataSet().TolerancePackage.GetToleranceFile(axis);
            }
            catch (SimulationException ex)
            {
                throw MapException(ex);
            }
        }

        /// <summary>
        /// Occurs when an instance of <see cref="Settings"/> changes.
        /// </summary>
        public event EventHandler<TimestampEventArgs> SettingsChanged
        {
            add
            {
                EventHandler<TimestampEventArgs> lastHandler = this.settingsChangedEvent;
                EventHandler<TimestampEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<TimestampEventArgs> newHandler = (EventHandler<TimestampEventArgs>)Delegate.Combine(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.settingsChangedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }

            remove
            {
                EventHandler<TimestampEventArgs> lastHandler = this.settingsChangedEvent;
                EventHandler<TimestampEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<TimestampEventArgs> newHandler = (EventHandler<TimestampEventArgs>)Delegate.Remove(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.settingsChangedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }
        }

        /// <summary>
        /// Occurs when a tolerance is changed in the press control firmware. 
        /// </summary>
        public event EventHandler<AxisEventArgs> ToleranceChanged
        {
            add
            {
                EventHandler<AxisEventArgs> lastHandler = this.toleranceChangedEvent;
                EventHandler<AxisEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<AxisEventArgs> newHandler = (EventHandler<AxisEventArgs>)Delegate.Combine(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.toleranceChangedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }

            remove
            {
                EventHandler<AxisEventArgs> lastHandler = this.toleranceChangedEvent;
                EventHandler<AxisEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<AxisEventArgs> newHandler = (EventHandler<AxisEventArgs>)Delegate.Remove(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.toleranceChangedEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }
        }

        /// <summary>
        /// Event occurs when a new axis-independent result (on record level) is available.
        /// </summary>
        public event EventHandler<GroupEventArgs> AxisIndependentResultAvailable
        {
            add
            {
                EventHandler<GroupEventArgs> lastHandler = this.axisIndependentResultAvailableEvent;
                EventHandler<GroupEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<GroupEventArgs> newHandler = (EventHandler<GroupEventArgs>)Delegate.Combine(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.axisIndependentResultAvailableEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }

            remove
            {
                EventHandler<GroupEventArgs> lastHandler = this.axisIndependentResultAvailableEvent;
                EventHandler<GroupEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<GroupEventArgs> newHandler = (EventHandler<GroupEventArgs>)Delegate.Remove(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.axisIndependentResultAvailableEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }
        }

        /// <summary>
        /// Event occurs when a new press result (on record level) is available.
        /// </summary>
        public event EventHandler<AxisEventArgs> PressResultAvailable
        {
            add
            {
                EventHandler<AxisEventArgs> lastHandler = this.pressResultAvailableEvent;
                EventHandler<AxisEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<AxisEventArgs> newHandler = (EventHandler<AxisEventArgs>)Delegate.Combine(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.pressResultAvailableEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }

            remove
            {
                EventHandler<AxisEventArgs> lastHandler = this.pressResultAvailableEvent;
                EventHandler<AxisEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<AxisEventArgs> newHandler = (EventHandler<AxisEventArgs>)Delegate.Remove(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.pressResultAvailableEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }
        }

        /// <summary>
        /// Occurs when column data needs to be stored.
        /// </summary>
        public event EventHandler<AxisEventArgs> SendProcessPresetData
        {
            add
            {
                EventHandler<AxisEventArgs> lastHandler = this.sendProcessPresetDataEvent;
                EventHandler<AxisEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<AxisEventArgs> newHandler = (EventHandler<AxisEventArgs>)Delegate.Combine(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.sendProcessPresetDataEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }

            remove
            {
                EventHandler<AxisEventArgs> lastHandler = this.sendProcessPresetDataEvent;
                EventHandler<AxisEventArgs> currentHandler;
                do
                {
                    currentHandler = lastHandler;
                    EventHandler<AxisEventArgs> newHandler = (EventHandler<AxisEventArgs>)Delegate.Remove(currentHandler, value);
                    lastHandler = Interlocked.CompareExchange(ref this.sendProcessPresetDataEvent, newHandler, currentHandler);
                } while (lastHandler != currentHandler);
            }
        }

        /// <summary>
        /// Reads the axis-independent result package from the simulation.
        /// </summary>
        /// <param name="relatedTimestamp">
        /// The timestamp the result belongs to.
        /// </param>
        /// <param name="relatedObserverDefinitionFile">
        /// The related observer definition file.
        /// </param>
        /// <param name="groupId">
        /// The id of the group.
        /// </param>
        /// <param name="observerValueAcquisitionSetting">
        /// Determines whether the observer value file is read.
        /// </param>
        /// <returns>
        /// An instance of <see cref="AxisIndependentResultPackage"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="relatedTimestamp"/> is null.
        /// </exception>
        /// <exception cref="NoConnectionException">
        /// Can not connect to the press control firmware.
        /// </exception>
        /// <exception cref="CommunicationException">
        /// Communication problems.
        /// </exception>
        public AxisIndependentResultPackage ReadAxisIndependentResultPackage(
            Timestamp relatedTimestamp,
            ObserverDefinitionFile relatedObserverDefinitionFile,
            int groupId,
            ObserverValueAcquisitionSetting observerValueAcquisitionSetting)
        {
            if (relatedTimestamp == null)
            {
                throw new ArgumentNullException("relatedTimestamp");
            }

            if (!this.Environment.IsConnected())
            {
                throw new NoConnectionException();
            }

            try
            {
                AxisIndependentResultPackage sourcePackage = this.SimulationEngine.ReadAxisIndependentResultPackage();
                AxisIndependentResultPackage ret = FilterAxisIndependentResultPackage(
                    relatedTimestamp,
                    sourcePackage,
                    observerValueAcquisitionSetting);
                return ret;
            }
            catch (SimulationException ex)
            {
                throw MapException(ex);
            }
        }

        /// <summary>
        /// Reads the press result package from the simulation.
        /// </summary>
        /// <param name="relatedTimestamp">
        /// The timestamp the result belongs to.
        /// </param>
        /// <param name="axis">
        /// The axis of the result.
        /// </param>
        /// <param name="relatedToleranceFile">
        /// The related tolerance file.
        /// </param>
        /// <param name="relatedObserverDefinitionFile">
        /// The related observer definition file.
        /// </param>
        /// <param name="curveFileAcquisitionSetting">
        /// Determines whether the curve file is read.
        /// </param>
        /// <param name="observerValueAcquisitionSetting">
        /// Determines whether the observer value file is read.
        /// </param>
        /// <returns>
        /// An instance of <see cref="PressResultPackage"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="relatedTimestamp"/>, <paramref name="axis"/> or 
        /// <paramref name="relatedToleranceFile"/> is null.
        /// </exception>
        /// <exception cref="NoConnectionException">
        /// Can not connect to the press control firmware.
        /// </exception>
        /// <exception cref="CommunicationException">
        /// Communication problems.
        /// </exception>
        public PressResultPackage ReadPressResultPackage(
            Timestamp relatedTimestamp,
            Axis axis,
            ToleranceFile relatedToleranceFile,
            ObserverDefinitionFile relatedObserverDefinitionFile,
            CurveFileAcquisitionSetting curveFileAcquisitionSetting,
            ObserverValueAcquisitionSetting observerValueAcquisitionSetting)
        {
            if (relatedTimestamp == null)
            {
                throw new ArgumentNullException("relatedTimestamp");
            }

            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            if (relatedToleranceFile == null)
            {
                throw new ArgumentNullException("relatedToleranceFile");
            }

            if (!this.Environment.IsConnected())
            {
                throw new NoConnectionException();
            }

            try
            {
                PressResultPackage sourcePackage = this.SimulationEngine.ReadPressResultPackage();
                PressResultPackage ret = FilterPressResultPackage(
                    relatedTimestamp,
                    sourcePackage,
                    curveFileAcquisitionSetting,
                    observerValueAcquisitionSetting);
                return ret;
            }
            catch (SimulationException ex)
            {
                throw MapException(ex);
            }
        }
    }
}
