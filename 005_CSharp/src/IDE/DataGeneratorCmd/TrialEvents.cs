/*
 * Carries the product and activation key for a reactivation request. The constructor sets both
 * once, and other code can only read them.
 */
using System.Runtime.CompilerServices;
using System;
using Devart.Shell;

namespace Devart.Trial.Events
{
    public class ReactivateLicenseEventArgs : EventArgs
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReactivateLicenseEventArgs(IProductInfo product, string key) { Product = product; ActivationKey = key; }

        public IProductInfo Product
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        public string ActivationKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
    }
}
