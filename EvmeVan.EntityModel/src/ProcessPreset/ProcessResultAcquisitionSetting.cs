namespace EvmeVan.EntityModel.ProcessPreset {
    /// <summary>
    /// Controls the process preset's behavior of acquiring curve files.
    ///<br></br>
    /// * AcquisitionDisabled: Process results are never absolutely acquired.<br></br>
    /// * AcquisitionEnabled: Process results cdcurve files are always acquired.<br></br>
    /// </summary>
    /// <remarks>
    /// SPC Process Monitoring Software controls the amount and especially the volume of acquired process- and measurement results.
    /// </remarks>
    public enum ProcessResultAcquisitionSetting {
        /// <summary>
        /// Process results are never absolutely acquired. 
        /// Nevertheless process results might be acquired anyway because of initial setting.
        /// </summary>
        AcquisitionDisabled,


        /// <summary>
        /// Process results are always acquired.
        /// </summary>
        AcquisitionEnabled
    }
}
