/*
 * Builds license file names and paths for a product. The name starts with an acronym from the
 * lower-cased product name plus the major and minor version, e.g. "alpha beta" version 2.1 gives
 * "ab_2_1". LicenseFileName adds the id and ".lic", giving "ab_2_1_x.lic" for id "x".
 */
namespace LicenseFiles
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Text;

	internal static class LicenseFileNames
	{
		private static string evalLicenseFile = "eval.license";

		private static string testLicenseFile = "test.license";

		internal static string ProductFilePrefix(Devart.Shell.IProductInfo product)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(ProductAcronym(product));
			stringBuilder.Append("_").Append(product.Version.Major);
			stringBuilder.Append("_").Append(product.Version.Minor);
			return stringBuilder.ToString();
		}

		internal static string LicenseFileName(Devart.Shell.IProductInfo product, string customisationID)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(ProductFilePrefix(product));
			stringBuilder.Append("_").Append(customisationID);
			stringBuilder.Append(".lic");
			return stringBuilder.ToString();
		}

		internal static string LicenseDirectory(Devart.Shell.IProductInfo product)
		{
			// Reads the directory from ProductLicense's context, so InitializeServices must have
			// run first.
			return Devart.SytaTor.Trial.ProductLicense.LicenseContext().ana();
		}

		internal static string ExistingLicenseFile()
		{
			// Prefers test.license beside the executing assembly. Otherwise it returns the
			// eval.license path without checking that it exists; ValidateCore makes that check.
			string directoryName = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			string path = testLicenseFile;
			string testPath = Path.Combine(directoryName, path);

			if (System.IO.File.Exists(testPath))
			{
				return testPath;
			}
			return System.IO.Path.Combine(directoryName, evalLicenseFile);
		}

		internal static string LicenseFilePath(Devart.Shell.IProductInfo product, string customisationID)
		{
			return System.IO.Path.Combine(LicenseDirectory(product), LicenseFileName(product, customisationID));
		}

		internal static string ProductAcronym(Devart.Shell.IProductInfo product)
		{
			string name = product.GetString(Devart.Shell.ProductInfoString.ProductName).ToLowerInvariant();
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(20);
			string[] words = name.Split(new char[]
			{
				' '
			});
			for (int i = 0; i < words.Length; i++)
			{
				string word = words[i];
				// Splitting on single spaces yields empty entries for doubled spaces. These are
				// skipped, so "a  b" still gives "ab".
				if (word.Length > 0 && word != " ")
				{
					stringBuilder.Append(word[0]);
				}
			}
			return stringBuilder.ToString();
		}
	}
}
