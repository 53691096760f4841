using System;
using System.Security.Cryptography;
using System.Text;
using Devart.Shell;

namespace Startup2
{
	internal class LicenseInitializer : ILicenseInitializer
	{
		private static aj.LicenseContext context;

		public void Initialize(aj.LicenseContext licenseContext)
		{
			context = licenseContext;
		}

		public string GetLicenseKey()
		{
			if (context == null)
			{
				return string.Empty;
			}
			return context.Store.GetKey(context.GetProductInfo());
		}

		public string GetHardwareId()
		{
			string machine = Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion.Platform;
			byte[] hash;
			using (SHA256 sha = SHA256.Create())
			{
				hash = sha.ComputeHash(Encoding.UTF8.GetBytes(machine));
			}
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < 12; i++)
			{
				if (i > 0 && i % 2 == 0)
				{
					builder.Append('-');
				}
				builder.Append(hash[i].ToString("X2"));
			}
			return builder.ToString();
		}
	}
}
