namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IObjectExplorerDragDropHandler
	{
	}
}
