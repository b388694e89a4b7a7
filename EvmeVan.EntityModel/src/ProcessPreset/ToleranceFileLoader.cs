namespace EvmeVan.EntityModel.ProcessPreset {
    /// <summary>
    /// Loads the binary content of a tolerance file.
    /// </summary>
    /// <param name="connectionString">Connection string of the data source.</param>
    /// <param name="id">Identifier of the tolerance file.</param>
    /// <returns>Binary content of the tolerance file.</returns>
    public delegate byte[] ToleranceFileLoader(string connectionString, int id);
}
