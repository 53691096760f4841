/*
 * A read-only view of one license that gives its licensed state, edition, kind, version, trial
 * flag, rank, hardware ID and owner. It has no setters.
 */
using ak;
using Devart.Shell;

namespace LicenseModels {
    internal interface ILicenseInfo {
        string FileName {
            get;
        }
        bool Licensed {
            get;
        }
        string Edition {
            get;
        }
        /// <summary>
        /// LicenseKind is a different type from the LicenseType that IProductLicensing reads and
        /// writes.
        /// </summary>
        LicenseKind Type {
            get;
        }
        int GetVersionNumber();
        bool IsTrial();
        int GetRank();
        string HardwareID {
            get;
        }
        ILicenseOwner Owner {
            get;
        }
    }
}
