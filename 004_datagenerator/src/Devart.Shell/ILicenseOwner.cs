using System;

namespace Devart.Shell
{
	public interface ILicenseOwner
	{
		string FirstName { get; }

		string LastName { get; }

		string Email { get; }

		DateTime SubscriptionExpirationDate { get; }

		bool SubscriptionExpired { get; }
	}
}
