namespace Devart.LicensingService
{
	internal class LicenseStatusRequest
	{
	}
}
