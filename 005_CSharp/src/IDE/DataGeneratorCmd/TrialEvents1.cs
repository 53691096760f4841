/*
 * Declares a presentation event that carries an activation payload and adds nothing to its base
 * class.
 */
using System.Runtime.CompilerServices;

using Devart.Shell;

namespace Licensing.Presentation
{
    internal class ReactivateLicenseEvent : CompositePresentationEvent<n1df5I5NmBhc7MafBY.ActivationPayload>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReactivateLicenseEvent() { }
    }
}
