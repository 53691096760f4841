/*
 * Runs the "deactivate" command-line operation. DoWork initializes licensing for the shell's
 * product and waits for the license service's deactivation results. It prints each failed result's
 * message, or one success message when none failed, then turns the results into an exit code. The
 * command takes no options, so validation is empty. CancelAsync cancels the token source, which
 * exists only while DoWork runs.
 */
using System.Collections.Generic;
using System.Threading;
using bs;
using bw;
using Devart.Shell;
using ProductModels;

namespace Devart.SytaTor.Trial.CommandLine
{
	[CommandLineProvider(DeactivateParam)]
	public class DeactivateCommandLineProvider : ICommandLineProvider, ITrialCommandLineProvider
	{
		public const string DeactivateParam = "deactivate";

		private CancellationTokenSource waitHandle;
		private IOutput Output { get; set; }

		public string OperationDescription
		{
			get
			{
				return Resources.ProductDeactivationStart;
			}
		}

		public void CancelAsync()
		{
			this.waitHandle?.Cancel();
		}

		public int DoWork(ICommandLine commandLine)
		{
			IProductInfo shell = ApplicationContext.GetShell().ProductInfo;
			ProductLicense.InitializeDevartLicense(shell);
			var deactivateServiceProvider = ProductLicense.CreateActivateLicenseServiceProvider();
			try
			{
				this.waitHandle = new CancellationTokenSource();
				// Reads Result, so DoWork returns only after deactivation has produced its
				// results.
				IProductModel[] list = deactivateServiceProvider.DeactivateAsync(shell, waitHandle.Token).Result;
				this.ShowDeactivationResult(list);
				return GetExitCodeForDeactivationResult(list);
			}
			finally
			{
				this.waitHandle = null;
			}
		}

		public IDictionary<string, string> GetArgumentsDescription()
		{
			var dictionary = new Dictionary<string, string>();
			dictionary.Add(DeactivateCommandLineProvider.DeactivateParam, Resources.ProductDeactivationCLIDescription);
			return dictionary;
		}

		public IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType formatType)
		{
			var dictionary = new Dictionary<string, string>();
			dictionary.Add(@"exitcodes", ErrorsRes.CmdLineListOfPossibleExit);
			return dictionary;
		}

		public string GetSamples(string argumentName, string optionName, CommandLineOutputFormatType formatType)
		{
			return Resources.ProductDeactivationCLIExample;
		}

		public List<ExitCodeInfo> GetExitCodes()
		{
			var list = new List<ExitCodeInfo>();
			list.Add(new ExitCodeInfo(0, Resources.ExitCodeDescriptionDeactivateSuccess));
			list.Add(new ExitCodeInfo(3, Resources.ExitCodeDescriptionDeactivationFailed));
			list.Add(new ExitCodeInfo(40, Resources.ExitCodeDescriptionCantConnectToDeactivationServer));
			list.Add(new ExitCodeInfo(41, Resources.ExitCodeDescriptionCannotDeleteLicensesFile));
			return list;
		}

		public void Initialize(IOutput output)
		{
			this.Output = output;
		}

		public void ValidateCommamdLine(ICommandLine cmd)
		{
		}

		private void ShowDeactivationResult(IProductModel[] responses)
		{
			bool hasErrors = false;
			foreach (var response in responses)
			{
				// A NoLicenseToDeactivate result also counts here and prints its message, even
				// though it maps to exit code 0.
				if (response.ErrorCode != ActivationErrorCode.NoError)
				{
					hasErrors = true;
					this.Output.WriteError(response.ErrorMessage);
				}
			}

			if (hasErrors == false)
				this.Output.WriteSuccess(Resources.ProductDeactivationSuccess);
		}

		private static int GetExitCodeForDeactivationResult(IProductModel[] responses)
		{
			// Only the first failing result decides the code. For example, results
			// [NoLicenseToDeactivate, CannotConnectServer] give 0, because the first one returns
			// at once.
			foreach (IProductModel response2 in responses)
			{
				if (response2.ErrorCode != ActivationErrorCode.NoError)
				{
					switch (response2.ErrorCode)
					{
						case ActivationErrorCode.CanNotDeactivate:
							{
								return 41;
							}
						case ActivationErrorCode.CannotConnectServer:
							{
								return 40;
							}
						case ActivationErrorCode.NoLicenseToDeactivate:
							{
								return 0;
							}
						default:
							{
								return 3;
							}
					}
				}
			}

			return 0;
		}
	}
}
