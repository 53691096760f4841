/*
 * Runs the "activate" command-line operation. DoWork checks that a key option is present,
 * initializes licensing for the shell's product and asks the license service to activate with that
 * key. It then prints the outcome and maps it to a process exit code. The service's confirmation
 * event is answered automatically with the key it carries, so no prompt appears. CancelAsync
 * cancels the token source, which exists only while DoWork runs. The help methods describe the
 * argument, its options, a sample and the listed exit codes 0, 3, 10 and 40.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using a;
using at;
using bs;
using cp;
using cx;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;
using ManualActivation;

namespace Devart.SytaTor.Trial.CommandLine
{
	[CommandLineProvider(ActivateParam)]
	public class ActivateCommandLineProvider : ICommandLineProvider, ITrialCommandLineProvider
	{
		public const string ActivateParam = "activate";
		public const string KeyOption = "key";

		/// <summary>
		/// Set only during DoWork and cleared in its finally block, so CancelAsync outside a run
		/// does nothing.
		/// </summary>
		private CancellationTokenSource waitHandle;
		private string ActivationKey { get; set; }
		private IOutput Output { get; set; }

		public string OperationDescription
		{
			get
			{
				return Resources.ProductActivationStart;
			}
		}

		public void CancelAsync()
		{
			this.waitHandle?.Cancel();
		}

		public void Initialize(IOutput output)
		{
			this.Output = output;
		}

		public int DoWork(ICommandLine commandLine)
		{
			// Must run first: it sets ActivationKey, which Activate reads below, and throws a
			// usage error when the key option is missing.
			this.ValidateCommamdLine(commandLine);
			var productInfo = ApplicationContext.GetShell().ProductInfo;
			ProductLicense.InitializeDevartLicense(productInfo);
			LicenseService serviceProvider = ProductLicense.CreateActivateLicenseServiceProvider();
			// Hooked before Activate so the service's confirmation request is answered without
			// user interaction.
			serviceProvider.ConfirmAsync += ServiceProviderConfirmAsync;
			try
			{
				this.waitHandle = new CancellationTokenSource();
				var activateStatus = serviceProvider.Activate(productInfo, this.ActivationKey, waitHandle.Token, true);
				this.DisplayResultMessages(activateStatus);
				// The exit code comes from the license state after the call, not only from the
				// returned error code.
				return this.ActivationCodeToExitCode(activateStatus.ErrorCode);
			}
			finally
			{
				this.waitHandle = null;
			}
		}

		public IDictionary<string, string> GetArgumentsDescription()
		{
			var dictionary = new Dictionary<string, string>();
			dictionary.Add(ActivateCommandLineProvider.ActivateParam, Resources.ProductActivationCLIDescription);
			return dictionary;
		}

		public IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType formatType)
		{
			var dictionary = new Dictionary<string, string>();
			dictionary.Add(ActivateCommandLineProvider.KeyOption, Resources.ProductActivationCLIKeyDescription);
			dictionary.Add(@"exitcodes", ErrorsRes.CmdLineListOfPossibleExit);
			return dictionary;
		}

		public string GetSamples(string argumentName, string optionName, CommandLineOutputFormatType formatType)
		{
			return Resources.ProductActivationCLIExample;
		}

		public List<ExitCodeInfo> GetExitCodes()
		{
			var list = new List<ExitCodeInfo>();
			list.Add(new ExitCodeInfo(0, Resources.ExitCodeDescriptionActivationSuccess));
			list.Add(new ExitCodeInfo(3, Resources.ExitCodeDescriptionActivationFailed));
			list.Add(new ExitCodeInfo(10, ErrorsRes.ErrorCodesUsageError));
			list.Add(new ExitCodeInfo(40, Resources.ExitCodeDescriptionCantConnectActivationServer));
			return list;
		}

		public void ValidateCommamdLine(ICommandLine commandLine)
		{
			// Only the first option named "key" is used; its Value may still be null or empty and
			// passes this check.
			var productKeyOption = commandLine.Options.Where(p => p.Name == KeyOption).FirstOrDefault();
			this.ActivationKey = productKeyOption?.Value;
			if (productKeyOption == null)
				throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, Devart.Shell.ErrorsRes.CmdLineInvalidSwitch, ActivateCommandLineProvider.KeyOption));
		}

		private void DisplayResultMessages(IManualActivation activateStatus)
		{
			// Success is judged by whether a license owner is now known, not by the error code:
			// with no owner, even a NoError status prints the invalid-license message.
			var currentLicenseOwner = LicenseState.GetCurrentLicenseOwner();
			if (currentLicenseOwner == null)
			{
				this.Output.WriteError(TrialRes.ErrorControl_lbErrorTitle_Text);
				if (activateStatus.ErrorCode != ActivationStatus.NoError)
					this.Output.WriteError(activateStatus.ErrorMessage);
				else
					this.Output.WriteError(Resources.ProductActivationInvalidLicense);

				return;
			}

			this.Output.WriteSuccess(TrialRes.LicenseInformation_lbInfoLine1_Text);
			this.Output.WriteMessage(string.Format(CultureInfo.InvariantCulture, Resources.ProductActivationUserInfo, (currentLicenseOwner.FirstName + " " + currentLicenseOwner.LastName), currentLicenseOwner.Email));
		}

		private int ActivationCodeToExitCode(ActivationStatus activateStatus)
		{
			// Any run that leaves the product unlicensed or in trial mode fails.
			// CannotConnectServer gives 40 and every other status, NoError included, gives 3. Only
			// a full, non-trial license gives 0.
			if (!LicenseState.Licensed || LicenseState.GetIsTrialModeActive())
			{
				if (activateStatus == ActivationStatus.CannotConnectServer)
					return 40;
				else
					return 3;
			}

			return 0;
		}

		private void ServiceProviderConfirmAsync(object sender, OperationEventArgs e)
		{
			// Confirms with the event's own activation key, not with ActivationKey.
			e.Confirm(e.ActivationKey);
		}
	}
}
