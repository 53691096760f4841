/*
 * Pairs a product with a hardware ID. IProductCatalog returns objects of this type.
 */
using Devart.Shell;

namespace ProductModels {
    internal interface IProductModel {
        IProductInfo Product {
            get;
        }
        string HardwareId {
            get;
        }
    }
}
