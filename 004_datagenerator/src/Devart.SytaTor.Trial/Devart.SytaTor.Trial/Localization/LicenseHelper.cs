/*
 * Collects string helpers for licensing. It provides resource lookups that fall back to an empty
 * string, file names and version keys built from a product's name and version, two-letter acronyms
 * from name parts, and the trial status message. The resource type used by GetResourceString is
 * resolved once in the static constructor and shared by all later calls.
 */
using System;
using Devart.SytaTor.Trial;
using Devart.Shell;
using Reflection.Metadata;
namespace LicenseHelpers
{
	internal static class LicenseHelper
	{
		private static readonly Type systemResourceType;
		internal static string GetResourceString(string key)
		{
			return TryGetResourceString(systemResourceType, key);
		}
		internal static string TryGetResourceString(Type resType, string key)
		{
			try
			{
				// Any exception during the lookup yields an empty string instead of propagating.
				return new StringResourceAttribute(resType, key).GetValue();
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}
		internal static string BuildLicenseFileName(IProductInfo product)
		{
			string productName = product.GetString(ProductInfoString.Name).ToLowerInvariant();
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(20);
			// Splitting on single spaces yields empty entries for repeated spaces, which the
			// length check skips. For the name "Sample Data Tool", edition "Trial" and version
			// 2.5, the result is "sdt_trial_2_5.lic".
			string[] parts = productName.Split(' ');
			string[] array = parts;
			foreach (string s in array)
			{
				if (s.Length <= 0)
				{
					continue;
				}
				if (s != " ")
				{
					stringBuilder.Append(s[0]);
				}
			}
			stringBuilder.Append("_").Append(product.GetString(ProductInfoString.Edition).ToLower());
			stringBuilder.Append("_").Append(product.Version.Major);
			stringBuilder.Append("_").Append(product.Version.Minor);
			stringBuilder.Append(".lic");
			return stringBuilder.ToString();
		}
		internal static string GetBestAcronym(string firstName, string lastName)
		{
			string f1 = firstName.ToUpper();
			string l1 = lastName.ToUpper();
			string fl = GetAcronym(f1, l1);
			if (fl.Length == 2)
			{
				return fl;
			}
			string lf = GetAcronym(l1, f1);
			if (lf.Length == 2)
			{
				return lf;
			}
			if (fl.Length > lf.Length)
			{
				return fl;
			}
			return lf;
		}
		internal static string GetTrialMessage(bool active)
		{
			if (!active)
			{
				return GetResourceString("ProductActivationTrialExpired");
			}
			// If the looked-up format string is empty, the message is empty too.
			return string.Format(GetResourceString("TrialDaysLeft"), ProductLicense.EvaluationDaysLeft);
		}
		internal static string BuildVersionKey(IProductInfo product)
		{
			// Uses the same initials as BuildLicenseFileName but without edition or extension:
			// "Sample Data Tool" 2.5 gives "sdt_2_5".
			string productName = product.GetString(ProductInfoString.Name).ToLowerInvariant();
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(20);
			string[] parts = productName.Split(' ');
			foreach (string s in parts)
			{
				if (s.Length > 0)
				{
					if (s != " ")
					{
						stringBuilder.Append(s[0]);
					}
				}
			}
			stringBuilder.Append("_").Append(product.Version.Major);
			stringBuilder.Append("_").Append(product.Version.Minor);
			return stringBuilder.ToString();
		}
		private static string GetAcronym(string f1, string l1)
		{
			string result = string.Empty;
			if (!string.IsNullOrEmpty(f1))
			{
				result += f1[0].ToString();
				if (!string.IsNullOrEmpty(l1))
				{
					result += l1[0].ToString();
				}
				else
				{
					// When the second part is empty, the second letter comes from the first part's
					// second word, or else its second character: "ALPHA BETA" gives "AB", and
					// "ALPHA" gives "AL".
					string[] parts = f1.Split(' ');
					if (parts.Length > 1 && parts[1].Length > 0)
					{
						result += parts[1][0].ToString();
					}
					else if (f1.Length > 1)
					{
						result += f1[1].ToString();
					}
				}
			}
			return result;
		}
		static LicenseHelper()
		{
			// Runs once before the class is first used, so every GetResourceString call shares
			// this type.
			systemResourceType = Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777322));
		}
	}
}
