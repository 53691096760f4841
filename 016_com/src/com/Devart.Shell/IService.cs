namespace Devart.Shell
{
	public interface IService
	{
		void Load();

		void Unload();
	}
}
