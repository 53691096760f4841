/*
 * Static shortcut to the license object from Licensing.LicenseGate; both members fetch it anew on
 * every call instead of caching it.
 */
using UoOVSGVTBZxZ969tsJ;

namespace LicenseAccess
{
    internal static class LicenseHolder
    {
        public static Licensing2.LicenseInfo License
        {
            get
            {
                return Licensing.LicenseGate.GetLicenseInstance();
            }
        }

        public static LicenseType LicenseStatus()
        {
            return Licensing.LicenseGate.GetLicenseInstance().GetCurrentLicenseType();
        }
    }
}
