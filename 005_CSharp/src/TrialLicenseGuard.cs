using System;
using System.Runtime.CompilerServices;
using Devart.Common;
using Devart.SytaTor.Trial;
using Devart.Shell;

namespace Licensing2
{
	internal class TrialLicenseGuard : JFiWoCITTijOMxVhQly.LicenseCheckBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TrialLicenseGuard(Licensing.LicenseActivator e, IProductInfo o)
		{
			this.licenseActivator = e;
			this.productInfo = o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckEvaluation()
		{
			bool openActivationFormDialog = false;
			if (this.promptShown || ServiceManager.MainWindow.Handle == IntPtr.Zero)
			{
				return;
			}
			if (ProductLicense.ShowEvaluationFormMode == ShowEvaluationFormMode.Always)
			{
				openActivationFormDialog = (wkO5x2I5eSNZnwOqeYC.LicenseState.S74SY4q5bZ() || wkO5x2I5eSNZnwOqeYC.LicenseState.epPSuXOpfc());
			}
			else if (ProductLicense.ShowEvaluationFormMode == ShowEvaluationFormMode.WhenEvaluationExpired)
			{
				openActivationFormDialog = wkO5x2I5eSNZnwOqeYC.LicenseState.epPSuXOpfc();
			}
			if (openActivationFormDialog)
			{
				this.promptShown = true;
				ygp47W3T5PY0hMGqaNc.ExpressUpgradeDialog upgradeDialog = new ygp47W3T5PY0hMGqaNc.ExpressUpgradeDialog(this.productInfo);
				aQOSyfIPyYHWqZ63dfy.DialogPresenter.Gbyd7MU0lH(ServiceManager.MainWindow, upgradeDialog);
				if (upgradeDialog.UseExpress)
				{
					this.licenseActivator.GetLicenseHandler().ojoNl50sCf(true, this.productInfo);
					this.RestartAndCancel();
					return;
				}
			}
			else
			{
				int remindAtDays = 0;
				if (wkO5x2I5eSNZnwOqeYC.LicenseState.S74SY4q5bZ())
				{
					remindAtDays = ProductLicense.EvaluationDaysLeft;
				}
				if (remindAtDays > 0 && remindAtDays <= 5)
				{
					VIR3VTIKWGHOyU0ZIgp.LicenseNotifier.agGL1PBVI1().aulLtIHClD(remindAtDays);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetPrompt()
		{
			this.promptShown = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EnforceLicense(bool shouldExit)
		{
			if (this.promptShown || !wkO5x2I5eSNZnwOqeYC.LicenseState.S74SY4q5bZ())
			{
				string s = string.Empty;
				if (!wkO5x2I5eSNZnwOqeYC.LicenseState.S74SY4q5bZ())
				{
					s = mHG9IfIVlO5FyrhXgAg.LicenseFileLocator.jDIlSL00Tk(NKtf063k5Dl1PP5vwER.ResourceKeys.yLy0jABBpt(5738));
				}
				if (ProductLicense.TerminateProcess)
				{
					if (shouldExit)
					{
						this.RestartAndCancel();
					}
					UnsafeNativeMethods.TerminateProcess(UnsafeNativeMethods.GetCurrentProcess(), 20U);
					return;
				}
				else
				{
					OperationCanceledException ex = new OperationCanceledException(s);
					throw ex;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RestartAndCancel()
		{
			ServiceManager.Shell.Restart();
			OperationCanceledException ex = new OperationCanceledException();
			throw ex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasMainWindow()
		{
			return ServiceManager.MainWindow.Handle != IntPtr.Zero;
		}

		private bool promptShown;

		private Licensing.LicenseActivator licenseActivator;

		private IProductInfo productInfo;
	}
}
