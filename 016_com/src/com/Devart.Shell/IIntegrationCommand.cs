namespace Devart.Shell
{
	public interface IIntegrationCommand
	{
		CommandBehaviour Behaviour { get; }
	}
}
