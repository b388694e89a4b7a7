/*
 * Names the stages of a data acquisition transaction, declared in order from creation to
 * successful completion.
 */
namespace EvmeVan.Db.Services.DataAcquisition
{
    public enum DataAcquisitionTransactionState
    {
        Created,
        Started,
        SuccessInDataAcquisitionFromPressControl,
        SuccessInDataStorageToDatabase,
        SuccessInDataAcquisitionConfirmationToPressControl,
        SuccessfullyCompleted
    }
}
