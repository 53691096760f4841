/*
 * Decides whether to show the evaluation prompt and a days-left notice, and stores the prompt's
 * result in licenseApplied. CheckLicense does nothing once licenseApplied is true or when
 * showEvaluation is false. ResetLicenseFlag clears the flag so that the next check can prompt
 * again. ShutdownApplication returns quietly only when licenseApplied is false and TrialStatus
 * allows usage; in every other case it either kills the process or throws.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using Devart.Common;
using Devart.SytaTor.Trial;
using Devart.Shell;
using EvaluationUI;
using LicenseChecking;
using Notifications;
using TrialState;

namespace TrialEvaluation
{
	internal class TrialChecker : LicenseCheckerBase
	{
		private bool licenseApplied;

		/// <summary>
		/// Holds the owner and product so that the prompt can run as a parameterless Action on the
		/// synchronizing thread.
		/// </summary>
		private sealed class InvokeState
		{
			public TrialChecker owner;
			public IProductInfo product;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void ApplyLicense()
			{
				// The result is written back to the owner's flag, which is what CheckLicense and
				// ShutdownApplication read afterwards.
				this.owner.licenseApplied = EvaluationPrompt.Show(this.product);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckLicense(IProductInfo product, bool showEvaluation)
		{
			TrialChecker.InvokeState state = new TrialChecker.InvokeState();
			state.owner = this;
			state.product = product;
			bool applied = this.licenseApplied;
			if (!applied)
			{
				bool flag = showEvaluation;
				if (flag)
				{
					bool flag2 = LicenseUtils.ShowEvaluationForm || TrialStatus.IsEvaluationRequired();
					if (flag2)
					{
						ISynchronizeInvoke syncInvoke = ServiceManager.SyncInvoke;
						// When the caller is on another thread, ISynchronizeInvoke.Invoke runs the
						// prompt on the owning thread and blocks until it finishes; if SyncInvoke
						// is null, the prompt runs directly.
						bool flag3 = syncInvoke != null && syncInvoke.InvokeRequired;
						if (flag3)
						{
							ServiceManager.SyncInvoke.Invoke(new Action(state.ApplyLicense), null);
						}
						else
						{
							this.licenseApplied = EvaluationPrompt.Show(state.product);
						}
					}
					int num = LicenseUtils.GetDaysLeft();
					// This runs whether or not the prompt was shown. For example, 3 days left
					// shows the notice, while 0 or 6 do not.
					bool flag4 = !LicenseUtils.ShowEvaluationForm && num > 0 && num <= 5;
					if (flag4)
					{
						TrialNotifier.GetInstance().ShowDaysLeft(num);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetLicenseFlag()
		{
			this.licenseApplied = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShutdownApplication(string reason)
		{
			bool flag = !this.licenseApplied && TrialStatus.IsUsageAllowed();
			if (!flag)
			{
				// The message stays empty when no reason is given.
				string message = string.Empty;
				bool flag2 = !string.IsNullOrEmpty(reason);
				if (flag2)
				{
					message = LicenseUtils.FormatMessage(reason);
				}
				bool terminateProcess = LicenseUtils.TerminateProcess;
				if (terminateProcess)
				{
					// The process ends with exit code 20, and no exception reaches the caller.
					UnsafeNativeMethods.TerminateProcess(UnsafeNativeMethods.GetCurrentProcess(), 20U);
				}
				else
				{
					throw new OperationCanceledException(message);
				}
			}
		}
	}
}
