/*
 * Event arguments pairing a product with an activation key; the constructor sets both, and they
 * cannot be changed afterwards.
 */
namespace Activation.Events
{
    using System;
    using Devart.Shell;

    internal class ActivationArgs : EventArgs
    {
        public ActivationArgs(IProductInfo product, string activationKey)
        {
            this.Product = product;
            this.ActivationKey = activationKey;
        }

        public IProductInfo Product { get; private set; }
        public string ActivationKey { get; private set; }
    }
}
