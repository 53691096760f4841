using System;
using System.Drawing;

namespace Devart.Shell
{
	public class LicenseInfoEventArgs : EventArgs
	{
		public LicenseInfoEventArgs(string user, string email, string subscriptionText, bool subscriptionExpired, bool isLicensed, Lazy<Image> image, Lazy<Image> imageCircle, bool needsAttention, string storeUrl)
		{
			User = user;
			Email = email;
			SubscriptionText = subscriptionText;
			SubscriptionExpired = subscriptionExpired;
			IsLicensed = isLicensed;
			Image = image;
			ImageCircle = imageCircle;
			NeedsAttention = needsAttention;
			StoreUrl = storeUrl;
		}

		public string User { get; private set; }

		public string Email { get; private set; }

		public string SubscriptionText { get; private set; }

		public bool SubscriptionExpired { get; private set; }

		public bool IsLicensed { get; private set; }

		public Lazy<Image> Image { get; private set; }

		public Lazy<Image> ImageCircle { get; private set; }

		public bool NeedsAttention { get; private set; }

		public string StoreUrl { get; private set; }
	}
}
