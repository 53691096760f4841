namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IPackageIntegration
	{
		T GetService<T>() where T : class;
	}
}
