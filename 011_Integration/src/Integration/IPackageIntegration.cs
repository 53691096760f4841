using System.Runtime.InteropServices;

namespace Devart.SytaTor.Integration
{
	[Guid("BD91A3B0-2179-5A18-A54D-F3354F521A4A")]
	public interface IPackageIntegration
	{
		T GetService<T>() where T : class;
	}
}
