/*
 * Connection state codes: success is positive, failure negative, disconnected zero.
 */
namespace EvmeVan.Communication.PripClient.Nci
{
	public enum ConnStat
	{
		Fail = -1,
		Ok = 1,
		Disconnected = 0
	}
}
