/*
 * Zero is success and each failure has its own value from -1 down to -23, so casting a returned
 * int to this enum names it. An int outside that range still casts without error but matches no
 * member.
 */
namespace EvmeVan.Communication.PripClient.Nci
{
	// Error codes of the PRIP client library (negative results of its calls).
	public enum PRIP_ERR
	{
		PRIP_E_OK = 0,
		PRIP_E_GENERAL = -1,
		PRIP_E_HANDLE = -2,
		PRIP_E_TIMEOUT = -3,
		PRIP_E_NOT_CONNECTED = -4,
		PRIP_E_PARAM = -5,
		PRIP_E_CONNECT = -6,
		PRIP_E_CONNECTIONS = -7,
		PRIP_E_REQUESTS = -8,
		PRIP_E_CATEGORY = -9,
		PRIP_E_HOST = -10,
		PRIP_E_NOT_ONLINE = -11,
		PRIP_E_SOCKET = -12,
		PRIP_E_IMPOSSIBLE = -13,
		PRIP_E_NOMEM = -14,
		PRIP_E_NODATA = -15,
		PRIP_E_SMALLBUFFER = -16,
		PRIP_E_NOFILE = -17,
		PRIP_E_OVERFLOW = -18,
		PRIP_E_NOTSUPPORTED = -19,
		PRIP_E_OLDSERVER = -20,
		PRIP_E_ACCESDENIED = -21,
		PRIP_E_NOLICENCE = -22,
		PRIP_EX_NOTIMPLEMENTED = -23
	}
}
