/*
 * Implements the "activate" command-line verb: it reads the required key option, initialises
 * licensing services for the current product and runs a remote activation through the activation
 * manager. DoWork validates the command line first, which stores the key used later.
 * ProcessActivationResult prints the outcome, and GetActivationCode maps it to an exit code by
 * consulting the license manager rather than the result alone. A cancellation token source exists
 * only while DoWork runs, so CancelAsync can stop an activation in progress.
 */
using Activation;
using AppServices;
using bu;
using g;
using LicenseHelpers;
using LicenseManagement;
using Options;

namespace Devart.SytaTor.Trial.CommandLine
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using Devart.Shell;

    [CommandLineProviderAttribute("activate")]
    public class ActivateCommandLineProvider : ICommandLineProvider, ITrialCommandLineProvider
    {
        public const string ActivateParam = "activate";

        public const string KeyOption = "key";

        CancellationTokenSource activateTokenSource;
        private string activationKey;

        private IOutput output;

        string ActivationKey
        {
            get { return activationKey; }
            set { activationKey = value; }
        }

        IOutput Output
        {
            get { return output; }
            set { output = value; }
        }

        public string OperationDescription
        {
            get { return LicenseHelper.GetResourceString("ProductActivationStart"); }
        }

        public void CancelAsync()
        {
            // The null-conditional call makes a cancel request that arrives while no activation is
            // running do nothing.
            activateTokenSource?.Cancel();
        }

        public void Initialize(IOutput output)
        {
            this.Output = output;
        }

        public int DoWork(ICommandLine commandLine)
        {
            // Must run first: it sets ActivationKey, and it throws a usage exception when the key
            // option is absent, so no activation starts without a key.
            ValidateCommamdLine(commandLine);

            IProductInfo product = ServiceHub.Shell.ProductInfo;

            ProductLicense.InitializeServices(product);

            ActivationManager licenseActivationHelper = ProductLicense.ActivationManager();
            // The handler only writes each stage's waiting result back unchanged.
            licenseActivationHelper.NextStageEvent += LicenseActivationHelper_NextStageEvent;

            this.activateTokenSource = new CancellationTokenSource();

            try
            {
                IActivationOptions result = licenseActivationHelper.ActivateRemote(product, ActivationKey, this.activateTokenSource.Token, true);
                this.ProcessActivationResult(result);

                // The license manager's state decides success; the result's error code only
                // separates exit code 40 from 3.
                return this.GetActivationCode(result.ErrorCode);
            }
            finally
            {
                // Cleared even when activation throws, so a later CancelAsync call becomes a
                // no-op.
                this.activateTokenSource = null;
            }
        }

        public IDictionary<string, string> GetArgumentsDescription()
        {
            return new Dictionary<string, string>
            {
                {ActivateParam, LicenseHelper.GetResourceString("ProductActivationCLIDescription")}
            };
        }

        public IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType formatType)
        {
            return new Dictionary<string, string>
            {
                {KeyOption, LicenseHelper.GetResourceString("ProductActivationCLIKeyDescription") },
                {"exitcodes", LicenseHelper.TryGetResourceString(typeof(ErrorsRes.ToolsCenterUsage),  "CmdLineListOfPossibleExit") }
            };
        }

        public string GetSamples(string argumentName, string optionName, CommandLineOutputFormatType formatType)
        {
            return LicenseHelper.GetResourceString("ProductActivationCLIExample");
        }

        public List<ExitCodeInfo> GetExitCodes()
        {
            // Of these codes, GetActivationCode produces 0, 3 and 40.
            return new List<ExitCodeInfo>
            {
                new ExitCodeInfo(0, LicenseHelper.GetResourceString("ExitCodeDescriptionActivationSuccess")),
                new ExitCodeInfo(3, LicenseHelper.GetResourceString("ExitCodeDescriptionActivationFailed")),
                new ExitCodeInfo(10, LicenseHelper.TryGetResourceString(typeof(ErrorsRes.ToolsCenterUsage), "ErrorCodesUsageError")),
                new ExitCodeInfo(40, LicenseHelper.GetResourceString("ExitCodeDescriptionCantConnectActivationServer")),
            };
        }

        public void ValidateCommamdLine(ICommandLine commandLine)
        {
            // Takes the first option whose name equals "key" (ordinal, case-sensitive); its Value
            // becomes the key, or null when the option is missing.
            var option = commandLine.Options.Where(o => o.Name == ActivateCommandLineProvider.KeyOption).FirstOrDefault();
            this.ActivationKey = option?.Value;

            // The key is assigned before this check, so ActivationKey is already null when the
            // exception is thrown.
            if (option == null)
                throw new Devart.Shell.Core.CommandLine.CommandLineUsageException(string.Format(
                    CultureInfo.CurrentCulture, ErrorsRes.CmdLineInvalidSwitch, ActivateCommandLineProvider.KeyOption));
        }

        void ProcessActivationResult(IActivationOptions result)
        {
            ILicenseOwner info = LicenseManager2.LicenseOwner();

            // Without a license owner the run is reported as an error even if the service reported
            // success; a success code then prints the invalid-license message instead of the
            // service message.
            if (info == null)
            {
                this.Output.WriteError(TrialRes.ErrorControl_lbErrorTitle_Text);
                if (result.ErrorCode != ActivationState.ActivationSuccess)
                    this.Output.WriteError(result.ErrorMessage);
                else
                    this.Output.WriteError(LicenseHelper.GetResourceString("ProductActivationInvalidLicense"));
                return;
            }

            this.Output.WriteSuccess(TrialRes.LicenseInformation_lbInfoLine1_Text);
            // Fills the resource template, using the invariant culture, with the owner's name as
            // "First Last" and the email.
            this.Output.WriteMessage(string.Format(CultureInfo.InvariantCulture, LicenseHelper.GetResourceString("ProductActivationUserInfo"),
                $"{info.FirstName} {info.LastName}",
                info.Email));
        }

        int GetActivationCode(ActivationState activationResult)
        {
            // Example: licensed and not needing activation gives 0 whatever the result code;
            // otherwise CannotFindServer gives 40, and every other state, including
            // ActivationSuccess, gives 3.
            if (LicenseManager2.Licensed && !LicenseManager2.NeedsActivation())
                return 0;
            else
            {
                if (activationResult == ActivationState.CannotFindServer)
                    return 40;
                return 3;
            }
        }

        void LicenseActivationHelper_NextStageEvent(object sender, ActivationInfo args)
        {
            // Sets the waiting result to the value it already holds.
            args.SetWaitingResult(args.GetWaitingResult());
        }
    }
}
