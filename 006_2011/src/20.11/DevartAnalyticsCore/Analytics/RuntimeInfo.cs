/*
 * Supplies the user id and the default write key for analytics.
 */
using System;

namespace Devart.AnalyticsCore.Internals
{
	internal static class RuntimeInfo
	{
		private static bool IsInternalDomain()
		{
			return Environment.UserDomainName.ToUpperInvariant().Equals("EXAMPLECORP", StringComparison.Ordinal);
		}

		public static string GetWriteKey()
		{
			// The choice depends only on the Windows domain name, compared upper-cased and
			// ordinally.
			return !IsInternalDomain() ? "<SEGMENT_WRITE_KEY>" : "<SEGMENT_INTERNAL_WRITE_KEY>";
		}
		
		public static string GetUserSid()
		{
			try
			{
				return System.Security.Principal.WindowsIdentity.GetCurrent().User.Value;
			}
			catch (NotImplementedException)
			{
				// Falls back to the account name when the SID is unavailable.
				return System.Security.Principal.WindowsIdentity.GetCurrent().Name;
			}
		}
	}
}
