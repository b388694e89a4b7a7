namespace EvmeVan.EntityModel.ProcessPreset {
    /// <summary>
    /// Controls the process preset's behavior of acquiring curve files.
    ///<br></br>
    /// * None: Curve files are never absolutely acquired.<br></br>
    /// * OnlyIfTotalQualityIsOk: The total quality is OR-conjunction of process- and observer quality is OK.<br></br>
    /// * OnlyIfTotalQualityIsNotOk: The total quality is OR-conjunction of process- and observer quality is NOT OK.<br></br>
    /// * All: Curve files are always acquired.<br></br>
    /// </summary>
    /// <remarks>
    /// SPC Process Monitoring Software controls the amount and especially the volume of acquired process- and measurement results.
    /// </remarks>
    public enum CurveFileAcquisitionSetting {
        /// <summary>
        /// Curve files are never absolutely acquired. Nevertheless curve files might be acquired because of initial setting.
        /// </summary>
        None,


        /// <summary>
        /// The total quality is OR-conjunction of process- and observer quality is OK.
        /// </summary>
        OnlyIfTotalQualityIsOk,


        /// <summary>
        /// The total quality is OR-conjunction of process- and observer quality is NOT OK.
        /// </summary>
        OnlyIfTotalQualityIsNotOk,


        /// <summary>
        /// Curve files are always acquired.
        /// </summary>
        All
    }
}
