/*
 * Writes a license status message to the console once and ends a run either by killing the process
 * or by throwing. ShowLicenseStatus checks the warningShown flag, so repeated calls print nothing
 * until ResetWarning clears it. If the license service check returns false, it writes three
 * resource strings, the middle one in red, and then the evaluation text. Otherwise it writes a
 * single resource string line in red. Each colour read and write sits in its own empty try/catch,
 * so a console that rejects colour changes still gets the text.
 */
namespace App.Trial
{
    using System;
    using Devart.Shell;
    using Devart.Shell.Controls;
    using Devart.Shell.Common;
    using Devart.Common;
    using Devart.SytaTor.Trial;

    internal class TrialNotifier
        : s2auF5rpNOZci2dRcfy.LicenseActivator
    {
        #region Fields

        /// <summary>
        /// Set on the first ShowLicenseStatus call and cleared only by ResetWarning. This keeps the
        /// message from printing more than once per reset.
        /// </summary>
        private bool warningShown;

        #endregion

        #region Status

        public void ShowLicenseStatus(IProductInfo productInfo, bool notify)
        {
            if (warningShown)
                return;

            // The flag is set before any output, so a later call returns early even if writing to
            // the console throws.
            warningShown = true;

            // White is the fallback restored afterwards if reading Console.ForegroundColor throws.
            ConsoleColor previousColor = ConsoleColor.White;
            if (!gGZHgEeXkJOUomWUgBw.LicenseService.oX0eqtUprS())
            {
                Console.Write(LicenseUtils.GetResourceString(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(20204)));
                Console.Write(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(1836));

                previousColor = ConsoleColor.White;
                try
                {
                    previousColor = Console.ForegroundColor;
                }
                catch { }

                try
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                }
                catch { }

                Console.Write(LicenseUtils.GetResourceString(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(20260)));
                Console.Write(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(1836));

                try
                {
                    // Restores the saved colour so that only the middle string appears in red.
                    Console.ForegroundColor = previousColor;
                }
                catch { }

                Console.Write(LicenseUtils.GetResourceString(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(20320)));
                Console.Write(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(1836));

                Console.WriteLine(LicenseUtils.GetEvaluationText());

                // Returning here keeps the second, red-only message from also printing on this
                // path.
                return;
            }


            previousColor = ConsoleColor.White;
            try
            {
                previousColor = Console.ForegroundColor;
            }
            catch { }

            try
            {
                Console.ForegroundColor = ConsoleColor.Red;
            }
            catch { }

            // When the check returns true, only this one line is written, in red, and the
            // evaluation text is not written.
            Console.WriteLine(LicenseUtils.GetResourceString(ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(20378)));

            try
            {
                Console.ForegroundColor = previousColor;
            }
            catch { }
        }

        public void ResetWarning()
        {
            warningShown = false;
        }

        #endregion
        #region Methods

        public void Terminate(string messageKey)
        {
            // A null or empty key leaves the message empty rather than looking up a resource.
            string message = string.Empty;
            if (!string.IsNullOrEmpty(messageKey))
            {
                message = LicenseUtils.GetResourceString(messageKey);
            }

            // The LicenseUtils.TerminateProcess setting chooses between killing the current
            // process with exit code 20 and throwing. The message is used only in the thrown
            // exception.
            if (LicenseUtils.TerminateProcess)
            {
                UnsafeNativeMethods.TerminateProcess(
                    UnsafeNativeMethods.GetCurrentProcess(), 20);
            }
            else
            {
                throw new OperationCanceledException(message);
            }
        }

        #endregion
    }
}
