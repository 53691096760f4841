using System.Globalization;
using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("0848B128-BBCB-4351-96C0-08BC2DB9D247")]
	public interface IShell : IService
	{
		string ApplicationName { get; }

		CultureInfo Culture { get; }

		IdeType IdeType { get; }

		CultureInfo LocaleInfo { get; }

		IProductInfo ProductInfo { get; }

		Devart.Shell.Studio.StudioInitParameters InitParameters { get; }

		string GetRegistryRoot();

		void Restart();
	}
}
