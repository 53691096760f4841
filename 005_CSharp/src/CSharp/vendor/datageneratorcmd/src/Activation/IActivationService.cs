/*
 * Defines a service that is set up from a license context and reports the product's version as a
 * string.
 */
using aw;

namespace Activation {
    internal interface IActivationService {
        void Initialize(LicenseContext info);
        string GetProductVersion();
    }
}
