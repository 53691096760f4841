namespace Devart.SytaTor.DataEditor
{
	public interface IRepositoryItemLobEdit
	{
		bool DisplayIcon { get; set; }
	}
}
