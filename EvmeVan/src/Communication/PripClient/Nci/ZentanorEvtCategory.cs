/*
 * Event category codes with explicit, non-sequential values; the press-cycle and PLC observer
 * members carry negative numbers.
 */
namespace EvmeVan.Communication.PripClient.Nci
{
	public enum ZentanorEvtCategory
	{
		DataCollectDisableMaskChanged = 1380,
		AccessLevelChanged = 1345,
		ObserverChangedByPlc = -2147482310,
		PressCycleDone = -2147482345,
		PressCycleStarted = -2147482344,
		ToleranceChangedByUser = 1337,
		ParameterChangedByUser = 1336,
		DatasetChanged = 1326,
		ProjectLoaded = 1328
	}
}
