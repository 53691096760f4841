/*
 * Asks the license server for a license's status; when the client throws a LicenseException, the
 * preset Valid is returned.
 */
using aw;
using ch;
using cl;
using Devart.LicensingService;
using Devart.Shell;
using StatusQueries;

namespace LicenseChecks
{
	internal class LicenseStatusChecker : IStatusQuery
	{
		public LisenseStatus CheckStatus(LicenseContext prop, IProductInfo productInfo, string serverPath, string hardwareId)
		{
			var licenseHandler = new LicenseClient();
			LisenseStatus lisenseStatus = LisenseStatus.Valid;
			try
			{
				lisenseStatus = licenseHandler.CheckStatus(prop, productInfo, serverPath, hardwareId);
			}
			catch (LicenseException)
			{
			}

			return lisenseStatus;
		}
	}
}
