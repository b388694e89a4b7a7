/*
 * Observer kinds, numbered one to three: press operation, workpiece, time.
 */
namespace EvmeVan.EntityModel.Nci
{
	public enum ObserverType
	{
		TimeRelated = 3,
		WorkPieceRelated = 2,
		PressOperationRelated = 1
	}
}
