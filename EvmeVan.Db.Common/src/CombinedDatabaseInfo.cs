/*
 * Holds the productive and the archive database descriptions for one query and reports which of
 * them can be used. Each part counts only if it is non-null and its server is valid. The whole is
 * valid when at least one part is.
 */
namespace EvmeVan.Db.Services
{
    /// <summary>
    /// The productive database and/or the archive databases that one query reads.
    /// </summary>
    public class CombinedDatabaseInfo
    {
        public CombinedDatabaseInfo(ProductiveDatabaseInfo productiveDatabaseInfo, ArchiveDatabaseInfo archiveDatabaseInfo)
        {
            ProductiveDatabaseInfo = productiveDatabaseInfo;
            ArchiveDatabaseInfo = archiveDatabaseInfo;
        }

        public ProductiveDatabaseInfo ProductiveDatabaseInfo { get; private set; }

        public ArchiveDatabaseInfo ArchiveDatabaseInfo { get; private set; }

        public bool HasProductiveDatabaseInfo
        {
            get { return ProductiveDatabaseInfo != null && ProductiveDatabaseInfo.IsValid; }
        }

        public bool HasArchiveDatabaseInfo
        {
            get { return ArchiveDatabaseInfo != null && ArchiveDatabaseInfo.IsValid; }
        }

        public bool IsValid
        {
            // For example, a null productive info plus an archive info on a valid server gives
            // false, then true, so the result is true.
            get { return HasProductiveDatabaseInfo || HasArchiveDatabaseInfo; }
        }
    }
}
