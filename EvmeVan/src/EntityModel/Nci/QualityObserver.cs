/*
 * Quality results; zero is IsOk, so default-initialized values read as OK.
 */
namespace EvmeVan.EntityModel.Nci
{
	public enum QualityObserver
	{
		IsNotAvailable = 2,
		IsNotOk = 1,
		IsOk = 0
	}
}
