namespace Devart.Shell
{
	public interface IDatabaseProvider
	{
	}
}
