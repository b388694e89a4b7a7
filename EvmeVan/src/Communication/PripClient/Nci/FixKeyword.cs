namespace EvmeVan.Communication.PripClient.Nci
{
	// Fixed event keywords of the server: the event codes under which the categories arrive.
	public enum FixKeyword
	{
		ZentanorCuChkRslDsgn = (int)ZentanorEvtCategory.PressCycleDone,
		ZentanorChkRslNone = (int)ZentanorEvtCategory.ObserverChangedByPlc,
		ZentanorSendProcessPresetData = (int)ZentanorEvtCategory.PressCycleStarted,
		ZentanorAnyInputParChanged = (int)ZentanorEvtCategory.ParameterChangedByUser
	}
}
