namespace Devart.Shell
{
	public interface IErrorProvider
	{
		void NavigateToError(IError error);
	}
}
