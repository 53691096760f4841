/*
 * Activates product licenses and writes the returned license data to disk. The online
 * RequestActivation asks the license client to activate the key. When auto-activation is allowed
 * and the context's shared license file exists, every product listed there is activated with the
 * same key; otherwise only the given product is. Each stored license raises Activated. License
 * exceptions become an ActivationResult with a status and message, and success returns a result
 * with no fields set. The other overload copies a user-supplied license file into the product's
 * license folder without contacting a server.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using a;
using ActivationFlow;
using ActivationOutcomes;
using aw;
using bs;
using bz;
using ch;
using cl;
using cp;
using cw;
using Devart.SytaTor.Trial.CommandLine;
using Devart.Shell;
using i;
using ManualActivation;
using v;

namespace LicenseStores
{
	internal class ProductLicenseStore : IActivationFlow
	{
		public event EventHandler<ActivatedArgs> Activated;

		public IManualActivation RequestActivation(LicenseContext context, IProductInfo productInfo, string activationKey, string serverPath, CancellationToken cancellationToken, bool canAutoActivate)
		{
			ActivationResult operationStatus = new ActivationResult();
			try
			{
				LicenseClient licenseHandler = new LicenseClient();
				// Passing canAutoActivate false skips the multi-product path even when the shared
				// file exists.
				string licenseFilePath = canAutoActivate ? context.LicenseFilePath : null;
				bool multiExeMode = false;
				if (!string.IsNullOrEmpty(licenseFilePath) && File.Exists(licenseFilePath))
				{
					multiExeMode = ProcessMultiExeMode(context, productInfo, licenseFilePath, activationKey, serverPath, licenseHandler, cancellationToken);
				}
				// ProcessMultiExeMode returns false when the shared file cannot be opened or lists
				// no products, which falls back to the single product.
				if (!multiExeMode)
				{
					ActivateProductExe(context, productInfo, activationKey, serverPath, licenseHandler, cancellationToken);
				}
			}
			catch (LicenseException legacyException)
			{
				// A license exception caused by cancellation yields a plain result, but the
				// finally block still throws when the token was cancelled.
				if (legacyException.InnerException is OperationCanceledException)
				{
					return operationStatus;
				}

				return ProcessLicenseException(legacyException, productInfo);
			}
			finally
			{
				// Runs on every exit path, so a cancelled token turns any outcome, successful or
				// not, into OperationCanceledException.
				cancellationToken.ThrowIfCancellationRequested();
			}

			return operationStatus;
		}

		public IManualActivation RequestActivation(IProductInfo productInfo, string licenseData, string licensePath)
		{
			try
			{
				// IO and access errors are wrapped in LicenseException so they go through the same
				// mapping as online failures and end up as CanNotStoreLicense.
				this.StoreLicenseFile(productInfo, licenseData, licensePath);
			}
			catch (IOException ex)
			{
				return ProcessLicenseException(new LicenseException(ex), productInfo);
			}
			catch (UnauthorizedAccessException ex)
			{
				return ProcessLicenseException(new LicenseException(ex), productInfo);
			}

			return new ActivationResult();
		}

		private bool ProcessMultiExeMode(LicenseContext context, IProductInfo productInfo, string licensePath, string activationKey, string serverPath, LicenseClient licenseHandler, CancellationToken cancelToken)
		{
			LicenseFile multiExeFile = LicenseFile.Open(licensePath);
			if (multiExeFile == null || multiExeFile.GetProducts() == null)
			{
				return false;
			}
			// Failures of other products are swallowed. Only a failure for the product being
			// activated, matched by file description ignoring case, is rethrown.
			foreach (IProductInfo product in multiExeFile.GetProducts())
			{
				try
				{
					ActivateProductExe(context, product, activationKey, serverPath, licenseHandler, cancelToken);
				}
				catch (LicenseException)
				{
					if (IsCurrentProductFile(productInfo, product))
					{
						throw;
					}
				}
			}

			// True means the shared file was processed even if some products failed, so the
			// single-product activation is skipped.
			return true;
		}

		private void ActivateProductExe(LicenseContext context, IProductInfo productInfo, string licenseKey, string serverPath, LicenseClient licenseHandler, CancellationToken cancelToken)
		{
			LicenseResponse lisenseData = licenseHandler.Activate(context, productInfo, licenseKey, serverPath, cancelToken);
			// Checked after the server call so that a cancellation arriving during it stops before
			// anything is written.
			cancelToken.ThrowIfCancellationRequested();
			try
			{
				StoreLicenseFile(productInfo, lisenseData.LicenseData);
			}
			catch (IOException ex)
			{
				// Keeps the IO error as the inner exception, which ProcessLicenseException maps to
				// CanNotStoreLicense.
				throw new LicenseException(ex);
			}
			catch (UnauthorizedAccessException ex2)
			{
				throw new LicenseException(ex2);
			}

			EventHandler<ActivatedArgs> activated = this.Activated;
			// Raised only after the file is written, once per activated product.
			activated?.Invoke(this, new ActivatedArgs(licenseKey, productInfo));
		}

		private void StoreLicenseFile(IProductInfo productInfo, byte[] data)
		{
			// The file name is built from this machine's hardware ID.
			string licenseFileName = LicensePaths.GetLicenseFileName(productInfo, LicenseState.HardwareID);
			File.WriteAllBytes(Path.Combine(GetLicenseFolder(productInfo), licenseFileName), data);
		}

		private void StoreLicenseFile(IProductInfo productInfo, string sourcePath, string fullLicensePath)
		{
			// The target name is derived from fullLicensePath while the bytes come from
			// sourcePath; an existing file with that name is replaced.
			var licenseFilePath = Path.Combine(GetLicenseFolder(productInfo), LicensePaths.GetLicenseFileName(productInfo, fullLicensePath));
			File.Copy(sourcePath, licenseFilePath, overwrite: true);
		}

		private string GetLicenseFolder(IProductInfo productInfo)
		{
			// Creates the folder on first use so the write or copy does not fail on a missing
			// directory.
			string text = LicensePaths.GetLicenseFolder(productInfo);
			if (!Directory.Exists(text))
			{
				Directory.CreateDirectory(text);
			}
			return text;
		}

		/// <summary>
		/// Checks run in order: connection failures, then storage failures, then the server's error
		/// type name. Only NoAvailableSlots clears CanActivateManually. An unrecognized name such
		/// as "Foo" yields Unknown with the message "Error code: Foo".
		/// </summary>
		private static ActivationResult ProcessLicenseException(LicenseException ex, IProductInfo productInfo)
		{
			bool canActivateManually = true;
			string errorMessage;
			ActivationStatus errorCode;
			if (ex.InnerException is ProtocolException || ex.InnerException is EndpointNotFoundException)
			{
				errorMessage = Resources.ProductActivationCannotFindServer;
				errorCode = ActivationStatus.CannotConnectServer;
			}
			else if (ex.InnerException is System.IO.IOException || ex.InnerException is UnauthorizedAccessException)
			{
				errorMessage = ex.InnerException.Message;
				errorCode = ActivationStatus.CanNotStoreLicense;
			}
			else if (ex.ExceptionType == null || ex.ExceptionType.Name == "Unknown")
			{
				errorMessage = ex.Message;
				errorCode = ActivationStatus.Unknown;
			}
			else if (ex.ExceptionType.Name == "NoAvailableSlots")
			{
				// The add-in wording takes only the activation key prefix; other IDE types also
				// include the license key prefix info.
				errorMessage = ApplicationContext.GetShell().IdeType == IdeType.VSAddIn
					? string.Format(Resources.CommandLineProductActivationNoAvailableSlots, productInfo.GetString(ProductInfoString.ActivationKeyPrefix))
					: string.Format(Resources.ProductActivationNoAvailableSlots, productInfo.GetString(ProductInfoString.ActivationKeyPrefix), productInfo.GetString(ProductInfoString.LicenseKeyPrefixInfo));

				canActivateManually = false;
				errorCode = ActivationStatus.NoAvailableSlots;
			}
			else if (ex.ExceptionType.Name == "InvalidLicenseNumber")
			{
				errorMessage = Resources.ProductActivationInvalidLicenseNumber;
				errorCode = ActivationStatus.InvalidLicenseNumber;
			}
			else if (ex.ExceptionType.Name == "InvalidActivationKey")
			{
				// Reuses the invalid-license-number message but keeps its own status.
				errorMessage = Resources.ProductActivationInvalidLicenseNumber;
				errorCode = ActivationStatus.InvalidActivationKey;
			}
			else if (ex.ExceptionType.Name == "InvalidVersion")
			{
				errorMessage = string.Format(Resources.ProductActivationInvalidVersion, productInfo.Version);
				errorCode = ActivationStatus.InvalidVersion;
			}
			else if (ex.ExceptionType.Name == "NoMasterKey")
			{
				errorMessage = Resources.ProductActivationNoMasterKey;
				errorCode = ActivationStatus.NoMasterKey;
			}
			else if (ex.ExceptionType.Name == "ExpiredLicenseNumber")
			{
				errorMessage = Resources.ProductActivationExpiredLicenseNumber;
				errorCode = ActivationStatus.ExpiredLicenseNumber;
			}
			else
			{
				errorMessage = "Error code: " + ex.ExceptionType.Name;
				errorCode = ActivationStatus.Unknown;
			}

			return new ActivationResult { CanActivateManually = canActivateManually, ErrorMessage = errorMessage, ErrorCode = errorCode };
		}

		private static bool IsCurrentProductFile(IProductInfo currentProduct, IProductInfo checkingProduct)
		{
			return String.Compare(currentProduct.GetString(ProductInfoString.FileDescription), checkingProduct.GetString(ProductInfoString.FileDescription), true) == 0;
		}
	}
}

namespace ActivationOutcomes
{
	internal class ActivationResult : IManualActivation
	{
		public string ErrorMessage { get; set; }

		/// <summary>
		/// Defaults to true, so a successful result, or any result that leaves it unset, allows
		/// manual activation.
		/// </summary>
		public bool CanActivateManually { get; set; } = true;

		public ActivationStatus ErrorCode { get; set; }
	}
}
