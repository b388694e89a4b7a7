using System;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.Communication {
    /// <summary>
    /// Provides methods to transfer information between the ZENTANOR and the press process controller (PC).
    /// </summary>
    public interface IProcessResultTransfer {
        /// <summary>
        /// Occurs when the PC tells the ZENTANOR that an axis-independent-result is available.
        /// </summary>
        event EventHandler<GroupEventArgs> AxisIndependentResultAvailable;
        /// <summary>
        /// Occurs when the PC tells the ZENTANOR that a press-result is available.
        /// </summary>
        event EventHandler<AxisEventArgs> PressResultAvailable;
        /// <summary>
        /// Tells the PC, that the program has been handled the event with invokeId.
        /// </summary>
        /// <param name="invokeId">InvokeId.</param>
        void ConfirmEvent(Guid invokeId);
        /// <summary>
        /// Reads the axis-independent-result-package.
        /// </summary>
        /// <param name="relatedTimestamp">Instance of a Timestamp.</param>
        /// <param name="relatedObserverDefinitionFile">ObserverDefinitionFile.</param>
        /// <param name="groupId">GroupId.</param>
        /// <param name="observerValueAcquisitionSetting">Controls whether the quality results will be read from the PC or not.</param>
        /// <returns>Instance of AxisIndependentResultPackage.</returns>
        AxisIndependentResultPackage ReadAxisIndependentResultPackage(Timestamp relatedTimestamp, ObserverDefinitionFile relatedObserverDefinitionFile, int groupId, ObserverValueAcquisitionSetting observerValueAcquisitionSetting);
        /// <summary>
        /// Reads the press-result-package.
        /// </summary>
        /// <param name="relatedTimestamp">Instance of a Timestamp.</param>
        /// <param name="axis">AxisNumber.</param>
        /// <param name="relatedToleranceFile">ToleranceFile.</param>
        /// <param name="relatedObserverDefinitionFile">ObserverDefinitionFile.</param>
        /// <param name="curveFileAcquisitionSetting">Controls whether the measured data is read from the PC or not.</param>
        /// <param name="observerValueAcquisitionSetting">Controls whether quality observer are read from the press hardware.</param>
        /// <returns>Instance of PressResultPackage.</returns>
        PressResultPackage ReadPressResultPackage(Timestamp relatedTimestamp, EvmeVan.EntityModel.Axis axis, ToleranceFile relatedToleranceFile, ObserverDefinitionFile relatedObserverDefinitionFile, CurveFileAcquisitionSetting curveFileAcquisitionSetting, ObserverValueAcquisitionSetting observerValueAcquisitionSetting);
    }
}
