namespace Devart.SytaTor
{
	public static class TrialRes
	{
		public static string CommandLineProductActivationNoAvailableSlots
		{
			get { return "There are no free activations left for {0}. Deactivate the product on another computer and try again."; }
		}

		public static string ErrorControl_lbErrorTitle_Text
		{
			get { return "The product was not activated."; }
		}

		public static string ExitCodeDescriptionActivationFailed
		{
			get { return "The product activation failed."; }
		}

		public static string ExitCodeDescriptionActivationSuccess
		{
			get { return "The product was activated."; }
		}

		public static string ExitCodeDescriptionCannotDeleteLicensesFile
		{
			get { return "The license files cannot be deleted."; }
		}

		public static string ExitCodeDescriptionCantConnectActivationServer
		{
			get { return "Cannot connect to the activation server."; }
		}

		public static string ExitCodeDescriptionCantConnectToDeactivationServer
		{
			get { return "Cannot connect to the deactivation server."; }
		}

		public static string ExitCodeDescriptionDeactivateSuccess
		{
			get { return "The product was deactivated."; }
		}

		public static string ExitCodeDescriptionDeactivationFailed
		{
			get { return "The product deactivation failed."; }
		}

		public static string LicenseInformation_lbInfoLine1_Text
		{
			get { return "The product is activated."; }
		}

		public static string NotificationLicenseExpiresIn
		{
			get { return "The trial period expires in {0} days. <href=buy>Buy a license</href> or <href=activate>activate the product</href>."; }
		}

		public static string NotificationLicenseExpiresInExpressAllowed
		{
			get { return "The trial period expires in {0} days. After that, the product turns into the free Express edition. <href=buy>Buy a license</href> or <href=activate>activate the product</href>."; }
		}

		public static string NotificationSubscriptionExpired
		{
			get { return "Your subscription has expired. <href=renew>Renew it</href> to keep getting updates and support."; }
		}

		public static string NotificationSubscriptionExpires
		{
			get { return "Your subscription expires soon. <href=renew>Renew it</href> to keep getting updates and support."; }
		}

		public static string ProductActivationCannotFindServer
		{
			get { return "Cannot connect to the activation server. Check the connection or activate the product manually."; }
		}

		public static string ProductActivationCLIDescription
		{
			get { return "Activates the product with an activation key."; }
		}

		public static string ProductActivationCLIExample
		{
			get { return "/activate /key:<activation key>"; }
		}

		public static string ProductActivationCLIKeyDescription
		{
			get { return "The activation key of the product."; }
		}

		public static string ProductActivationExpiredLicenseNumber
		{
			get { return "The activation key has expired."; }
		}

		public static string ProductActivationInvalidLicense
		{
			get { return "The license is not valid."; }
		}

		public static string ProductActivationInvalidLicenseNumber
		{
			get { return "The activation key is not valid."; }
		}

		public static string ProductActivationInvalidVersion
		{
			get { return "The activation key is not valid for version {0}."; }
		}

		public static string ProductActivationLicenseFileNotFound
		{
			get { return "The license file was not found next to the application. Reinstall the product."; }
		}

		public static string ProductActivationNoAvailableSlots
		{
			get { return "There are no free activations left for {0}. Deactivate the product on another computer or write to {1}."; }
		}

		public static string ProductActivationNoMasterKey
		{
			get { return "The activation key has no master key. Contact the support."; }
		}

		public static string ProductActivationRestart
		{
			get { return "Restart the application to apply the new license."; }
		}

		public static string ProductActivationStart
		{
			get { return "Activating the product..."; }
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

		public static string ProductActivationUserInfo
		{
			get { return "Licensed to {0} ({1})"; }
		}

		public static string ProductDeactivationCLIDescription
		{
			get { return "Deactivates the product on this computer."; }
		}

		public static string ProductDeactivationCLIExample
		{
			get { return "/deactivate"; }
		}

		public static string ProductDeactivationNoLicenseToDeactivate
		{
			get { return "There is no license to deactivate."; }
		}

		public static string ProductDeactivationStart
		{
			get { return "Deactivating the product..."; }
		}

		public static string ManualActivationControl_btCopy_Text
		{
			get { return "Copy &To Clipboard"; }
		}

		public static string ManualActivationControl_btCopy_ToolTip
		{
			get { return "Copy activation request to clipboard"; }
		}

		public static string ManualActivationControl_btLoad_Text
		{
			get { return "&Load License..."; }
		}

		public static string ManualActivationControl_btLoad_ToolTip
		{
			get { return "Load license from file"; }
		}

		public static string ManualActivationControl_btSave_Text
		{
			get { return "&Save To File..."; }
		}

		public static string ManualActivationControl_btSave_ToolTip
		{
			get { return "Save activation request to file"; }
		}

		public static string ManualActivationControl_lbStep1_Text
		{
			get { return "Copy the text in the box below and paste it into the <href=http://activation.example/activate-product.html>Manual Activation Page</href>."; }
		}

		public static string ManualActivationControl_lbStep2_Text
		{
			get { return "Upload the license file that you got on the Manual Activation Page."; }
		}

		public static string ProductDeactivationSuccess
		{
			get { return "The product was deactivated."; }
		}

		public static string TrialDaysLeft
		{
			get { return "Trial: {0} days left"; }
		}
	}
}
