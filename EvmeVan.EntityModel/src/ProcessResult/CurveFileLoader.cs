namespace EvmeVan.EntityModel.ProcessResult {
    /// <summary>
    /// Loads the binary content of a curve file.
    /// </summary>
    /// <param name="connectionString">Connection string of the data source.</param>
    /// <param name="id">Identifier of the curve file.</param>
    /// <returns>Binary content of the curve file.</returns>
    public delegate byte[] CurveFileLoader(string connectionString, int id);
}
