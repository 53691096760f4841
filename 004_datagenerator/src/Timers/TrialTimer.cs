using System;
using System.Threading;
using Devart.Shell;
using Devart.SytaTor.Trial;
using LicenseManagement;
using TrialNotices;

namespace Timers
{
	internal class TrialTimer : ITrialTimer
	{
		private const int TrialNoticeDays = 5;

		private static readonly TimeSpan CheckPeriod = TimeSpan.FromHours(1);

		private readonly g.ActivationManager manager;

		private readonly IProductInfo product;

		private readonly ProductStates.IProductStore store;

		private readonly bool terminateProcess;

		private readonly bool publishAvatar;

		private Timer timer;

		public TrialTimer(g.ActivationManager manager, IProductInfo product, ProductStates.IProductStore store, bool terminateProcess, bool publishAvatar)
		{
			this.manager = manager;
			this.product = product;
			this.store = store;
			this.terminateProcess = terminateProcess;
			this.publishAvatar = publishAvatar;
		}

		public bool CanStart()
		{
			return LicenseManager2.NeedsActivation() && LicenseManager2.Licensed && !store.IsEnabled(product);
		}

		public bool CanStop()
		{
			return LicenseManager2.Licensed && !LicenseManager2.NeedsActivation();
		}

		public bool CanRestart()
		{
			return publishAvatar && LicenseManager2.LicenseOwner() != null;
		}

		public void Start()
		{
			if (timer == null)
			{
				ShowTrialNotice();
				timer = new Timer(OnTimer, null, CheckPeriod, CheckPeriod);
			}
		}

		public void Stop()
		{
			if (timer != null)
			{
				timer.Dispose();
				timer = null;
			}
		}

		public void Restart(bool force = false)
		{
			if (LicenseManager2.Licensed)
			{
				return;
			}
			string text = ProductLicense.EvaluationText;
			if (ProductLicense.ShowEvaluationFormMode != ShowEvaluationFormMode.Never)
			{
				AppServices.ServiceHub.MessageService()?.ShowWarning(AppServices.ServiceHub.MainWindow(), text);
			}
			if (terminateProcess && !force)
			{
				throw new OperationCanceledException(text);
			}
		}

		private void OnTimer(object state)
		{
			manager.aqy(product);
			ShowTrialNotice();
		}

		private void ShowTrialNotice()
		{
			if (!LicenseManager2.NeedsActivation() || !LicenseManager2.Licensed)
			{
				return;
			}
			int daysLeft = ProductLicense.EvaluationDaysLeft;
			if (daysLeft <= TrialNoticeDays)
			{
				TrialNotifier.Instance().ShowTrialExpiresNotice(daysLeft);
			}
		}
	}
}
