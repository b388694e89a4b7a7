namespace EvmeVan.EntityModel.ProcessPreset {
    /// <summary>
    /// Controls the process preset's behavior of acquiring observer values.
    /// <br></br>
    /// * None: Observer values are never absolutely acquired.<br></br>
    /// * All: Observer values are always acquired.<br></br>
    /// </summary>
    /// <remarks>
    /// SPC Process Monitoring Software controls the amount and especially the volume of acquired process- and measurement results.
    /// </remarks>
    public enum ObserverValueAcquisitionSetting {
        /// <summary>
        /// Observer values are never absolutely acquired. Nevertheless observer values might be acquired because of initial setting.
        /// </summary>
        None,


        /// <summary>
        /// Observer values are always acquired.
        /// </summary>
        All
    }
}
