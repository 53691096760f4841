using System;
using Licensing;
using TrialNotices;

namespace Handlers
{
	internal class LicenseHandler : ILicenseHandler
	{
		private const int SubscriptionNoticeDays = 14;

		public void Apply(ILicenseInfo2 license)
		{
			if (!license.Licensed || license.Owner == null)
			{
				return;
			}
			if (license.Owner.SubscriptionExpired)
			{
				TrialNotifier.Instance().ShowSubscriptionExpiredNotice();
			}
			else if (license.Owner.SubscriptionExpirationDate.Date <= DateTime.Today.AddDays(SubscriptionNoticeDays))
			{
				TrialNotifier.Instance().ShowSubscriptionExpiringNotice();
			}
		}
	}
}
