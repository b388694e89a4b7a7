using System;
using log4net;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Communication {
    /// <summary>
    /// Provides methods to transfer ProcessPresetData like Settings, ParameterFiles and ToleranceFiles
    /// between the ZENTANOR and the press process controller (PC).
    /// </summary>
    public interface IProcessPresetTransfer {

        /// <summary>
        /// Occurs when the PC tells the ZENTANOR that a parameter has changed.
        /// </summary>
        event EventHandler<TimestampEventArgs> AnyParameterChanged;

        /// <summary>
        /// Occurs when the PC tells the ZENTANOR that a dataset has loaded.
        /// </summary>
        event EventHandler<TimestampEventArgs> DataSetLoaded;

        /// <summary>
        /// Occurs when the PC tells the ZENTANOR that a project has loaded.
        /// </summary>
        event EventHandler<TimestampEventArgs> ProjectLoaded;

        /// <summary>
        /// Occurs when the PC tells the ZENTANOR that the settings have changed.
        /// </summary>
        event EventHandler<TimestampEventArgs> SettingsChanged;

        /// <summary>
        /// Occurs when the PC tells the ZENTANOR that a tolerance has changed.
        /// </summary>
        event EventHandler<AxisEventArgs> ToleranceChanged;

        event EventHandler<AxisEventArgs> SendProcessPresetData;

        /// <summary>
        /// Tells the PC, that the program has been handled the event with invokeId.
        /// </summary>
        /// <param name="invokeId"></param>
        void ConfirmEvent(Guid invokeId);

        /// <summary>
        /// Reads the parameter-value-file for a given axis and parameter-definitions from the PC.
        /// </summary>
        /// <param name="axis">Instance of the Axis which corresponds to the required parameter settings.</param>
        /// <param name="parameterDefinitionFile">Instance of a ParameterDefinitionFile.</param>
        /// <returns>Parameter-value-file for axisreltated parameter-values</returns>
        ParameterValueFile ReadParameterValueFile(EvmeVan.EntityModel.Axis axis, ParameterDefinitionFile parameterDefinitionFile);

        /// <summary>
        /// Reads the parameter-value-file for general axisindependent parameter-values from the PC.
        /// </summary>
        /// <param name="parameterDefinitionFile">Instance of the general axisindependent parameter-definitionfile.</param>
        /// <returns>Parameter-value-file for general axisindependent parameters</returns>
        ParameterValueFile ReadParameterValueFile(ParameterDefinitionFile parameterDefinitionFile);

        /// <summary>
        /// Reads the parameter-value-package for the given parameter-definitionpackage.
        /// </summary>
        /// <param name="parameterDefinitionPackage">Instance of an ParameterDefinitionPackage.</param>
        /// <returns>The corresponding parameter-value-package.</returns>
        ParameterValuePackage ReadParameterValuePackage(ParameterDefinitionPackage parameterDefinitionPackage);

        /// <summary>
        /// Reads the global project data from the PC.
        /// </summary>
        /// <returns>Instance of Project.</returns>
        Project ReadProject();

        /// <summary>
        /// Reads the activly loaded general process settings from the PC.
        /// </summary>
        /// <param name="axisConfiguration">Instance of AxisConfiguration; defines the amount of axissettings for any axisnumber.</param>
        /// <returns>Instance of Settingsd.</returns>
        Settings ReadSettings(AxisConfiguration axisConfiguration);

        /// <summary>
        /// Reads the activly loaded product data. This system data set is assigned to a single press stroke.
        /// </summary>
        /// <param name="project">Instance of the current project on the PC.</param>
        /// <returns>Instance of SystemDataSet.</returns>
        SystemDataSet ReadSystemDataSet(Project project);

        /// <summary>
        /// Writes product data to the PC.
        /// </summary>
        void WriteSystemDataSet();

        /// <summary>
        /// Writes single-parameters for current quality-checks to the PC.
        /// </summary>
        /// <param name="paraArray">Parameter-array</param>
        void WriteParameters(Parameter[] paraArray);

        /// <summary>
        /// Writes tolerances for one axis into the PC
        /// </summary>
        /// <param name="toleranceFile"></param>
        /// <param name="axisNr"></param>
        void WriteTolerances(ToleranceFile toleranceFile, int axisNr);

        /// <summary>
        /// Writes tolerances for all two axis at once into the PC only.
        /// This single method call will have a notifyable influence on the PC (and subsequently on the press hardware) until the writing process is over.
        /// The following quality checks will be done with the new tolerance values.
        /// </summary>
        /// <param name="toleranceFileArray">ToleranceFile-array</param>
        /// <param name="paraArray">Paramter-array for docking parameterValue to ToleranceParameter</param>
        /// <returns>number of transfert prozesses which had errors</returns>
        int WriteTolerances_NT(ToleranceFile[] toleranceFileArray, Parameter[] paraArray);

        /// <summary>
        /// Writes tolerances for all two axis and parametersettings at once into the PC only.
        /// </summary>
        /// <param name="toleranceFileArray"></param>
        /// <param name="paraArray"></param>
        /// <returns></returns>
        int WriteTolerancesAndParameters(ToleranceFile[] toleranceFileArray, Parameter[] paraArray);

        /// <summary>
        /// Reads the tolerance-file for a given axis from the PC
        /// </summary>
        /// <param name="axis">Instance of the Axis which corresponds to the required tolorances</param>
        /// <returns>Tolerance-file for axis-related tolerances</returns>
        ToleranceFile ReadToleranceFile(EvmeVan.EntityModel.Axis axis);

       /// <summary>
        /// Reads the type id of the specialised press process controller.
        /// </summary>
        /// <returns>ModuleTypeId.</returns>
        int ReadModuleType();
    }
}
