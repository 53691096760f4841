using System;
using Devart.Shell;

namespace eb
{
	internal class LicenseOwner : ILicenseOwner
	{
		public LicenseOwner(string firstName, string lastName, string email, DateTime subscriptionExpirationDate)
		{
			FirstName = firstName;
			LastName = lastName;
			Email = email;
			SubscriptionExpirationDate = subscriptionExpirationDate;
		}

		public string FirstName { get; private set; }

		public string LastName { get; private set; }

		public string Email { get; private set; }

		public DateTime SubscriptionExpirationDate { get; private set; }

		public bool SubscriptionExpired
		{
			get { return DateTime.Today > SubscriptionExpirationDate.Date; }
		}
	}
}
