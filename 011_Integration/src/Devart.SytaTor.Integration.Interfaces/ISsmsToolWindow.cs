namespace Devart.SytaTor.Integration.Interfaces
{
	public interface ISsmsToolWindow
	{
		void Activate();

		IAddinView GetView();
	}
}
