using System.Linq;
using Licensing;

namespace Factories
{
	internal class LicenseFactory : ILicenseFactory
	{
		public ILicenseInfo2 CreateLicense(cv.FactoryContext context, string key)
		{
			eb.LicenseFile file = eb.LicenseFile.LoadFromFile(key);
			if (file == null)
			{
				return null;
			}
			return file.GetLoadedLicenses().FirstOrDefault(license => license.IsFor(context.Product));
		}

		public Handlers.ILicenseHandler CreateHandler(ILicenseInfo2 license)
		{
			return new Handlers.LicenseHandler();
		}
	}
}
