/*
 * Deactivates licenses stored on this machine. It first handles the requested product: it finds
 * every hardware ID in that product's license file names, deletes each matching file and asks the
 * license server to deactivate it. When the context's shared license file exists, it then deletes
 * the local files of each other product listed there, without contacting the server. A failure
 * does not stop the loop. Each hardware ID yields a ProductCheckResult that records any error code
 * and message, and the caller receives all results in one array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Threading;
using aw;
using bk;
using bw;
using ch;
using cl;
using cw;
using Devart.SytaTor.Trial.CommandLine;
using Devart.Shell;
using LicenseResults;
using ProductCatalog;
using ProductModels;
using v;

namespace Deactivation
{
	internal class ProductDeactivator : IProductCatalog
	{
		public IProductModel[] Deactivate(LicenseContext context, IProductInfo productInfo, string serverPath, string clientInfo, CancellationToken cancelToken)
		{
			var results = new List<ProductCheckResult>();
			// Only the requested product is deactivated on the server; the other products below
			// pass false.
			results.AddRange(this.DeactivateProduct(context, productInfo, serverPath, clientInfo, cancelToken, true));
			if (!string.IsNullOrEmpty(context.LicenseFilePath) && File.Exists(context.LicenseFilePath))
			{
				results.AddRange(this.DeactivateOtherProducts(context, productInfo, serverPath, clientInfo, cancelToken));
			}

			return results.ToArray();
		}

		private ProductCheckResult[] DeactivateProduct(LicenseContext context, IProductInfo productInfo, string serverPath, string clientInfo, CancellationToken cancelToken, bool deactivateOnServer = true)
		{
			string[] hardwareIds = this.GetHardwareIds(context, productInfo);
			var results = new List<ProductCheckResult>();
			// With no license files found, this returns one result with NoLicenseToDeactivate and
			// an empty hardware ID, so callers always get at least one entry.
			if (hardwareIds.Length == 0)
			{
				var emptyResult = new ProductCheckResult(productInfo, string.Empty);
				emptyResult.ErrorCode = ActivationErrorCode.NoLicenseToDeactivate;
				emptyResult.ErrorMessage = GetErrorMessage(ActivationErrorCode.NoLicenseToDeactivate, null);
				results.Add(emptyResult);
				return results.ToArray();
			}

			foreach (string hardwareId in hardwareIds)
			{
				cancelToken.ThrowIfCancellationRequested();
				var result = new ProductCheckResult(productInfo, hardwareId);
				results.Add(result);
				// The local file is deleted before the server call. A delete error is recorded,
				// but the server call still runs and can overwrite that error with its own.
				this.DeleteLicenseFile(productInfo, result);
				if (deactivateOnServer)
				{
					try
					{
						new LicenseClient().Deactivate(context, serverPath, hardwareId, clientInfo, cancelToken);
					}
					catch (LicenseException ex)
					{
						// A cancelled server call leaves the result's error unset; the
						// cancellation check at the top of the next iteration then throws.
						if (!(ex.InnerException is OperationCanceledException))
						{
							result.ErrorCode = GetErrorCode(ex);
							result.ErrorMessage = GetErrorMessage(result.ErrorCode, ex);
						}
					}
				}
			}

			return results.ToArray();
		}

		private string[] GetHardwareIds(LicenseContext context, IProductInfo productInfo)
		{
			string licenseFolder = context.LicenseFolder;
			string searchPattern = ResourceStrings.GetLicenseFilePrefix(productInfo) + "*";
			string[] files = Directory.GetFiles(licenseFolder, searchPattern);
			// The set drops duplicates: two files carrying the same hardware ID yield one entry.
			var hardwareIds = new HashSet<string>();
			foreach (string file in files)
			{
				string hardwareId = GetHardwareId(file);
				if (hardwareId != null)
				{
					hardwareIds.Add(hardwareId);
				}
			}

			return hardwareIds.ToArray();
		}

		private static string GetHardwareId(string fileName)
		{
			// Matches six groups of four uppercase hex digits joined by hyphens anywhere in the
			// full path. For example, "...0A1B-2C3D-4E5F-6A7B-8C9D-0E1F..." gives
			// "0A1B-2C3D-4E5F-6A7B-8C9D-0E1F"; lowercase digits do not match.
			string pattern = "([0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4})";
			Match match = Regex.Match(fileName, pattern);
			if (!match.Success)
			{
				return null;
			}

			return match.Groups[1].Value;
		}

		private ProductCheckResult[] DeactivateOtherProducts(LicenseContext context, IProductInfo productInfo, string serverPath, string clientInfo, CancellationToken cancelToken)
		{
			var results = new List<ProductCheckResult>(16);
			LicenseFile multiExeFile = LicenseFile.Open(context.LicenseFilePath);
			if (multiExeFile != null && multiExeFile.GetProducts() != null)
			{
				foreach (IProductInfo product in multiExeFile.GetProducts())
				{
					// Compares file descriptions with case-sensitive string equality, so the
					// requested product, already handled above, is skipped.
					if (product.GetString(ProductInfoString.FileDescription) != productInfo.GetString(ProductInfoString.FileDescription))
					{
						results.AddRange(this.DeactivateProduct(context, product, serverPath, clientInfo, cancelToken, false));
					}
				}
			}

			return results.ToArray();
		}

		private void DeleteLicenseFile(IProductInfo productInfo, ProductCheckResult result)
		{
			string licenseFilePath = LicensePaths.GetLicenseFilePath(productInfo, result.HardwareId);
			try
			{
				if (File.Exists(licenseFilePath))
				{
					File.Delete(licenseFilePath);
				}
			}
			catch (Exception ex)
			{
				result.ErrorCode = GetErrorCode(ex);
				result.ErrorMessage = GetErrorMessage(result.ErrorCode, ex);
			}
		}

		/// <summary>
		/// IO and access errors give CanNotDeactivate, and protocol or missing-endpoint inner
		/// exceptions give CannotConnectServer. A license exception whose type name is
		/// NoLicenseToDeactivate gives that code; anything else gives Unknown.
		/// </summary>
		private static ActivationErrorCode GetErrorCode(Exception ex)
		{
			if (ex is IOException || ex is UnauthorizedAccessException)
			{
				return ActivationErrorCode.CanNotDeactivate;
			}

			if (ex.InnerException is ProtocolException || ex.InnerException is EndpointNotFoundException)
			{
				return ActivationErrorCode.CannotConnectServer;
			}

			var licenseException = ex as LicenseException;
			if (licenseException != null)
			{
				if (licenseException.ExceptionType == null || licenseException.ExceptionType.Name == "Unknown")
				{
					return ActivationErrorCode.Unknown;
				}

				if (licenseException.ExceptionType.Name == "NoLicenseToDeactivate")
				{
					return ActivationErrorCode.NoLicenseToDeactivate;
				}
			}

			return ActivationErrorCode.Unknown;
		}

		/// <summary>
		/// Known codes map to localized messages; any other code uses the exception's own message.
		/// </summary>
		private static string GetErrorMessage(ActivationErrorCode errorCode, Exception ex)
		{
			switch (errorCode)
			{
				case ActivationErrorCode.NoError:
					return string.Empty;
				case ActivationErrorCode.NoLicenseToDeactivate:
					return Resources.ProductDeactivationNoLicenseToDeactivate;
				case ActivationErrorCode.CannotConnectServer:
					return Resources.ProductActivationCannotFindServer;
				default:
					return ex.Message;
			}
		}
	}
}
