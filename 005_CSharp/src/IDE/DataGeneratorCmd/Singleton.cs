/*
 * Holds one shared activation flag in a lazily created instance. ApplyResult sets the flag from an
 * activation result, and GetLicenseText uses it to pick the formatting.
 */
using System.Runtime.CompilerServices;

using Devart.Shell.UI;

namespace Licensing.State
{
    internal class LicenseStatus
    {
        private static LicenseStatus instance;
        private bool isActivated;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected LicenseStatus() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LicenseStatus GetInstance() { if (instance == null) { instance = new LicenseStatus(); } return instance; }

        /// <summary>
        /// Takes its boolean from the result, so later GetLicenseText calls follow the latest
        /// result applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyResult(L9y6mYHBH1SDUP9MVM.ActivationResult result) { SetActivated(result.Ov8WyIdY2q()); }

        /// <summary>
        /// The two calls differ only in the last two flags: (false, true) when activated, (true,
        /// false) otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetLicenseText() { if (IsActivated()) { return KPsPmnW8udjKkaZ5S6u.LicenseTextFormatter.FUoDzw3yIF(true, true, false, true); } return KPsPmnW8udjKkaZ5S6u.LicenseTextFormatter.FUoDzw3yIF(true, true, true, false); }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsActivated() { return isActivated; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetActivated(bool value) { isActivated = value; }
    }
}
