/*
 * Holds process-wide license state in static fields and derives the product's license status from
 * it. SetLicense stores the license and applies a handler from the licensing factory. SetCulture
 * records the culture that the stored license is checked against. GetLicenseState tests the
 * license in a fixed order and returns the first failure, and Licensed is true only when that
 * result is None. Most accessors return an empty string, zero or null while no license is set.
 */
using System;
using System.Collections.Generic;
using Common;
using Devart.Shell;
using eo;
using Factories;
using k;
using Licensing;
using Startup2;
namespace LicenseManagement
{
	internal static class LicenseManager2
	{
		private static string _cultureName;
		private static ILicenseInfo2 _license;
		public static bool NeedsActivation()
		{
			// True when no license is set or the stored license reports IsActivated;
			// GetLicenseState uses this to choose the culture check over the subscription and
			// hardware checks.
			return License == null || License.IsActivated();
		}
		public static string HardwareID
		{
			get
			{
				// The initializer is resolved on every read rather than stored here.
				return ServiceFactory.Resolve<ILicenseInitializer>(Array.Empty<object>()).GetHardwareId();
			}
		}
		public static string LicenseNumber
		{
			get
			{
				if (License != null)
				{
					// Reads the number from the plugin data entry "License", returning an empty
					// string when that key is absent.
					IDictionary<object, object> pluginData = License.GetPluginData();
					if (!pluginData.ContainsKey("License"))
					{
						return string.Empty;
					}
					return pluginData["License"].ToString();
				}
				return string.Empty;
			}
		}
		public static ILicenseInfo2 License
		{
			get
			{
				return _license;
			}
			private set
			{
				_license = value;
			}
		}
		public static string LicenseEdition()
		{
			if (License != null)
			{
				return License.Edition;
			}
			return string.Empty;
		}
		public static string GetCulture()
		{
			return _cultureName;
		}
		public static void SetCulture(string value)
		{
			_cultureName = value;
		}
		public static bool Licensed
		{
			get
			{
				return GetLicenseState() == LicenseType.None;
			}
		}
		public static int DaysLeft()
		{
			if (License != null)
			{
				return License.GetLicenseLevel();
			}
			return 0;
		}
		public static bool IsLicenseInvalid()
		{
			return License != null && License.IsActivated() && !License.Licensed;
		}
		public static int SeatCount()
		{
			if (License != null)
			{
				return License.GetDaysLeft();
			}
			return 0;
		}
		public static ILicenseOwner LicenseOwner()
		{
			if (License != null)
			{
				return License.Owner;
			}
			return null;
		}
		public static bool IsSubscriptionLicense()
		{
			return License != null && License.Type == LicenseKind.Subscription;
		}
		public static LicenseType GetLicenseState()
		{
			// The first failing check decides, in this order: no license, not licensed, then only
			// a culture match for an activated license, otherwise subscription expiry and then a
			// hardware match.
			if (License == null)
			{
				return LicenseType.WrongLicenseType;
			}
			if (!License.Licensed)
			{
				return LicenseType.InvalidLicenseKey;
			}
			if (NeedsActivation())
			{
				if (!IsValidCulture())
				{
					return LicenseType.CultureChanged;
				}
				return LicenseType.None;
			}
			// Expiry is tested only for licenses whose Type is not Subscription, using the owner's
			// SubscriptionExpired flag.
			if (!IsSubscriptionLicense() && LicenseOwner().SubscriptionExpired)
			{
				return LicenseType.SubscriptionExpired;
			}
			if (!IsValidMachine())
			{
				return LicenseType.HardwareChanged;
			}
			return LicenseType.None;
		}
		public static void SetLicense(ILicenseInfo2 license)
		{
			License = license;
			if (License != null)
			{
				// A null license just clears the stored one; only a non-null license gets a
				// handler created and applied.
				ServiceFactory.Resolve<ILicenseFactory>(Array.Empty<object>()).CreateHandler(license).Apply(License);
			}
		}
		private static bool IsValidMachine()
		{
			return HardwareID == License.HardwareID;
		}
		private static bool IsValidCulture()
		{
			bool result = false;
			if (License.GetPluginData().ContainsKey("Culture"))
			{
				// Compared case-insensitively with the invariant culture, so "en-us" matches
				// "EN-US"; a missing Culture entry or a null recorded culture gives false.
				result = string.Compare(License.GetPluginData()["Culture"].ToString(), GetCulture(), StringComparison.InvariantCultureIgnoreCase) == 0;
			}
			return result;
		}
	}
}
