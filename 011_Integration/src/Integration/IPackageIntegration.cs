namespace Devart.SytaTor.Integration
{
	public interface IPackageIntegration
	{
		T GetService<T>() where T : class;
	}
}
