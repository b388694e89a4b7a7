using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Db.DataAccess
{
    public interface IProcessPresetStorage
    {
        /// <exception cref="DataAccessException"> in error case.</exception>
        void StoreParameter(ParameterValueFile parameterValueFile, Axis axis, Timestamp timestamp);

        /// <exception cref="DataAccessException"> in error case.</exception>
        void StoreParameter(ParameterValueFile parameterValueFile, Timestamp timestamp);

        /// <exception cref="DataAccessException"> in error case.</exception>
        void StoreProject(Project project, SystemDataSet systemDataSet, Timestamp timestamp);

        /// <exception cref="DataAccessException"> in error case.</exception>
        void StoreProjectForSynchronization(Project project, SystemDataSet systemDataSet, Timestamp timestamp);

        /// <exception cref="DataAccessException"> in error case.</exception>
        void StoreSystemDataSet(SystemDataSet systemDataSet, Timestamp timestamp);

        /// <exception cref="DataAccessException"> in error case.</exception>
        void StoreTolerance(ToleranceFile toleranceFile, Axis axis, Timestamp timestamp);

        /// <exception cref="DataAccessException"> in error case.</exception>
        void StoreProductData(Project project, SystemDataSet systemDataSet, Timestamp timestamp);

        ToleranceFile ReadTolerances(Axis axis, Timestamp timestamp, int mode);

        ToleranceFile[] ReadToleranceFileArray(SystemDataSet systemDataSet, Timestamp timestamp, int mode);

        Parameter[] ReadParameters(Timestamp timestamp, int mode);

        int CheckImportFile();

        int CheckImportData();

        bool DeleteImportFile();
    }
}
