/*
 * Bridges the entity-model layer and a press controller reached through a communication adapter:
 * it reads projects, settings, parameter values, tolerances and process results, writes parameters
 * and tolerances, and raises events the controller reports. Every public operation follows one
 * pattern: check Environment.IsConnected, open a PrmtCallCtx from the environment's handle and
 * timeout, make adapter calls, turn the native wrappers into entity-model objects through the
 * private Create* helpers, and dispose the context and every wrapper in finally. A
 * CommunicationAdapterException goes through Environment.CheckForDisturbedConnection.
 * ReadAndFireEvents polls controller events and routes each to a Fire* method. ConfirmEvent later
 * acknowledges such events through the shared event repository.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using log4net;
using log4net.Ext.EventID;

using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.Nci;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;
using EvmeVan.Communication.PripClient.Nci;

namespace EvmeVan.Communication.PripClient
{
    /// <summary>
    /// Implements the three transfer interfaces on top of one IPripTaskEnvironment, which supplies
    /// the connection test, call handle, timeout, adapter, host name and event repository. Apart
    /// from that environment, the only instance state is the private delegate fields behind the
    /// public events, which the Fire* helpers invoke directly.
    /// </summary>
    internal class PripTaskManager : IProcessPresetTransfer, IProcessResultTransfer, IPressControlPropertiesTransfer
    {
        /// <summary>
        /// One logger is shared by all instances; the Fire* helpers format their debug lines only
        /// when debug output is enabled, so string formatting costs nothing otherwise.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PripTaskManager));

        #region Konstruktor

        /// <summary>
        /// The environment is stored as given and every later member reads it through the
        /// Environment property, so no operation can run before construction supplies it.
        /// </summary>
        internal PripTaskManager(IPripTaskEnvironment environment)
        {
            this.Environment = environment;
        }

        #endregion Konstruktor

        #region IHmi2PcTransfer Members

        #region IPressControlPropertiesTransfer Members

        /// <summary>
        /// Liest die Eigenschaften der Presssteuerung.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="NoConnectionException">Es besteht keine Verbindung zur Steuerung auf der die Aktion ausgeführt werden soll.</exception>
        /// <exception cref="EventTransferException">Die Eigenschaften sind nicht lesbar.</exception>
        public PressControlProperties ReadPressControlProperties()
        {
            // Tested before any context is opened, so a disconnected controller gets
            // NoConnectionException without any adapter call being attempted.
            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }

            PrmtCallCtx ctx = null;
            try
            {
                // One context serves both adapter reads and is disposed in finally whether they
                // succeed or throw.
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);
                string strAccessLevel = Environment.Adapter.Sys_GetUserAccessLevel(ctx);
                string strUserName = Environment.Adapter.Sys_GetUserName(ctx);
                // The two strings are handed to PressControlProperties exactly as the adapter
                // returned them; this method does not parse the access level.
                return new PressControlProperties(strAccessLevel, strUserName);
            }
            catch (CommunicationAdapterException exception)
            {
                // CheckForDisturbedConnection returns the exception to throw instead of throwing
                // it itself. The caller therefore sees whatever exception the environment hands
                // back, not the raw adapter exception. Every public operation below repeats this
                // step.
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
            }
        }

        #endregion IPressControlPropertiesTransfer Members

        #region Events

        /// <summary>
        /// Backing field for UserChanged. The explicit add and remove accessors combine and remove
        /// handlers on this field, and FireUserChanged invokes it directly, so subscription and
        /// raising always share this one delegate. The other event fields follow the same pattern.
        /// </summary>
        private EventHandler<TimestampEventArgs> _UserChanged;
        public event EventHandler<TimestampEventArgs> UserChanged
        {
            add { _UserChanged += value; }
            remove { _UserChanged -= value; }
        }

        /// <summary>
        /// Raised by FireAnyParameterChanged when ReadAndFireEvents sees the
        /// any-input-parameter-changed category.
        /// </summary>
        private EventHandler<TimestampEventArgs> _AnyParameterChanged;
        public event EventHandler<TimestampEventArgs> AnyParameterChanged
        {
            add { _AnyParameterChanged += value; }
            remove { _AnyParameterChanged -= value; }
        }

        /// <summary>
        /// No Fire* method invokes this field, so handlers attached to
        /// AxisIndependentParameterChanged are stored but never called from here.
        /// </summary>
        private EventHandler<TimestampEventArgs> _AxisIndependentParameterChanged;
        public event EventHandler<TimestampEventArgs> AxisIndependentParameterChanged
        {
            add { _AxisIndependentParameterChanged += value; }
            remove { _AxisIndependentParameterChanged -= value; }
        }

        /// <summary>
        /// Bestätigt ein Event.
        /// </summary>
        /// <param name="invokeId">Id des Events, dass bestätigt werden soll.</param>
        /// 
        /// <exception cref="NoConnectionException">Es besteht keine Verbindung zur Steuerung auf der die Aktion ausgeführt werden soll.</exception>
        /// <exception cref="EventTransferException">Das Event konnte nicht bestätigt werden.</exception>
        public void ConfirmEvent(Guid invokeId)
        {
            // Same order as the reads: the connection test comes before the context and before the
            // repository lookup, so a disconnected controller leaves the stored event untouched.
            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }

            PrmtCallCtx ctx = null;
            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);
                // The event is removed from the repository before any acknowledgement goes out. A
                // second call with the same id therefore finds nothing and sends nothing.
                var zentanorEvent = Environment.EventRepository.GetAndDeleteEvent(invokeId);
                
                // A null result, meaning no stored event for that id, or an event that needs no
                // confirmation ends the call quietly without contacting the controller. Only
                // events that need confirmation are acknowledged with Evt_AckEvtEx.
                if (zentanorEvent != null && zentanorEvent.NeedsConfirmation == true)
                {
                    Environment.Adapter.Evt_AckEvtEx(ctx, zentanorEvent);
                }
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
            }
        }

        /// <summary>
        /// Raised by FireDataSetLoaded for the DatasetChanged category.
        /// </summary>
        private EventHandler<TimestampEventArgs> _DataSetLoaded;
        public event EventHandler<TimestampEventArgs> DataSetLoaded
        {
            add { _DataSetLoaded += value; }
            remove { _DataSetLoaded -= value; }
        }

        /// <summary>
        /// No Fire* method invokes this field, so ParameterChanged handlers are stored but never
        /// called from here.
        /// </summary>
        private EventHandler<AxisEventArgs> _ParameterChanged;
        public event EventHandler<AxisEventArgs> ParameterChanged
        {
            add { _ParameterChanged += value; }
            remove { _ParameterChanged -= value; }
        }

        /// <summary>
        /// Raised by FireProjectLoaded. ReadAndFireEvents calls it only for ProjectLoaded events
        /// whose WParam is 0.
        /// </summary>
        private EventHandler<TimestampEventArgs> _ProjectLoaded;
        public event EventHandler<TimestampEventArgs> ProjectLoaded
        {
            add { _ProjectLoaded += value; }
            remove { _ProjectLoaded -= value; }
        }

        #endregion Events

        #region Methoden

        #region IProcessPresetTransfer Members

        public ParameterValueFile ReadParameterValueFile(ParameterDefinitionFile parameterDefinitionFile)
        {
            // Both ReadParameterValueFile overloads always throw. ReadParameterValuePackage is the
            // shown way to obtain parameter values.
            throw new InvalidOperationException("Reading a parameter value file is not supported any more.");
        }

        public ParameterValueFile ReadParameterValueFile(Axis axis, ParameterDefinitionFile parameterDefinitionFile)
        {
            throw new InvalidOperationException("Reading a parameter value file is not supported any more.");
        }

        public ParameterValuePackage ReadParameterValuePackage(ParameterDefinitionPackage parameterDefinitionPackage)
        {
            #region ################### PARAMETER LESEN ###################

            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }

            PrmtCallCtx ctx = null;
            ParameterValueStream parameterValueStream = null;
            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);
                // The whole parameter file comes back as one stream. The package is built from it
                // before return, and the stream is disposed in finally only after that.
                parameterValueStream = Environment.Adapter.Inpar_GetParFile(ctx, 0);
                // The caller's definition package decides, for each raw value, which axis it
                // belongs to and whether it becomes a ChoiceParameterValue.
                var parameterValuePackage = CreateParameterValuePackage(parameterValueStream, parameterDefinitionPackage);
                return parameterValuePackage;
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                // Both disposals are null-checked because either object may not exist if an
                // earlier step threw.
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
                if (parameterValueStream != null)
                {
                    parameterValueStream.Dispose();
                    parameterValueStream = null;
                }
            }

            #endregion ################### PARAMETER LESEN ###################
        }

        public Project ReadProject()
        {
            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }
            
            PrmtCallCtx ctx = null;
            ProjectSetup projectSetup = null;
            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);

                // Logged only after the context exists, so a failed connection test leaves no
                // ReadProject entry in the debug log.
                Logger.Debug("ReadProject()");

                // Built from the host name alone, without an adapter call.
                var pressControl = new PressControl(Environment.HostName);
                // The axis configuration must come first: the parameter and observer definition
                // helpers both take it to place definitions on axes. All three helpers share this
                // context.
                var axisConfiguration = CreateAxisConfiguration(ctx);
                var parameterDefinitionPackage = CreateParameterDefinitionPackage(axisConfiguration, ctx);
                var observerDefinitionPackage = CreateObserverDefinitionPackage(axisConfiguration, ctx);

                // Only the project name is taken from the setup. The setup is disposed in finally
                // after the Project has been constructed from that name.
                projectSetup = Environment.Adapter.Prj_GetProjectSetup(ctx);
                // The last constructor argument is passed as null here.
                var project = new Project(
                    pressControl,
                    projectSetup.Name,
                    parameterDefinitionPackage,
                    observerDefinitionPackage,
                    axisConfiguration,
                    null);

                // Called on the fully assembled project before it is returned; what it changes is
                // up to Project.
                project.ConvertToProjectVariant();

                return project;
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
                if (projectSetup != null)
                {
                    projectSetup.Dispose();
                    projectSetup = null;
                }
            }
        }

        public Settings ReadSettings(AxisConfiguration axisConfiguration)
        {
            // The argument check comes before the connection test, so a null configuration is
            // reported even while disconnected.
            if (axisConfiguration == null)
            {
                throw new ArgumentNullException("axisConfiguration");
            }

            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }

            PrmtCallCtx ctx = null;
            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);
                // CreateSettings issues one disable-mask read for the axis-independent settings
                // and one more per configured axis, all on this context.
                var settings = CreateSettings(axisConfiguration, ctx);
                return settings;
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
            }
        }

        public void WriteParameters(Parameter[] paraArray)
        {
            #region ################### PARAMETER SCHREIBEN ###################

            #region ##### CREATE PARAMETERLIST ######
            InputPar[] inputParArray = null;
            // The parameter list is built before any context is opened, so a failure in
            // CreateInputParamList never touches the controller.
            inputParArray = CreateInputParamList(paraArray);

            Logger.Info("Number of parameters: " + paraArray.Length);
            // The two counts differ by the entries CreateInputParamList drops because their
            // definition pointer is 1420. For example, 25 parameters with two such entries log 25
            // and then 23.
            Logger.Info("Number of parameters without headlines: " + inputParArray.Length);

            #endregion ##### CREATE PARAMETERLIST ######

            PrmtCallCtx ctx = null;
            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);
                // The filtered array and its own length are sent together, so the count always
                // matches what is actually transferred.
                Environment.Adapter.Par_SetInputParamList(ctx, inputParArray, inputParArray.Length);
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
            }

            #endregion ################### PARAMETER SCHREIBEN ###################
        }

        public void WriteTolerances(EvmeVan.EntityModel.ProcessPreset.ToleranceFile toleranceFile, int axisNr)
        {
            if (toleranceFile == null)
            {
                throw new ArgumentNullException("toleranceFile");
            }

            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }

            #region ################### TOLERANZFENSTER SCHREIBEN ###################

            #region ##### CREATE TOLLIST ######
            // Always yields exactly 12 rectangles. Slots beyond the file's tolerances stay
            // zero-filled, as built in CreateToleranceRectList.
            ToleranceRect[] tolList = CreateToleranceRectList(toleranceFile);
            #endregion ##### CREATE TOLLIST ######

            PrmtCallCtx ctx = null;
            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);
                // axisNr is forwarded unchanged. The read methods, by contrast, pass
                // axis.ZeroBasedNumber, so the caller must supply the numbering this adapter call
                // expects.
                Environment.Adapter.Tol_SetTolRectList(ctx, tolList, tolList.Length, axisNr);
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
            }

            #endregion ################### TOLERANZFENSTER SCHREIBEN ###################
        }


        /// <summary>
        /// Toleranzfenster schreiben Id 68
        /// </summary>
        /// <param name="toleranceFileArray"></param>
        /// <param name="paraArray"></param>
        /// <returns></returns>
        public int WriteTolerances_NT(EvmeVan.EntityModel.ProcessPreset.ToleranceFile[] toleranceFileArray, Parameter[] paraArray)
        {
            #region ################### TOLERANCES & PARAMETERS SCHREIBEN ###################

            // Only the array reference is checked. An empty array still reaches SetTolerances_1
            // with a container in which no axis section was filled.
            if (toleranceFileArray == null)
            {
                throw new ArgumentNullException("toleranceFileArray");
            }

            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }

            // Stays 0 only if the adapter call never completes, which cannot happen here because
            // any adapter exception is rethrown.
            int returnValue = 0;

            //TOLERANCE DATEN schreiben.
            
            ToleranceFile toleranceFile = null;
            //create container stream
            TolContainerStream tolConStrm = new TolContainerStream(7344);
            //create tolList
            ToleranceRect[] tolList = null;
            //create tolResInfoList
            TolResolutionInfo[] tolResInfoArray = null;

            

            //toleranceFileArray zeigt auf die Toleranzmodelle für die einzelnen Achsen
            int tolFileArrayIndex = 0;
            // toleranceFile is taken by an index advanced in step with the foreach, so each file
            // is processed once, in array order. A null element fails inside
            // CreateToleranceRectList when its tolerances are read.
            foreach (EvmeVan.EntityModel.ProcessPreset.ToleranceFile i in toleranceFileArray)
            {
                //aktuell in Arbeit befindliches Toleranzmodell
                toleranceFile = toleranceFileArray[tolFileArrayIndex];

                //create tolList for all axis and fill it
                tolList = CreateToleranceRectList(toleranceFile);

                //create tolResInfoList
                List<TolResolutionInfo> tolResInfoList = new List<TolResolutionInfo>();
                //Stroke and Force ResolutionViewer available now
                TolResolutionInfo tolResInfo = new TolResolutionInfo();
                // Each axis gets a one-element resolution array holding the file's stroke and
                // force resolution. For files produced by CreateToleranceFile, these come from the
                // stream's ResMdeStroke and NewtonsPerLogUnit.
                tolResInfo.ResolutionStroke = toleranceFile.ResolutionStroke; ;
                tolResInfo.ResolutionForce = toleranceFile.ResolutionForce;
                tolResInfoList.Add(tolResInfo);
                tolResInfoArray = tolResInfoList.ToArray();

                // The file's own AxisId, not its position in the array, selects the section of the
                // container that the next call fills.
                Logger.Debug("AxisID " + toleranceFile.AxisId);
                //fill tolContainerStream for each axis
                tolConStrm.FillTolContainerStream_A1(toleranceFile.AxisId, tolList, tolResInfoArray);

                //index für die nächste Achse erhöhen
                tolFileArrayIndex++;
                
            }
            #region ##### TOLERANCE DATEN schreiben in frame work (Id 68)#####
            PrmtCallCtx ctx = null;
            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);
                // All axes go to the controller in a single call with one container. The adapter's
                // integer result is logged and returned unchanged to the caller.
                returnValue = Environment.Adapter.SetTolerances_1(ctx, tolConStrm);
                Logger.Debug("Return value SetTolerances_1: " + returnValue);
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
            }
            #endregion ################### TOLERANCE DATEN schreiben in frame work (Id 68) #####

            return returnValue;

            #endregion ################### TOLERANCES & PARAMETERS SCHREIBEN ###################
        }



        //erstelle den DataContainerStream um sowohl Toleranzen als auch Parameter (=Werte) zu schreiben
        private TolContainerStream CreateDataContainerStream(ToleranceFile[] toleranceFileArray, InputPar[] inputParArray)
        {
            // Both arrays are checked, with the parameter array reported under the name
            // "InputParArray".
            if (toleranceFileArray == null)
            {
                throw new ArgumentNullException("toleranceFileArray");
            }

            if (inputParArray == null)
            {
                throw new ArgumentNullException("InputParArray");
            }

            // The connection is tested here as well as in the caller, even though this helper
            // makes no adapter call itself.
            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }

            ToleranceFile toleranceFile = null;
            // The container capacity grows with the parameter count. With 10 parameters, for
            // example, the constructor below receives 7264 + 80 * 10 = 8064.
            int numberParameters = inputParArray.Length;
            //create container stream
            TolContainerStream tolConStrm = new TolContainerStream(7264 + 80*numberParameters);
            //create tolList
            ToleranceRect[] tolList = null;
            //create tolResInfoList
            TolResolutionInfo[] tolResInfoArray = null;

            //toleranceFileArray zeigt auf die Toleranzmodelle für die einzelnen Achsen
            int tolFileArrayIndex = 0;
            // The same per-axis fill as in WriteTolerances_NT: 12 rectangles plus a one-element
            // resolution array for each file, keyed by the file's AxisId.
            foreach (EvmeVan.EntityModel.ProcessPreset.ToleranceFile i in toleranceFileArray)
            {
                //aktuell in Arbeit befindliches Toleranzmodell
                toleranceFile = toleranceFileArray[tolFileArrayIndex];

                //create tolList for all axis and fill it
                tolList = CreateToleranceRectList(toleranceFile);

                //create tolResInfoList
                List<TolResolutionInfo> tolResInfoList = new List<TolResolutionInfo>();
                //Stroke and Force ResolutionViewer available now
                TolResolutionInfo tolResInfo = new TolResolutionInfo();
                tolResInfo.ResolutionStroke = toleranceFile.ResolutionStroke; ;
                tolResInfo.ResolutionForce = toleranceFile.ResolutionForce;
                tolResInfoList.Add(tolResInfo);
                tolResInfoArray = tolResInfoList.ToArray();

                //fill tolContainerStream for each axis
                tolConStrm.FillTolContainerStream_A1(toleranceFile.AxisId, tolList, tolResInfoArray);

                //index für die nächste Achse erhöhen
                tolFileArrayIndex++;

            }

            Logger.Debug("Number parameters: " + numberParameters);
            // Parameters are appended only after every tolerance section has been filled, so the
            // container holds the tolerance data first and the parameter block after it.
            tolConStrm.FillTolContainerStream_Params(inputParArray, numberParameters);
            
            
            // The container is returned unsent. WriteTolerancesAndParameters passes it to the
            // adapter.
            return tolConStrm;
        }



        /// <summary>
        /// ToleranzModel schreiben ohne Parametergebrauch
        /// </summary>
        /// <param name="toleranceFileArray"></param>
        /// <param name="paraArray"></param>
        /// <returns></returns>
        private int WriteOnlyTolerances(ToleranceFile[] toleranceFileArray, Parameter[] paraArray)
        {
            #region ################### TOLERANCES & PARAMETERS SCHREIBEN ###################

            if (toleranceFileArray == null)
            {
                throw new ArgumentNullException("toleranceFileArray");
            }
            if (paraArray == null)
            {
                throw new ArgumentNullException("paraArray");
            }
            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }

            int returnValue = 0;

            //TOLERANCE DATEN schreiben.

            ToleranceFile toleranceFile = null;
            //create container stream
            TolContainerStream tolConStrm = new TolContainerStream(7264);
            //create tolList
            ToleranceRect[] tolList = null;
            //create tolResInfoList
            TolResolutionInfo[] tolResInfoArray = null;



            //toleranceFileArray zeigt auf die Toleranzmodelle für die einzelnen Achsen
            int tolFileArrayIndex = 0;
            foreach (EvmeVan.EntityModel.ProcessPreset.ToleranceFile i in toleranceFileArray)
            {
                //aktuell in Arbeit befindliches Toleranzmodell
                toleranceFile = toleranceFileArray[tolFileArrayIndex];

                //create tolList for all axis and fill it
                tolList = CreateToleranceRectList(toleranceFile);

                //create tolResInfoList
                List<TolResolutionInfo> tolResInfoList = new List<TolResolutionInfo>();
                //Stroke and Force ResolutionViewer available now
                TolResolutionInfo tolResInfo = new TolResolutionInfo();
                tolResInfo.ResolutionStroke = toleranceFile.ResolutionStroke; ;
                tolResInfo.ResolutionForce = toleranceFile.ResolutionForce;
                tolResInfoList.Add(tolResInfo);
                tolResInfoArray = tolResInfoList.ToArray();

                //fill tolContainerStream for each axis
                tolConStrm.FillTolContainerStream_A1(toleranceFile.AxisId, tolList, tolResInfoArray);

                //index für die nächste Achse erhöhen
                tolFileArrayIndex++;

            }
            #region ##### TOLERANCE DATEN schreiben in frame work (Id 68) #####
            PrmtCallCtx ctx = null;
            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);
                returnValue = Environment.Adapter.SetTolerances_1(ctx, tolConStrm);
                Logger.Debug("Return value WriteOnlyTolerances: " + returnValue);
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
            }
            #endregion ################### TOLERANCE DATEN schreiben in frame work (Id 68) #####

            return 0;

            #endregion ################### TOLERANCES & PARAMETERS SCHREIBEN ###################
        }
        

        /// <summary>
        /// Toleranzfenster schreiben + Parameter schreiben ID 82
        /// </summary>
        /// <param name="toleranceFileArray"></param>
        /// <param name="paraArray"></param>
        /// <returns></returns>
        public int WriteTolerancesAndParameters(ToleranceFile[] toleranceFileArray, Parameter[] paraArray)
        {
            #region ################### TOLERANCES & PARAMETERS SCHREIBEN ###################

            if (toleranceFileArray == null)
            {
                throw new ArgumentNullException("toleranceFileArray");
            }
            // Unlike WriteTolerances_NT, this method rejects a null parameter array, because the
            // array feeds both the container and the adapter call.
            if (paraArray == null)
            {
                throw new ArgumentNullException("paraArray");
            }
            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }

            int returnValue = 0;

            #region ##### CREATE PARAMETERLIST ######
            InputPar[] inputParArray = null;
            // Drops entries whose definition pointer is 1420 and encodes choice indices, as
            // described in CreateInputParamList.
            inputParArray = CreateInputParamList(paraArray);
            #endregion ##### CREATE PARAMETERLIST ######

            //TOLERANCE DATEN schreiben.
            Logger.Info("Number of parameters: " + paraArray.Length);
            // Both counts are logged at info level, so the number of filtered entries can be read
            // off as their difference.
            Logger.Info("Number of parameters without headlines: " + inputParArray.Length);

            //create container stream containing both information tolerances and parameters
            TolContainerStream tolConStrm = CreateDataContainerStream(toleranceFileArray, inputParArray);

            #region ##### TOLERANCE DATEN + PARAMETEREN schreiben in frame work (Id 82) #####
            PrmtCallCtx ctx = null;
            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);
                // The same InputPar array reaches the controller twice: once inside the container
                // written by CreateDataContainerStream, and once as a separate argument with its
                // length. The adapter's result is logged and returned as is.
                returnValue = Environment.Adapter.SetTolerancesAndParameters_NT(ctx, inputParArray, inputParArray.Length, tolConStrm);
                Logger.Info("Return value SetTolerancesAndParameters_NT: " + returnValue);
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
            }
            #endregion ################### TOLERANCE DATEN + PARAMETER schreiben in frame work (Id 82) #####

            return returnValue;

            #endregion ################### TOLERANCES & PARAMETERS SCHREIBEN ###################
        }

        public void WriteSystemDataSet()
        {
            #region ################### PARAMETER SCHREIBEN ###################

            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }

            int currentId = 5;
            double valueToSet = 321;

            PrmtCallCtx ctx = null;
            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);
                for (int i = 0; i < 50; i++)
                {
                    Environment.Adapter.Inpar_SetParamValue(ctx, 0, currentId, valueToSet);
                }
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
            }

            #endregion ################### PARAMETER SCHREIBEN ###################
        }
        public SystemDataSet ReadSystemDataSet(Project project)
        {
            // The project supplies the parameter definitions and the axis configuration used to
            // interpret everything read below, so it is required.
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }

            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }

            PrmtCallCtx ctx = null;
            DatasetPackageStream datasetPackageStream = null;
            DatasetSetup datasetSetup = null;
            ParameterValueStream parameterValueStream = null;
            ToleranceStream toleranceStream = null;
            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);

                // Fetches one dataset package. Its link info, parameters and tolerances are then
                // extracted from the package stream alone; those extraction calls take no context.
                datasetPackageStream = Environment.Adapter.Ds_GetDatasetPackage(ctx, 0);
                datasetSetup = Environment.Adapter.DsPkg_ExtrLinkInfo(datasetPackageStream);
                // Name and description are taken as strings before datasetSetup is disposed in
                // finally.
                string name = datasetSetup.Name;
                string description = datasetSetup.Description;

                parameterValueStream = Environment.Adapter.DsPkg_ExtrPar(datasetPackageStream);
                // Values are matched against the project's own definitions, so axis placement and
                // choice typing follow that project.
                var parameterValuePackage = CreateParameterValuePackage(parameterValueStream, project.ParameterDefinitionPackage);

                // The package is sized by the project's axes. An axis for which the dataset holds
                // no tolerance stream simply gets no file.
                var tolerancePackage = new TolerancePackage(project.AxisConfiguration);

                foreach (Axis axis in project.AxisConfiguration)
                {
                    // Tolerances are looked up by each axis's zero-based number. A null stream
                    // means this dataset has none for that axis.
                    toleranceStream = Environment.Adapter.DsPkg_ExtrTol(datasetPackageStream, axis.ZeroBasedNumber);
                    if (toleranceStream != null)
                    {
                        ToleranceFile toleranceFile = CreateToleranceFile(toleranceStream);
                        tolerancePackage.SetToleranceFile(toleranceFile, axis);
                        // Disposed and nulled inside the loop, so each stream is released before
                        // the next axis. The finally block then only handles a stream left over if
                        // an exception interrupts between extraction and disposal.
                        toleranceStream.Dispose();
                        toleranceStream = null;
                    }
                }

                // Settings are read live from the controller over the context, not from the
                // dataset package.
                var settings = CreateSettings(project.AxisConfiguration, ctx);

                var systemDataSet = new SystemDataSet(project, name, description, parameterValuePackage, tolerancePackage, settings);
                return systemDataSet;
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                // Five resources may exist at this point. Each one is disposed only if its
                // creation succeeded, in whatever state the try block left them.
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
                if (datasetPackageStream != null)
                {
                    datasetPackageStream.Dispose();
                    datasetPackageStream = null;
                }
                if (datasetSetup != null)
                {
                    datasetSetup.Dispose();
                    datasetSetup = null;
                }
                if (parameterValueStream != null)
                {
                    parameterValueStream.Dispose();
                    parameterValueStream = null;
                }
                if (toleranceStream != null)
                {
                    toleranceStream.Dispose();
                    toleranceStream = null;
                }
            }
        }
            
        public EvmeVan.EntityModel.ProcessPreset.ToleranceFile ReadToleranceFile(Axis axis)
        {
            // The axis is required because its zero-based number selects which tolerance file the
            // controller returns.
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }

            PrmtCallCtx ctx = null;
            ToleranceStream toleranceStream = null;
            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);
                toleranceStream = Environment.Adapter.Tol_GetTolFile(ctx, 0, axis.ZeroBasedNumber);
                // CreateToleranceFile converts the rectangles and copies the stream's resolutions
                // into the file before the stream is disposed in finally.
                var toleranceFile = CreateToleranceFile(toleranceStream);
                return toleranceFile;
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
                if (toleranceStream != null)
                {
                    toleranceStream.Dispose();
                    toleranceStream = null;
                }
            }
        }

        #region Events

        /// <summary>
        /// Raised by FireSettingsChanged for the DataCollectDisableMaskChanged category.
        /// </summary>
        private EventHandler<TimestampEventArgs> _SettingsChanged;
        public event EventHandler<TimestampEventArgs> SettingsChanged
        {
            add { _SettingsChanged += value; }
            remove { _SettingsChanged -= value; }
        }

        /// <summary>
        /// Raised by FireToleranceChanged for the ToleranceChangedByUser category, with
        /// axis-specific event arguments.
        /// </summary>
        private EventHandler<AxisEventArgs> _ToleranceChanged;
        public event EventHandler<AxisEventArgs> ToleranceChanged
        {
            add { _ToleranceChanged += value; }
            remove { _ToleranceChanged -= value; }
        }

        #endregion Events

        #endregion IProcessPresetTransfer Members

        #region IProcessResultTransfer Members

        #region Events

        /// <summary>
        /// Raised by FireAxisIndependentResultAvailable. Its GroupEventArgs carry the group whose
        /// result can then be read with ReadAxisIndependentResultPackage.
        /// </summary>
        private EventHandler<GroupEventArgs> _AxisIndependentResultAvailable;
        public event EventHandler<GroupEventArgs> AxisIndependentResultAvailable
        {
            add { _AxisIndependentResultAvailable += value; }
            remove { _AxisIndependentResultAvailable -= value; }
        }
        
        /// <summary>
        /// Raised by FirePressResultAvailable with axis arguments for ReadPressResultPackage.
        /// </summary>
        private EventHandler<AxisEventArgs> _PressResultAvailable;
        public event EventHandler<AxisEventArgs> PressResultAvailable
        {
            add { _PressResultAvailable += value; }
            remove { _PressResultAvailable -= value; }
        }

        #endregion Events

        public EvmeVan.EntityModel.ProcessResult.AxisIndependentResultPackage ReadAxisIndependentResultPackage(
            Timestamp relatedTimestamp,
            ObserverDefinitionFile relatedObserverDefinitionFile,
            int groupId,
            ObserverValueAcquisitionSetting observerValueAcquisitionSetting)
        {
            // Only the timestamp is mandatory. A null observer definition file is allowed and
            // simply means no observer values are computed.
            if (relatedTimestamp == null)
            {
                throw new ArgumentNullException("relatedTimestamp");
            }

            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }

            PrmtCallCtx ctx = null;
            EvmeVan.EntityModel.Nci.SPSData mem = null;
            WorkpieceIds wp = null;
            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);

                bool acquireObserver = false;
                // Only All switches acquisition on. None, and any other value, leave it off.
                switch (observerValueAcquisitionSetting)
                {
                    case ObserverValueAcquisitionSetting.All:
                        acquireObserver = true;
                        break;
                    case ObserverValueAcquisitionSetting.None:
                        acquireObserver = false;
                        break;
                }

                ObserverValueFile observerValueFile = null;
                bool fullProductIdentDefined = false;
                // Observer values are computed only when acquisition is on and a definition file
                // exists. Otherwise observerValueFile stays null.
                if (acquireObserver == true && relatedObserverDefinitionFile != null)
                {
                    int nosamples;
                    // The memory block read here is the input from which Obs_CalcObsValsEx
                    // computes observer values. It is disposed in finally.
                    mem = Environment.Adapter.Plc_GetSPSMem(ctx, out nosamples);

                    List<EvmeVan.EntityModel.Nci.ObserverDef> obsdefs = new List<EvmeVan.EntityModel.Nci.ObserverDef>();
                    foreach (ObserverDefinition obsdef in relatedObserverDefinitionFile.GetObserverDefinitions())
                    {
                        // Only definitions whose GroupId equals groupId are evaluated. For
                        // example, with groupId 2 and definitions in groups 1, 2 and 2, two
                        // definitions are passed to the calculation.
                        if (obsdef.GroupId == groupId)
                        {
                            obsdefs.Add(obsdef.Source);

                            if (obsdef.Type == EvmeVan.EntityModel.ProcessPreset.ObserverType.WorkPieceRelated)
                            {
                                // A single workpiece-related definition in the group is enough to
                                // make the method read the workpiece identification below.
                                fullProductIdentDefined = true;
                            }
                        }
                    }
                    EvmeVan.EntityModel.Nci.QualityObserver quality;
                    // The values and their combined quality are computed from the memory block and
                    // the selected definitions. The quality comes back through the out parameter.
                    var observerValueEx = Environment.Adapter.Obs_CalcObsValsEx(mem, obsdefs.ToArray(), out quality);

                    List<ObserverValue> observerValuesList = new List<ObserverValue>();
                    foreach (EvmeVan.EntityModel.Nci.ObserverValueEx rawObserverValue in observerValueEx)
                    {
                        ObserverValue observerValue = new ObserverValue(rawObserverValue);
                        observerValuesList.Add(observerValue);

                        // Each raw value is disposed as soon as its ObserverValue has been built
                        // from it.
                        rawObserverValue.Dispose();
                    }

                    var qualityResult = EvmeVan.EntityModel.ProcessResult.ObserverValue.MapQuality(quality);

                    observerValueFile = new ObserverValueFile(string.Empty, observerValuesList.ToArray(), qualityResult);
                }

                ProductInformation productInformation = null;
                // Product information stays null unless observers were acquired and the group
                // contained a workpiece-related definition.
                if (fullProductIdentDefined == true)
                {
                    wp = Environment.Adapter.Sys_GetWorkPieceIdent(ctx);
                    productInformation = new ProductInformation(wp);
                }

                //Gesamtqualität 
                var summarizedObserverValueQuality = ObserverValueFile.CalculateSummarizedObserverValueQuality(observerValueFile);
                // The total quality is derived only from the summarized observer quality. When
                // observers were skipped, that summary is computed from a null file.
                var resultQuality = AxisIndependentResultPackage.CalculateTotalQuality(summarizedObserverValueQuality);

                var axisIndependentResultPackage = new AxisIndependentResultPackage(
                    relatedTimestamp,
                    productInformation,
                    observerValueFile,
                    summarizedObserverValueQuality,
                    resultQuality);
                return axisIndependentResultPackage;
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
                if (mem != null)
                {
                    mem.Dispose();
                    mem = null;
                }
                if (wp != null)
                {
                    wp.Dispose();
                    wp = null;
                }
            }
        }

        public EvmeVan.EntityModel.ProcessResult.PressResultPackage ReadPressResultPackage(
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

            // Required because SupervisionResult evaluates the controller's raw tolerance result
            // against this file.
            if (relatedToleranceFile == null)
            {
                throw new ArgumentNullException("relatedToleranceFile");
            }

            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }

            PrmtCallCtx ctx = null;
            ToleranceResultScaledExt toleranceResult = null;
            CurveStream curveStream = null;

            EvmeVan.EntityModel.Nci.SPSData mem = null;
            WorkpieceIds wp = null;

            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);

                bool acquireObserver = false;
                switch (observerValueAcquisitionSetting)
                {
                    case ObserverValueAcquisitionSetting.All:
                        acquireObserver = true;
                        break;
                    case ObserverValueAcquisitionSetting.None:
                        acquireObserver = false;
                        break;
                }

                ObserverValueFile observerValueFile = null;
                if (acquireObserver == true && relatedObserverDefinitionFile != null)
                {
                    int nosamples;
                    mem = Environment.Adapter.Plc_GetSPSMem(ctx, out nosamples);

                    List<EvmeVan.EntityModel.Nci.ObserverDef> obsdefs = new List<EvmeVan.EntityModel.Nci.ObserverDef>();
                    // Unlike the axis-independent read, there is no group filter here: every
                    // definition in the file is evaluated for this axis.
                    foreach (ObserverDefinition obsdef in relatedObserverDefinitionFile.GetObserverDefinitions())
                    {
                        obsdefs.Add(obsdef.Source);
                    }
                    EvmeVan.EntityModel.Nci.QualityObserver quality;
                    var observerValueEx = Environment.Adapter.Obs_CalcObsValsEx(mem, obsdefs.ToArray(), out quality);

                    List<ObserverValue> observerValuesList = new List<ObserverValue>();
                    foreach (EvmeVan.EntityModel.Nci.ObserverValueEx rawObserverValue in observerValueEx)
                    {
                        ObserverValue observerValue = new ObserverValue(rawObserverValue);
                        observerValuesList.Add(observerValue);

                        rawObserverValue.Dispose();
                    }

                    var qualityResult = EvmeVan.EntityModel.ProcessResult.ObserverValue.MapQuality(quality);

                    observerValueFile = new ObserverValueFile(string.Empty, observerValuesList.ToArray(), qualityResult);
                }

                // The workpiece identification for this axis is always read, whatever the observer
                // setting.
                wp = Environment.Adapter.Sys_GetWorkPieceIdent(ctx, axis.ZeroBasedNumber);
                var productInformation = new ProductInformation(wp);

                // The tolerance result must be read before the curve decision, because the total
                // quality that several curve cases test depends on it.
                toleranceResult = Environment.Adapter.Tol_GetToleranceResultScaledExt(ctx, axis.ZeroBasedNumber);
                var supervisionResult = new SupervisionResult(toleranceResult, relatedToleranceFile);

                var summarizedObserverValueQuality = ObserverValueFile.CalculateSummarizedObserverValueQuality(observerValueFile);

                var detailedQuality = supervisionResult.QualityResult;
                // Combines the tolerance supervision quality with the observer quality into the
                // single value used by the curve switch below.
                var resultQuality = PressResultPackage.CalculateTotalQuality(detailedQuality, summarizedObserverValueQuality);

                bool acquireCurveFile = false;
                // Decides whether to fetch the curve. For example, OnlyIfTotalQualityIsNotOk with
                // a total quality of IsOk leaves acquireCurveFile false, so the result package
                // carries a null curve file.
                switch (curveFileAcquisitionSetting)
                {
                    case CurveFileAcquisitionSetting.All:
                        acquireCurveFile = true;
                        break;
                    case CurveFileAcquisitionSetting.OnlyIfTotalQualityIsOk:
                        if (resultQuality == ProcessResultQuality.IsOk)
                        {
                            acquireCurveFile = true;
                        }
                        break;
                    case CurveFileAcquisitionSetting.OnlyIfTotalQualityIsNotOk:
                        if (resultQuality == ProcessResultQuality.IsNotOk)
                        {
                            acquireCurveFile = true;
                        }
                        break;
                    case CurveFileAcquisitionSetting.None:
                        break;
                }

                CurveFile curveFile = null;
                if (acquireCurveFile == true)
                {
                    // The curve is fetched by index 0 for this axis and wrapped as CurveFile2. The
                    // stream is disposed in finally after that construction.
                    curveStream = Environment.Adapter.Crv_GetCrvStrmByIndex(ctx, axis.ZeroBasedNumber, 0);
                    curveFile = new CurveFile2(curveStream);
                }

                var pressResultPackage = new PressResultPackage(
                    relatedTimestamp,
                    productInformation,
                    observerValueFile,
                    summarizedObserverValueQuality,
                    axis,
                    supervisionResult,
                    curveFile,
                    resultQuality);
                return pressResultPackage;
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
                if (curveStream != null)
                {
                    curveStream.Dispose();
                    curveStream = null;
                }
                if (toleranceResult != null)
                {
                    toleranceResult.Dispose();
                    toleranceResult = null;
                }
                if (mem != null)
                {
                    mem.Dispose();
                    mem = null;
                }
                if (wp != null)
                {
                    wp.Dispose();
                    wp = null;
                }
            }
        }

        public int ReadModuleType()
        {
            if (Environment.IsConnected() == false)
            {
                throw new NoConnectionException();
            }
            MapDrv mapDrv = null;
            PrmtCallCtx ctx = null;
            try
            {
                ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout);
                mapDrv = Environment.Adapter.Prj_GetDriveMap(ctx);
                DrvPara[] dpArray = mapDrv.ExtractDrvParameters();
                // Only the first drive entry is consulted. An empty drive map throws
                // IndexOutOfRangeException, which the adapter catch does not handle, so it reaches
                // the caller unwrapped.
                DrvPara drvPara = dpArray[0];
                int intModuleType = Environment.Adapter.TDrvPara_GetModuleType(drvPara);
                return intModuleType;
            }
            catch (CommunicationAdapterException exception)
            {
                var wrappedException = Environment.CheckForDisturbedConnection(exception);
                throw wrappedException;
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                    ctx = null;
                }
                if (mapDrv != null)
                {
                    mapDrv.Dispose();
                    mapDrv = null;
                }
            }
        }

        #endregion IProcessResultTransfer Members

        #endregion Methoden

        #endregion IHmi2PcTransfer Members

        #region Hilfsmethoden

        /// <summary>
        /// Reads one block of pending controller events and raises the matching public event for
        /// each. Unlike the public operations, it does not test the connection first and does not
        /// rethrow adapter errors.
        /// </summary>
        internal void ReadAndFireEvents()
        {
            try
            {
                ZentanorEvtEx[] events;
                // The using block disposes the context before any event is raised, so handlers run
                // with no context from this method still open.
                using (PrmtCallCtx ctx = new PrmtCallCtx(Environment.CommunicationHandle, Environment.Timeout))
                {
                    // At most ten events are requested per call.
                    const int MAX_NO_OF_EVENTS = 10;
                    events = Environment.Adapter.Evt_ReadEvtBlockEx(ctx, MAX_NO_OF_EVENTS);
                }

                // Events are dispatched in the order the adapter returned them. A category without
                // a case is dropped without notice.
                foreach (ZentanorEvtEx evt in events)
                {
                    var zentanorEvtCategory = evt.Category;
                    
                    switch (zentanorEvtCategory)
                    {
                        case (ZentanorEvtCategory)FixKeyword.ZentanorCuChkRslDsgn:
                            FirePressResultAvailable(evt);
                            break;
                        case (ZentanorEvtCategory)FixKeyword.ZentanorChkRslNone:
                            FireAxisIndependentResultAvailable(evt);
                            break;
                        case (ZentanorEvtCategory)FixKeyword.ZentanorSendProcessPresetData:
                            FireSendProcessPresetData(evt);
                            break;                    
                        case ZentanorEvtCategory.DataCollectDisableMaskChanged:
                            FireSettingsChanged(evt);
                            break;
                        case (ZentanorEvtCategory)FixKeyword.ZentanorAnyInputParChanged:
                            FireAnyParameterChanged(evt);
                            break;
                        case ZentanorEvtCategory.ToleranceChangedByUser:
                            FireToleranceChanged(evt);
                            break;
                        case ZentanorEvtCategory.AccessLevelChanged:
                            FireUserChanged(evt);
                            break;
                        case ZentanorEvtCategory.DatasetChanged:
                            FireDataSetLoaded(evt);
                            break;
                        case ZentanorEvtCategory.ProjectLoaded:
                            // Only a ProjectLoaded event whose WParam is 0 is passed on; any other
                            // WParam value drops the event.
                            if (evt.WParam == 0)
                            {
                                FireProjectLoaded(evt);
                            }
                            break;
                    }
                }
            }
            catch (CommunicationAdapterException exception)
            {
                // The returned exception is discarded and the method returns normally. Because the
                // handlers run inside the same try block, an adapter exception thrown from a
                // handler ends the loop the same way.
                Environment.CheckForDisturbedConnection(exception);
            }
        }

        /// <summary>
        /// Static because it uses only its arguments. Every value is placed according to the given
        /// definition package, which also supplies the axis configuration of the result.
        /// </summary>
        private static ParameterValuePackage CreateParameterValuePackage(
            ParameterValueStream parameterValueStream, ParameterDefinitionPackage parameterDefinitionPackage)
        {
            ParameterValuePackage parameterValuePackage = new ParameterValuePackage(parameterDefinitionPackage.AxisConfiguration);
            // The file name is taken from the stream. StartDynamicFilling and FinishDynamicFilling
            // bracket every Add below.
            parameterValuePackage.StartDynamicFilling(parameterValueStream.FileName);
            
            InputParamRaw[] inputParamRaws = parameterValueStream.ExtractParameters();
            foreach (InputParamRaw rawParameter in inputParamRaws)
            {
                ParameterValue parameterValue = new ParameterValue(rawParameter);
                Axis axis;
                // The definition is looked up by the value's Id, and the out parameter reports the
                // axis the definition belongs to.
                ParameterDefinition parameterDefinition = parameterDefinitionPackage.FindParameterDefinitionById(parameterValue.Id, out axis);
               
               // konvertiere Valuetyp in ChoiceParameterValue falls dies ein Choicevalue ist

                if (parameterDefinition is ChoiceParameterDefinition)
                    parameterValue = new ChoiceParameterValue(rawParameter);

                // A value whose lookup produced no axis is stored as axis-independent.
                if (axis != null)
                {
                    parameterValuePackage.Add(axis, parameterValue);
                }
                else
                {
                    parameterValuePackage.Add(parameterValue);
                }
            }

            parameterValuePackage.FinishDynamicFilling();
            return parameterValuePackage;
        }

        private AxisConfiguration CreateAxisConfiguration(PrmtCallCtx ctx)
        {
            MapDrv mapDrv = null;
            try
            {
                mapDrv = Environment.Adapter.Prj_GetDriveMap(ctx);
                // The configuration is filled between StartDynamicFilling and
                // FinishDynamicFilling. Adapter exceptions are not caught here; they reach
                // ReadProject, which wraps them.
                AxisConfiguration axisConfiguration = new AxisConfiguration(null);
                axisConfiguration.StartDynamicFilling();

                var rawDriveArray = mapDrv.ExtractDrvParameters();
                // The position in the drive map becomes the axis number, so gaps are possible. For
                // example, with drives inactive, active with PDA, active without PDA, and active
                // with PDA, the configuration holds axes 1 and 3.
                for (int i = 0; i < rawDriveArray.Length; i++)
                {
                    var rawDrive = rawDriveArray[i];
                    if (Environment.Adapter.TDrvPara_IsActive(rawDrive) && Environment.Adapter.TDrvPara_HasPDA(rawDrive))
                    {
                        Axis axis = new Axis(i);
                        // The module type is read per drive, the same way ReadModuleType reads it
                        // for the first entry only.
                        axis.ModuleType = Environment.Adapter.TDrvPara_GetModuleType(rawDrive);
                        axisConfiguration.Add(axis);
                    }
                }

                axisConfiguration.FinishDynamicFilling();

                return axisConfiguration;
            }
            finally
            {
                if (mapDrv != null)
                {
                    mapDrv.Dispose();
                    mapDrv = null;
                }
            }
        }
        
        private ObserverDefinitionPackage CreateObserverDefinitionPackage(
            AxisConfiguration axisConfiguration, PrmtCallCtx ctx)
        {
            // All observer definitions come in one call; each is then assigned either to an axis
            // or to the axis-independent part.
            var observerArray = Environment.Adapter.Obs_GetObsDefs(ctx);

            ObserverDefinitionPackage observerDefinitionPackage = new ObserverDefinitionPackage(axisConfiguration);
            observerDefinitionPackage.StartDynamicFilling(string.Empty);
            foreach (var rawObserver in observerArray)
            {
                ObserverDefinition observerDefinition = new ObserverDefinition(rawObserver);
                
                // Only press-operation-related observers are attached to an axis. Every other type
                // goes straight to the axis-independent part.
                if (rawObserver.Type == EvmeVan.EntityModel.Nci.ObserverType.PressOperationRelated)
                {
                    int axisNo = rawObserver.ZeroBasedAxisNumber;
                    Axis axis = new Axis(axisNo);

                    try
                    {
                        // An ArgumentOutOfRangeException from Add is logged as an invalid axis
                        // relation, and the definition is kept, unassigned, instead of being lost.
                        // For example, an observer tied to axis 3 when only axes 0 and 1 are
                        // configured ends up axis-independent.
                        observerDefinitionPackage.Add(axis, observerDefinition);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        Logger.Error(string.Format(CultureInfo.InvariantCulture, "Invalid axis relation for observer definition: Id={0} Name={1} related Axis={2}", observerDefinition.Id, observerDefinition.Name, axis));

                        observerDefinitionPackage.Add(observerDefinition);
                    }
                }
                else
                {
                    observerDefinitionPackage.Add(observerDefinition);
                }
            }

            observerDefinitionPackage.FinishDynamicFilling();

            return observerDefinitionPackage;
        }

        private ParameterDefinitionPackage CreateParameterDefinitionPackage(
            AxisConfiguration axisConfiguration, PrmtCallCtx ctx)
        {
            // All parameter texts come in one call. The loop below may add one more adapter call
            // per choice parameter.
            InputTextTransferData[] inputTextTransferDataArray = Environment.Adapter.Inpar_GetInTextArrayEx(ctx);

            ParameterDefinitionPackage parameterDefinitionPackage = new ParameterDefinitionPackage(axisConfiguration);
            parameterDefinitionPackage.StartDynamicFilling(string.Empty);

            foreach (InputTextTransferData inputTextTransferData in inputTextTransferDataArray)
            {
              
                ParameterDefinition parameterDefinition;

                // Für Choice-Parameter wird die zulässige Eingabemenge übertragen.

                if (inputTextTransferData.UseChoice == true)
                {
                    // The allowed choice list is fetched by parameter number, once for each
                    // parameter marked UseChoice.
                    string choiceList = Environment.Adapter.Inpar_GetChoiceList(ctx, inputTextTransferData.Number);
                    parameterDefinition = new ChoiceParameterDefinition(inputTextTransferData, choiceList);
                }
                else
                {
                    parameterDefinition = new ParameterDefinition(inputTextTransferData);
                }
                

                // The adapter, not the definition, decides whether the parameter is axis-related
                // and which axis it belongs to. An axis outside the configuration falls back to
                // axis-independent, just as in the observer helper.
                if (Environment.Adapter.InputTextTransferData_IsAxisRelated(inputTextTransferData) == true)
                {
                    int axisNo = Environment.Adapter.InputTextTransferData_GetAxis(inputTextTransferData);
                    
                    Axis axis = new Axis(axisNo);

                    try
                    {
                        parameterDefinitionPackage.Add(axis, parameterDefinition);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        Logger.Error(string.Format(CultureInfo.InvariantCulture, "Invalid axis relation for parameter definition: Id={0} Name={1} related Axis={2}", parameterDefinition.Id, parameterDefinition.Name, axis));

                        parameterDefinitionPackage.Add(parameterDefinition);
                    }
                }
                else
                {
                    parameterDefinitionPackage.Add(parameterDefinition);
                }
            }

            parameterDefinitionPackage.FinishDynamicFilling();

            return parameterDefinitionPackage;
        }

        private Settings CreateSettings(AxisConfiguration axisConfiguration, PrmtCallCtx ctx)
        {
            var settings = new Settings(axisConfiguration);

            // One mask governs the axis-independent settings. A disabled observer bit switches off
            // both acquisition and observer values.
            int statusAxisIndependent = Environment.Adapter.Sys_GetFxDataCollectionDisableMask(ctx);
            ProcessResultAcquisitionSetting prsai;
            ObserverValueAcquisitionSetting ovai;
            if (Environment.Adapter.DataCollDisableMask_IsObserverDisabled(statusAxisIndependent))
            {
                prsai = ProcessResultAcquisitionSetting.AcquisitionDisabled;
                ovai = ObserverValueAcquisitionSetting.None;
            }
            else
            {
                prsai = ProcessResultAcquisitionSetting.AcquisitionEnabled;
                ovai = ObserverValueAcquisitionSetting.All;
            }
            settings.ApplyAxisIndependentResultSettings(prsai, ovai);

            foreach (Axis axis in axisConfiguration)
            {
                // Acquisition is switched off only when both curves and observers are disabled for
                // the axis.
                var prsa = ProcessResultAcquisitionSetting.AcquisitionEnabled;

                int statusPressRelated = Environment.Adapter.Sys_GetFxDataCollectionDisableMask(ctx, axis.ZeroBasedNumber);

                CurveFileAcquisitionSetting cfaSetting;
                // The two curve bits map to four settings. OK and NOK both disabled gives None;
                // only OK disabled gives OnlyIfTotalQualityIsNotOk; only NOK disabled gives
                // OnlyIfTotalQualityIsOk; neither disabled gives All.
                if (Environment.Adapter.DataCollDisableMask_IsOKCurveDisabled(statusPressRelated)
                    && Environment.Adapter.DataCollDisableMask_IsNOKCurveDisabled(statusPressRelated))
                {
                    cfaSetting = CurveFileAcquisitionSetting.None;
                }
                else if (Environment.Adapter.DataCollDisableMask_IsOKCurveDisabled(statusPressRelated))
                {
                    cfaSetting = CurveFileAcquisitionSetting.OnlyIfTotalQualityIsNotOk;
                }
                else if (Environment.Adapter.DataCollDisableMask_IsNOKCurveDisabled(statusPressRelated))
                {
                    cfaSetting = CurveFileAcquisitionSetting.OnlyIfTotalQualityIsOk;
                }
                else
                {
                    cfaSetting = CurveFileAcquisitionSetting.All;
                }

                ObserverValueAcquisitionSetting ovaSetting;
                if (Environment.Adapter.DataCollDisableMask_IsObserverDisabled(statusPressRelated))
                {
                    ovaSetting = ObserverValueAcquisitionSetting.None;
                }
                else
                {
                    ovaSetting = ObserverValueAcquisitionSetting.All;
                }

                // For example, if both curve bits and the observer bit are set for an axis,
                // acquisition for that axis becomes AcquisitionDisabled. Any curve or observer
                // still enabled keeps it enabled.
                if (cfaSetting == CurveFileAcquisitionSetting.None
                    && ovaSetting == ObserverValueAcquisitionSetting.None)
                {
                    prsa = ProcessResultAcquisitionSetting.AcquisitionDisabled;
                }
                
                settings.ApplyPressResultSettings(prsa, ovaSetting, cfaSetting, axis);
            }

            return settings;
        }

        private EvmeVan.EntityModel.ProcessPreset.ToleranceFile CreateToleranceFile(ToleranceStream toleranceStream)
        {
            // The file is created from the stream's name and its binary content, with null as the
            // second argument. The parsed rectangles are then added between Start- and
            // FinishDynamicFilling.
            EvmeVan.EntityModel.ProcessPreset.ToleranceFile toleranceFile = new EvmeVan.EntityModel.ProcessPreset.ToleranceFile(toleranceStream.FileName, null, toleranceStream.ExtractBinaryContent());
            toleranceFile.StartDynamicFilling();

            EvmeVan.EntityModel.Nci.ToleranceRect[] rawToleranceRectEx = toleranceStream.ExtractTolerances();
            foreach (EvmeVan.EntityModel.Nci.ToleranceRect rawToleranceRect in rawToleranceRectEx)
            {
                // Null entries in the extracted array are skipped.
                if (rawToleranceRect != null)
                {
                    bool active = Environment.Adapter.TTolRectEx_IsActive(rawToleranceRect);

                    // Always is also the result when neither stroke flag is set, because none of
                    // the branches below changes it in that case.
                    var relevance = EvmeVan.EntityModel.ProcessPreset.ToleranceRelevance.Always;
                    if (Environment.Adapter.TTolRectEx_IsValidOnWorkStroke(rawToleranceRect) == true
                        && Environment.Adapter.TTolRectEx_IsValidOnBackStroke(rawToleranceRect) == true)
                    {
                        relevance = EvmeVan.EntityModel.ProcessPreset.ToleranceRelevance.Always;
                    }
                    else if (Environment.Adapter.TTolRectEx_IsValidOnWorkStroke(rawToleranceRect) == true)
                    {
                        relevance = EvmeVan.EntityModel.ProcessPreset.ToleranceRelevance.ForwardStrokeOnly;
                    }
                    else if (Environment.Adapter.TTolRectEx_IsValidOnBackStroke(rawToleranceRect) == true)
                    {
                        relevance = EvmeVan.EntityModel.ProcessPreset.ToleranceRelevance.BackwardStrokeOnly;
                    }

                    var logic = EvmeVan.EntityModel.ProcessPreset.ToleranceLogic.Normal;
                    if (Environment.Adapter.TTolRectEx_IsLogicInverted(rawToleranceRect) == true)
                    {
                        logic = EvmeVan.EntityModel.ProcessPreset.ToleranceLogic.Inverted;
                    }

                    // The force and stroke checks are independent. A rectangle flagged as both
                    // yields two tolerances, and one flagged as neither yields none.
                    if (Environment.Adapter.TTolRectEx_IsFTol(rawToleranceRect) == true)
                    {
                        toleranceFile.Add(new ForceTolerance(rawToleranceRect, toleranceStream.NewtonsPerLogUnit, toleranceStream.ResMdeStroke, active, logic, relevance));
                    }
                    if (Environment.Adapter.TTolRectEx_IsSTol(rawToleranceRect) == true)
                    {
                        toleranceFile.Add(new StrokeTolerance(rawToleranceRect, toleranceStream.NewtonsPerLogUnit, toleranceStream.ResMdeStroke, active, logic, relevance));
                    }
                }
            }

            toleranceFile.FinishDynamicFilling();

            // The resolutions are stored on the file after filling. The write methods later copy
            // them into TolResolutionInfo.
            toleranceFile.ResolutionForce = toleranceStream.NewtonsPerLogUnit;
            toleranceFile.ResolutionStroke = toleranceStream.ResMdeStroke;

            return toleranceFile;
        }

        #region Write Methods Helper

        private InputPar[] CreateInputParamList(Parameter[] paraArray)
        {
            List<InputPar> inputParamList = new List<InputPar>();

            for (int i = 0; i < paraArray.Length; i++)
            {
                InputPar inputPar = new InputPar();

                // Filtering uses the definition's Pointer, while ParamID below is set from the
                // parameter's Id.
                int id = paraArray[i].Definition.Pointer;

                // Ident 1420 ist kein Parameter
                if (id != 1420)
                {
                    inputPar.ParamID = paraArray[i].Id;

                    ChoiceParameterDefinition choiceParameterDefinition =
                                paraArray[i].Definition as ChoiceParameterDefinition;

                    if (choiceParameterDefinition == null)
                    {
                        inputPar.ChoiceIndex_Negativ = 0;
                        inputPar.CurrentValue = paraArray[i].Value.Value;
                    }
                    else
                    {
                        // For a choice definition the value must be a ChoiceParameterValue;
                        // otherwise the as-cast yields null and reading its index throws.
                        ChoiceParameterValue choiceParameterValue =
                            paraArray[i].Value as ChoiceParameterValue;                       
                         
                        int choosenIndex = choiceParameterValue.SelectedChoiceEntryIndex;
                        // The chosen index is sent as a negative, one-based number. Index 0
                        // becomes -1 and index 2 becomes -3, while non-choice parameters send 0.
                        inputPar.ChoiceIndex_Negativ = (choosenIndex + 1) * -1;
                        // The numeric value is sent for choice parameters as well, alongside the
                        // encoded index.
                        inputPar.CurrentValue = paraArray[i].Value.Value;
                    }
                    inputParamList.Add(inputPar);
                }
            }

            return inputParamList.ToArray();
        }

        /// <summary>
        /// Maps a tolerance to the type code written into each rectangle. Force tolerances give 1,
        /// stroke tolerances give 2 (or 3 when valid on the backward stroke only), and any other
        /// tolerance keeps the initial 1.
        /// </summary>
        private short GetToleranceType(EvmeVan.EntityModel.ProcessPreset.Tolerance tolRect)
        {
            // Kraft-Toleranz TOLRECT_TYPE_FTOL 1
            short toleranceType = 1;

            // Kraft-Toleranz
            ForceTolerance forceTol = tolRect as ForceTolerance;

            if (forceTol != null)
            {
                toleranceType = 1;
            }
            else
            {
                // Only reached for tolerances that are not force tolerances. A stroke tolerance
                // with Always or ForwardStrokeOnly relevance stays at 2.
                StrokeTolerance strokeTol = tolRect as StrokeTolerance;

                if (strokeTol != null)
                {
                    // Weg-Toleranz, tendenziell gutes Schlagbild 2
                    toleranceType = 2;

                    // Weg-Toleranz, tendenziell schlechtes Schlagbild
                    if (strokeTol.Relevance == EvmeVan.EntityModel.ProcessPreset.ToleranceRelevance.BackwardStrokeOnly)
                    {
                        toleranceType = 3;
                    }
                }
            }
            return toleranceType;
        }

        private ToleranceRect[] CreateToleranceRectList(EvmeVan.EntityModel.ProcessPreset.ToleranceFile toleranceFile)
        {
            List<ToleranceRect> toleranceRectList = new List<ToleranceRect>();

            // create a max number of 12 ToleranceRects
            int MAX_TOLS = 12;
            // Pre-fills 12 zeroed rectangles. Every write therefore sends 12 entries, and slots
            // after the last real tolerance stay all-zero.
            for (short i = 0; i < MAX_TOLS; i++)
            {
                ToleranceRect toleranceRect = new ToleranceRect();
                toleranceRect.Left = 0;
                toleranceRect.Right = 0;
                toleranceRect.Top = 0;
                toleranceRect.Bottom = 0;
                toleranceRect.Type = 0;
                toleranceRect.Attr = 0;
                toleranceRect.Number = 0;
                toleranceRect.FlagsExt_for_HMI = 0;
                
                toleranceRectList.Add(toleranceRect);
            }

            //schreibe die Toleranzen in die vorhandene toleranceList
            for (short i = 0; i < toleranceFile.GetTolerances().Length; i++)
            {
                // Tolerances overwrite the slots in order, starting at 0. A file with more than 12
                // tolerances makes the list indexer throw ArgumentOutOfRangeException at index 12.
                EvmeVan.EntityModel.ProcessPreset.Tolerance tolRect = toleranceFile.GetTolerances()[i];
                // The list can be changed in place through its indexer only because ToleranceRect
                // is a reference type; the same objects end up in the returned array.
                toleranceRectList[i].Left = (int)tolRect.Left_Raw;
                toleranceRectList[i].Right = (int)tolRect.Right_Raw;
                toleranceRectList[i].Top = (int)tolRect.Top_Raw;
                toleranceRectList[i].Bottom = (int)tolRect.Bottom_Raw;
                toleranceRectList[i].Type = GetToleranceType(tolRect);
                // 13.06.2012: Ausblendung muss durch HMI erfolgen
                toleranceRectList[i].Attr = (short)tolRect.Attribute;
                // The slot index doubles as the rectangle number, so numbers run 0, 1, 2 ... in
                // the file's tolerance order.
                toleranceRectList[i].Number = i; // unique ID in Toleranzfenster
                toleranceRectList[i].FlagsExt_for_HMI = 1; // (1: Durchbiegung mit Interpretation (FlagsExt_for_HMI))
            }

            return toleranceRectList.ToArray();
        }
       
        #endregion //Write Methods


        
        /// <summary>
        /// Event arguments are created only when a handler is attached, so without subscribers the
        /// repository is not called for this event.
        /// </summary>
        private void FireAnyParameterChanged(ZentanorEvtEx zentanorEvent)
        {
            if (_AnyParameterChanged != null)
            {
                // Passes false to the repository, as do FireDataSetLoaded, FireProjectLoaded,
                // FireSettingsChanged and FireToleranceChanged.
                TimestampEventArgs eventArgs = Environment.EventRepository.CreateTimestampEventArgs(zentanorEvent, false);

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.TaskManagerFiredEvent,
                            Environment.HostName,
                            "AnyParameterChanged",
                            eventArgs));
                }

                _AnyParameterChanged(this, eventArgs);
            }
        }

        private void FireAxisIndependentResultAvailable(ZentanorEvtEx zentanorEvent)
        {
            if (_AxisIndependentResultAvailable != null)
            {
                // Passes true to the repository, as do FirePressResultAvailable, FireUserChanged
                // and FireSendProcessPresetData.
                var eventArgs = Environment.EventRepository.CreateGroupEventArgs(zentanorEvent, true);

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.TaskManagerFiredEvent,
                            Environment.HostName,
                            "AxisIndependentResultAvailable",
                            eventArgs));
                }

                _AxisIndependentResultAvailable(this, eventArgs);
            }
        }

        private void FireDataSetLoaded(ZentanorEvtEx zentanorEvent)
        {
            if (_DataSetLoaded != null)
            {
                TimestampEventArgs eventArgs = Environment.EventRepository.CreateTimestampEventArgs(zentanorEvent, false);

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.TaskManagerFiredEvent,
                            Environment.HostName,
                            "DataSetLoaded",
                            eventArgs));
                }

                _DataSetLoaded(this, eventArgs);
            }
        }

        private void FirePressResultAvailable(ZentanorEvtEx zentanorEvent)
        {
            if (_PressResultAvailable != null)
            {
                // Axis arguments are built with the flag set to true, so the press-result
                // notification is created the same way as the group one above.
                var eventArgs = Environment.EventRepository.CreateAxisEventArgs(zentanorEvent, true);

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.TaskManagerFiredEvent,
                            Environment.HostName,
                            "PressResultAvailable",
                            eventArgs));
                }

                _PressResultAvailable(this, eventArgs);
            }
        }

        private void FireProjectLoaded(ZentanorEvtEx zentanorEvent)
        {
            if (_ProjectLoaded != null)
            {
                var eventArgs = Environment.EventRepository.CreateTimestampEventArgs(zentanorEvent, false);

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.TaskManagerFiredEvent,
                            Environment.HostName,
                            "ProjectLoaded",
                            eventArgs));
                }

                _ProjectLoaded(this, eventArgs);
            }
        }

        private void FireSettingsChanged(ZentanorEvtEx zentanorEvent)
        {
            if (_SettingsChanged != null)
            {
                TimestampEventArgs eventArgs = Environment.EventRepository.CreateTimestampEventArgs(zentanorEvent, false);

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.TaskManagerFiredEvent,
                            Environment.HostName,
                            "SettingsChanged",
                            eventArgs));
                }

                _SettingsChanged(this, eventArgs);
            }
        }

        private void FireToleranceChanged(ZentanorEvtEx zentanorEvent)
        {
            if (_ToleranceChanged != null)
            {
                // Axis arguments with the flag false, unlike the press-result event, which also
                // uses axis arguments.
                var eventArgs = Environment.EventRepository.CreateAxisEventArgs(zentanorEvent, false);

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.TaskManagerFiredEvent,
                            Environment.HostName,
                            "ToleranceChanged",
                            eventArgs));
                }

                _ToleranceChanged(this, eventArgs);
            }
        }

        private void FireUserChanged(ZentanorEvtEx zentanorEvent)
        {
            if (_UserChanged != null)
            {
                // The user-change event uses timestamp arguments with the flag true, the only
                // timestamp event created that way here.
                var eventArgs = Environment.EventRepository.CreateTimestampEventArgs(zentanorEvent, true);

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.TaskManagerFiredEvent,
                            Environment.HostName,
                            "UserChanged",
                            eventArgs));
                }

                _UserChanged(this, eventArgs);
            }
        }

        private void FireSendProcessPresetData(ZentanorEvtEx zentanorEvent)
        {
            if (_SendProcessPresetData != null)
            {
                AxisEventArgs eventArgs = Environment.EventRepository.CreateAxisEventArgs(zentanorEvent, true);

                // Logged at info level on every raise, independent of the debug check below.
                Logger.Info("FireSendProcessPresetData");

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.TaskManagerFiredEvent,
                            Environment.HostName,
                            "SendProcessPresetData",
                            eventArgs));
                }

                _SendProcessPresetData(this, eventArgs);
            }
        }

        /// <summary>
        /// Backing field for SendProcessPresetData. It is declared after its Fire method but
        /// follows the same add/remove pattern as the other events.
        /// </summary>
        private EventHandler<AxisEventArgs> _SendProcessPresetData;
        public event EventHandler<AxisEventArgs> SendProcessPresetData
        {
            add { _SendProcessPresetData += value; }
            remove { _SendProcessPresetData -= value; }
        }

        /// <summary>
        /// Set once by the constructor. Every operation reaches the controller, the connection
        /// state and the event repository only through this property.
        /// </summary>
        private IPripTaskEnvironment Environment { get; set; }

        #endregion //Hilfsmethoden
    }
}
