/*
 * Returns the product models for a license context, product, key and user name. Callers can cancel
 * the lookup through the token.
 */
using aw;
using ProductModels;
using System.Threading;
using Devart.Shell;

namespace ProductCatalog {
    internal interface IProductCatalog {
        IProductModel[] GetProducts(LicenseContext info, IProductInfo product, string key, string username,
                                          CancellationToken ct);
    }
}
