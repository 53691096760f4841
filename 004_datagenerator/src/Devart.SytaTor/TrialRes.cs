namespace Devart.SytaTor
{
	public static class TrialRes
	{
		public static string NotificationLicenseExpiresIn
		{
			get { return "The trial period expires in {0} days. Buy a license or activate the product."; }
		}

		public static string NotificationLicenseExpiresInExpressAllowed
		{
			get { return "The trial period expires in {0} days. After that, the product turns into the free Express edition."; }
		}

		public static string NotificationSubscriptionExpired
		{
			get { return "Your subscription has expired. Renew it to keep getting updates and support."; }
		}

		public static string NotificationSubscriptionExpires
		{
			get { return "Your subscription expires soon. Renew it to keep getting updates and support."; }
		}

		public static string ProductActivationCannotFindServer
		{
			get { return "Cannot connect to the activation server. Check the connection or activate the product manually."; }
		}

		public static string ProductActivationLicenseFileNotFound
		{
			get { return "The license file was not found next to the application. Reinstall the product."; }
		}

		public static string ProductActivationRestart
		{
			get { return "Restart the application to apply the new license."; }
		}

		public static string ProductActivationSubscription
		{
			get { return "Subscription expires on {0}"; }
		}

		public static string ProductActivationSubscriptionExpired
		{
			get { return "Subscription expired"; }
		}

		public static string ProductActivationTrialExpired
		{
			get { return "The trial period has expired."; }
		}

		public static string TrialDaysLeft
		{
			get { return "Trial: {0} days left"; }
		}
	}
}
