/*
 * Handles the "activate" command-line argument: it requires a "key" option, activates a license
 * through the license manager and turns the outcome into a process exit code. The host calls
 * Initialize first to supply the output sink, then DoWork. DoWork validates the command line,
 * which stores the key, then requests a non-floating, non-deferred activation, waits for it
 * synchronously and prints the result. CancelAsync works only through a token source that exists
 * while DoWork is running. Both the printed text and the exit code come from ProductLicenseState
 * after activation, not only from the returned result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

using bl;
using bn;
using p;
using Devart.Shell;

namespace Devart.SytaTor.Trial
{
    /// <summary>
    /// Provide activate license through command line.
    /// </summary>
    [CommandLineProvider(ActivateParam)]
    public class AcivateCommandLineProvider : ICommandLineProvider, ITrialCommandLineProvider
    {
        /// <summary>
        /// License parameter name
        /// </summary>
        public const string ActivateParam = "activate";
        /// <summary>
        /// Key option
        /// </summary>
        /// <remarks>
        /// Serial number of the activation key.
        /// </remarks>
        public const string KeyOption = "key";

        /// <summary>
        /// Created for each DoWork call and cleared in its finally block, so CancelAsync does
        /// nothing before or after an activation.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Filled by ValidateCommamdLine, which DoWork calls before using it.
        /// </summary>
        private string ActivationKey { get; set; }
        private IOutput Output { get; set; }

        public string OperationDescription
        {
            get { return TrialRes.ProductActivationStart; }
        }

        public void CancelAsync()
        {
            if (cancellationTokenSource != null)
                cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Must run before DoWork, because every message goes through Output, which stays null
        /// until this is called.
        /// </summary>
        public void Initialize(IOutput output)
        {
            Output = output;
        }

        public int DoWork(ICommandLine commandLine)
        {
            // Validation comes first, so a missing key throws CommandLineUsageException before any
            // message is written or any license setting is touched.
            ValidateCommamdLine(commandLine);
            Output.WriteMessage(TrialRes.ProductActivationStart);

            var info = ServiceManager.Shell.ProductInfo;
            ProductLicense.SetShellProductInfo(info);

            var licenseManager = ProductLicense.GetLicenseManager();
            // Both flags are cleared before the request, so the activation is made neither as
            // floating nor as deferred.
            licenseManager.IsFloating = false;
            licenseManager.IsActivationDeferred = false;

            cancellationTokenSource = new CancellationTokenSource();
            try
            {
                // DoWork blocks on Result until the activation finishes; if it throws, the finally
                // block still clears the token source.
                ActivationResult result = licenseManager.ActivateActualLicense(info, ActivationKey, cancellationTokenSource.Token).Result;
                PrintResult(result);

                // The exit code is derived from the license state after activation plus the
                // returned error kind; see ErrorGenericCodes.
                return ErrorGenericCodes(result.Error);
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
                {ActivateParam, TrialRes.ProductActivationCLIDescription}
            };
        }

        public IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType formatType)
        {
            return new Dictionary<string, string>
            {
                { KeyOption, TrialRes.ProductActivationCLIKeyDescription }
            };
        }

        public string GetSamples(string argumentName, string optionName, CommandLineOutputFormatType formatType)
        {
            return TrialRes.ProductActivationCLIExample;
        }

        /// <summary>
        /// The literal 3 here must stay in step with the value returned by ErrorGenericCodes.
        /// </summary>
        public List<ExitCodeInfo> GetExitCodes()
        {
            return new List<ExitCodeInfo>
            {
                new ExitCodeInfo(0, TrialRes.ExitCodeDescriptionActivationSuccess),
                new ExitCodeInfo(CommandLineExitCodes.ServerConnectionFail, TrialRes.ExitCodeDescriptionCantConnectActivationServer),
                new ExitCodeInfo(3, TrialRes.ExitCodeDescriptionActivationFailed)
            };
        }

        public void ValidateCommamdLine(ICommandLine commandLine)
        {
            // Takes the first option whose name equals "key" exactly (ordinal, case-sensitive);
            // any later duplicates are ignored.
            ICommandLineOption keyOption = commandLine.Options.Where(x => x.Name == KeyOption).FirstOrDefault();
            // The key is assigned before the null check, so a failed validation also resets
            // ActivationKey to null.
            ActivationKey = keyOption?.Value;
            if (keyOption == null)
                throw new CommandLineUsageException(String.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineInvalidSwitch, KeyOption));
        }

        private void PrintResult(ActivationResult result)
        {
            // Success is judged from the global license state, not from result.Error, so an error
            // result that still leaves a valid, unexpired license prints the owner details.
            if (!ProductLicenseState.Licensed || ProductLicenseState.IsLicenseExpired())
            {
                Output.WriteError(TrialRes.ErrorControl_lbErrorTitle_Text);
                Output.WriteError(TrialRes.ProductActivationInvalidLicense);
                if (!string.IsNullOrEmpty(result.ErrorMessage))
                    Output.WriteError(result.ErrorMessage);
            }
            else
            {
                var newOwner = ProductLicenseState.GetOwner();
                Output.WriteSuccess(TrialRes.LicenseInformation_lbInfoLine1_Text);
                // The owner's first and last names are joined with one space and formatted with
                // the invariant culture.
                Output.WriteMessage(string.Format(CultureInfo.InvariantCulture, TrialRes.ProductActivationUserInfo, newOwner.FirstName + " " + newOwner.LastName, newOwner.Email));
            }
        }

        /// <summary>
        /// Example: if, after activation, there is no license or it is expired, then error
        /// ActivationServiceNotFound gives ServerConnectionFail and any other error gives 3; a
        /// licensed, unexpired state gives 0 whatever the error.
        /// </summary>
        private int ErrorGenericCodes(LicenseKind error)
        {
            if (!ProductLicenseState.Licensed || ProductLicenseState.IsLicenseExpired())
            {
                if (error != LicenseKind.ActivationServiceNotFound)
                    return 3;

                return CommandLineExitCodes.ServerConnectionFail;
            }

            return 0;
        }
    }
}
