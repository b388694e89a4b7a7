
/*
 * Event codes are grouped by tens: each ten marks a family (project, dataset, parameter,
 * tolerance, press cycle, observer) and the units mark the cause. Unknown is 100.
 */
namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
    internal enum PripEvent
    {
        ProjectLoaded = 0,
        ProjectLoadedByUser = 1,
        DatasetLoaded = 10,
        DatasetLoadedByUser = 11,
        DatasetLoadedByProject = 12,
        ParameterChangedByUser = 20,
        ToleranceChangedByUser = 30,
        PressCycleDone = 40,
        ObserverChangedByUser = 50,
        Unknown = 100
    }
}
