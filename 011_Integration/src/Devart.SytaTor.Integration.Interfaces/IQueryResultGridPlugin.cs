namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IQueryResultGridPlugin
	{
		void Initialize(IQueryResultGridContainer container);
	}
}
