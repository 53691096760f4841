/*
 * Implements the "deactivate" command-line verb: it initialises licensing services for the current
 * product, asks the activation manager to deactivate it and blocks until the returned task
 * completes. ProcessResult prints the per-key results, and GetExitCode turns them into an exit
 * code; both read each result's ErrorCode. The token source exists only while DoWork runs, so
 * CancelAsync can cancel a pending deactivation.
 */
using AppServices;
using g;
using Hardware;
using LicenseHelpers;
using Views;

namespace Devart.SytaTor.Trial.CommandLine
{
    using System.Collections.Generic;
    using System.Threading;
    using Devart.Shell;

    [CommandLineProviderAttribute("deactivate")]
    public class DeactivateCommandLineProvider : ICommandLineProvider, ITrialCommandLineProvider
    {
        public const string DeactivateParam = "deactivate";
        CancellationTokenSource deactivateTokenSource = null;
        private IOutput output;

        IOutput Output
        {
            get { return output; }
            set { output = value; }
        }

        public string OperationDescription
        {
            get { return LicenseHelper.GetResourceString("ProductDeactivationStart"); }
        }

        public void CancelAsync()
        {
            // Does nothing when no deactivation is running, because the field is null then.
            deactivateTokenSource?.Cancel();
        }

        public int DoWork(ICommandLine commandLine)
        {
            IProductInfo product = ServiceHub.Shell.ProductInfo;

            ProductLicense.InitializeServices(product);

            ActivationManager license = ProductLicense.ActivationManager();

            this.deactivateTokenSource = new CancellationTokenSource();
            try
            {
                // Reading Result blocks the calling thread; a faulted or cancelled task surfaces
                // here as an AggregateException.
                IProductHardware[] results = license.Deactivate(
                    product,
                    deactivateTokenSource.Token
                    ).Result;

                this.ProcessResult(results);
                return GetExitCode(results);
            }
            finally
            {
                // Cleared on every exit path, so a later CancelAsync becomes a no-op.
                this.deactivateTokenSource = null;
            }
        }

        public IDictionary<string, string> GetArgumentsDescription()
        {
            return new Dictionary<string, string>
            {
                {DeactivateParam, LicenseHelper.GetResourceString("ProductDeactivationCLIDescription")}
            };
        }

        public IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType formatType)
        {
            return new Dictionary<string, string>
            {
                {"exitcodes", LicenseHelper.TryGetResourceString(typeof(ErrorsRes.ToolsCenterUsage),  "CmdLineListOfPossibleExit") }
            };
        }

        public string GetSamples(string argumentName, string optionName, CommandLineOutputFormatType formatType)
        {
            return LicenseHelper.GetResourceString("ProductDeactivationCLIExample");
        }

        public List<ExitCodeInfo> GetExitCodes()
        {
            return new List<ExitCodeInfo>
            {
                new ExitCodeInfo(0, LicenseHelper.GetResourceString("ExitCodeDescriptionDeactivateSuccess")),
                new ExitCodeInfo(3, LicenseHelper.GetResourceString("ExitCodeDescriptionDeactivationFailed")),
                new ExitCodeInfo(40, LicenseHelper.GetResourceString("ExitCodeDescriptionCantConnectToDeactivationServer")),
                new ExitCodeInfo(41, LicenseHelper.GetResourceString("ExitCodeDescriptionCannotDeleteLicensesFile")),
            };
        }

        public void Initialize(IOutput output)
        {
            this.Output = output;
        }

        /// <summary>
        /// Deactivation takes no options, so any command line is accepted.
        /// </summary>
        public void ValidateCommamdLine(ICommandLine cmd)
        {
        }

        void ProcessResult(IProductHardware[] results)
        {
            bool hasErrors = false;

            foreach (var result in results)
            {
                // ViewMode.None marks success; every other code, including UserNotDeactivated,
                // prints its message and suppresses the success line.
                if (result.ErrorCode != ViewMode.None)
                {
                    hasErrors = true;
                    Output.WriteError(result.ErrorMessage);
                }
            }

            // An empty results array also counts as success.
            if (!hasErrors)
                Output.WriteSuccess(LicenseHelper.GetResourceString("ProductDeactivationSuccess"));
        }

        static int GetExitCode(IProductHardware[] results)
        {
            // Only the first failing result decides the code. Example: [None, AccessDenied,
            // CantConnectDeactivationServer] returns 41, while UserNotDeactivated as the first
            // failure returns 0 even if later results failed.
            foreach (var result in results)
            {
                if (result.ErrorCode != ViewMode.None)
                {
                    switch (result.ErrorCode)
                    {
                        case ViewMode.AccessDenied:
                            return 41;

                        case ViewMode.CantConnectDeactivationServer:
                            return 40;

                        case ViewMode.UserNotDeactivated:
                            return 0;

                        default:
                            return 3;
                    }
                }
            }

            // Reached when every result has code None or the array is empty.
            return 0;
        }
    }
}
