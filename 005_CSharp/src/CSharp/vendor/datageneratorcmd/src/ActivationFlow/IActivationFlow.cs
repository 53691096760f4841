/*
 * Starts activation of a product with a key and user name, and returns an object that says whether
 * manual activation is possible. Activated is raised as a separate event rather than returned from
 * the call.
 */
using aw;
using bz;
using ManualActivation;
using Devart.Shell;
using System.Threading;

namespace ActivationFlow {
    internal interface IActivationFlow {
        event System.EventHandler<ActivatedArgs> Activated;
        /// <summary>
        /// This overload also takes a license context, a cancellation token and an offline flag.
        /// The shorter overload takes only the product, key and user name.
        /// </summary>
        IManualActivation RequestActivation(LicenseContext info, IProductInfo product, string key, string username,
                                       CancellationToken ct, bool offline);
        IManualActivation RequestActivation(IProductInfo product, string key, string username);
    }
}
