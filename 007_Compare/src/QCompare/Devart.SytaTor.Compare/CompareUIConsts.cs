/*
 * Abstract per-provider values: a context prefix, the provider id used to find that provider's
 * container, and the command group for comparison commands.
 */
using Devart.Shell;
using System;

namespace Devart.SytaTor.Compare
{
    public abstract class CompareUIConsts
    {
        public abstract String ContextPrefix{ get; }
        public abstract Guid ProviderId { get;}
        public abstract String CommandGroup{ get;}
    }
}
