/*
 * Handles the "deactivate" command-line argument, which takes no options. DoWork releases the
 * license through two license manager calls, prints the outcome and returns an exit code.
 * Initialize must supply the output sink first. CancelAsync cancels through a token source that
 * exists only while DoWork runs. Unlike the activate command, the exit code here depends only on
 * the returned ActivationResult and not on the global license state.
 */
using System.Collections.Generic;
using System.Threading;

using bl;
using bn;
using Devart.Shell;

namespace Devart.SytaTor.Trial
{
    /// <summary>
    /// Provide license transfer through command line.
    /// </summary>
    [CommandLineProvider(DeactivateParam)]
    public class DeacivateCommandLineProvider : ICommandLineProvider, ITrialCommandLineProvider
    {
        /// <summary>
        /// Deactivate parameter name
        /// </summary>
        public const string DeactivateParam = "deactivate";

        /// <summary>
        /// Exists only inside DoWork and is cleared in its finally block.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private IOutput Output { get; set; }

        public string OperationDescription
        {
            get { return TrialRes.ProductDeactivationStart; }
        }

        public void CancelAsync()
        {
            if (cancellationTokenSource != null)
                cancellationTokenSource.Cancel();
        }

        public int DoWork(ICommandLine commandLine)
        {
            Output.WriteMessage(TrialRes.ProductDeactivationStart);

            var info = ServiceManager.Shell.ProductInfo;
            ProductLicense.SetShellProductInfo(info);

            var licenseManager = ProductLicense.GetLicenseManager();

            cancellationTokenSource = new CancellationTokenSource();

            try
            {
                // DeactivateLicense runs first with the same product info. Only
                // DeactivateActualLicense takes the cancellation token and yields the result used
                // for output and exit code.
                licenseManager.DeactivateLicense(info);
                ActivationResult result = licenseManager.DeactivateActualLicense(info, cancellationTokenSource.Token).Result;
                PrintResult(result);
                
                // Example: Deactivated() true gives 0; error NoLicenseToDeactivate also gives 0;
                // ActivationServiceNotFound gives ServerConnectionFail; any other outcome gives 3.
                return ErrorGenericCodes(result);
            }
            finally
            {
                cancellationTokenSource = null;
            }
        }

        public IDictionary<string, string> GetArgumentsDescription()
        {
            return new Dictionary<string, string>
            {
                {DeactivateParam, TrialRes.ProductDeactivationCLIDescription}
            };
        }

        public IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType formatType)
        {
            return new Dictionary<string, string>();
        }

        public string GetSamples(string argumentName, string optionName, CommandLineOutputFormatType formatType)
        {
            return TrialRes.ProductDeactivationCLIExample;
        }

        public List<ExitCodeInfo> GetExitCodes()
        {
            // The literal 3 must match the fallback value returned by ErrorGenericCodes.
            return new List<ExitCodeInfo>
            {
                new ExitCodeInfo(0, TrialRes.ExitCodeDescriptionDeactivateSuccess),
                new ExitCodeInfo(CommandLineExitCodes.ServerConnectionFail, TrialRes.ExitCodeDescriptionCantConnectToDeactivationServer),
                new ExitCodeInfo(3, TrialRes.ExitCodeDescriptionDeactivationFailed),
                new ExitCodeInfo(CommandLineExitCodes.ResourceUnavailable, TrialRes.ExitCodeDescriptionNoLicenseToDeactivate),
            };
        }

        public void Initialize(IOutput output)
        {
            Output = output;
        }

        /// <summary>
        /// Accepts any command line without checking or storing anything, and DoWork does not call
        /// it.
        /// </summary>
        public void ValidateCommamdLine(ICommandLine cmd)
        {
        }

        private void PrintResult(ActivationResult result)
        {
            // A non-empty error message is printed in place of the success text, even when
            // ErrorGenericCodes still returns 0 for the same result.
            if (!string.IsNullOrEmpty(result.ErrorMessage))
            {
                Output.WriteError(result.ErrorMessage);
                return;
            }

            Output.WriteSuccess(TrialRes.ProductDeactivationSuccess);
        }

        private static int ErrorGenericCodes(ActivationResult result)
        {
            if (result.Deactivated())
                return 0;

            if (result.Error == LicenseKind.NoLicenseToDeactivate)
                return 0;
            
            if (result.Error == LicenseKind.ActivationServiceNotFound)
                return CommandLineExitCodes.ServerConnectionFail;

            return 3;
        }
    }
}
