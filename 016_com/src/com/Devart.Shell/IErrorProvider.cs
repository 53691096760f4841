namespace Devart.Shell
{
	public interface IErrorProvider
	{
	}
}
