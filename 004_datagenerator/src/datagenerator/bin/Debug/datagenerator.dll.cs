/*
 * Declares the two kinds of trial limits and a contract for checking a license request.
 */
using App.Verification;

namespace App.Licensing
{
    enum TrialUnit
    {
        Trial_Days,
        Runtime_Minutes
    }
}

namespace App.Verification
{
    interface ILicenseChecker
    {
        LicenseResult CheckLicense(LicenseRequest p0, string p1);
    }
}
