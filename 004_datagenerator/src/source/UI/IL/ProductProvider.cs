/*
 * Deactivates a product by deleting its local key files and asking the licensing service to
 * release each key. When the context names an existing shared license file, it then deletes the
 * key files of every other product listed there without contacting the server. Activated keys are
 * found by scanning a directory for files whose names start with the product's version key and
 * contain a six-group hexadecimal key. Each key yields one DeactivationRecord, whose ErrorCode and
 * message are filled from file or service failures through GetErrorCode and GetErrorMessage.
 */
using aj;
using Activation2;
using dg;
using eb;
using Hardware;
using Licensing.Keys;
using LicenseFiles;
using LicenseHelpers;
using Views;

namespace Licensing.Deactivation.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Devart.Shell;

    internal class LicenseDeactivator : IProductKeyProvider
    {
        /// <summary>
        /// Deactivates the product and removes the key files of the other products
        /// stored in the same license file.
        /// </summary>
        /// <param name="cache">The cache.</param>
        /// <param name="product">The product info.</param>
        /// <param name="activationKey">The activation key to deactivate</param>
        /// <param name="hardwareId">The hardware id.</param>
        /// <param name="cancellationToken">A cancellation token that is used to cancel the operation.</param>
        /// <returns>Deactivation results for all the products.</returns>
        public IProductHardware[] GetProductKeys(LicenseContext cache, IProductInfo product, string activationKey, string hardwareId, CancellationToken cancellationToken)
        {
            // The requested product's records come first, followed by those of bundled products.
            var providerResults = new List<IProductHardware>();

            providerResults.AddRange(this.DeactivateProductInfo(cache, product, activationKey, hardwareId, cancellationToken, true /*doActualDeactivate*/));

            // The bundled pass runs only when the context names a license file that exists on
            // disk.
            if (!string.IsNullOrEmpty(cache.GetLicenseFile()) && File.Exists(cache.GetLicenseFile()))
                providerResults.AddRange(this.RemoveOtherBundledLicenses(cache, product, activationKey, hardwareId, cancellationToken));

            return providerResults.ToArray();
        }

        private DeactivationRecord[] DeactivateProductInfo(LicenseContext cache, IProductInfo product, string activationKey, string hardwareId, CancellationToken cancellationToken, bool doActualDeactivate = true)
        {
            string[] activatedKeys = this.LoadActivatedKeys(cache, product);
            var results = new List<DeactivationRecord>();
            // With no key files, one record with an empty key and UserNotDeactivated is returned
            // and no server call is made; the deactivate command maps this to exit code 0 when it
            // is the first failure.
            if (activatedKeys.Length == 0)
            {
                var pdr = new DeactivationRecord(product, string.Empty);
                pdr.ErrorCode = ViewMode.UserNotDeactivated;
                pdr.ErrorMessage = GetErrorMessage(ViewMode.UserNotDeactivated);

                results.Add(pdr);
                return results.ToArray();
            }
            foreach (var key in activatedKeys)
            {
                // A cancel between keys throws OperationCanceledException out of the method,
                // discarding the records gathered so far.
                cancellationToken.ThrowIfCancellationRequested();
                var result = new DeactivationRecord(product, key);
                results.Add(result);
                // The key file is deleted before the server call, so it is gone even when server
                // deactivation fails. A delete failure is recorded but does not stop the server
                // call, and a later server error overwrites it.
                this.DeleteKeyFile(product, result);
                if (doActualDeactivate)
                {
                    try
                    {
                        new LicenseActivationService().Deactivate(cache, activationKey, key, hardwareId, cancellationToken);
                    }
                    catch (LicensingException ex)
                    {
                        // A licensing error that wraps a cancellation leaves the record's code
                        // unchanged: None, unless the delete failed.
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

        private string[] LoadActivatedKeys(LicenseContext cache, IProductInfo product)
        {
            // The directory searched is the one the context's ana() returns; a missing directory
            // yields no keys.
            string directory = cache.ana();
            if (!Directory.Exists(directory))
                return new string[0];
            // Example: if BuildVersionKey returns V, files matching V* are scanned.
            string searchPattern = LicenseHelper.BuildVersionKey(product) + "*";
            string[] files = Directory.GetFiles(directory, searchPattern);
            // The HashSet collapses a key found in several file names into one entry.
            var keys = new HashSet<string>();
            foreach (string file in files)
            {
                string key = ExtractKey(file);
                if (key != null)
                    keys.Add(key);
            }
            return keys.ToArray();
        }

        private static string ExtractKey(string fileName)
        {
            // Upper-case hex only, matched against the full path that Directory.GetFiles returns,
            // and the first match is used; for example, a name containing
            // 12AB-34CD-56EF-7890-ABCD-EF01 yields that 29-character key.
            string pattern = "([0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4})";
            Match match = Regex.Match(fileName, pattern);
            if (!match.Success)
                return null;

            return match.Groups[1].Value;
        }

        /// <summary>
        /// Since the same license file is used for multiple products,
        /// the key files of the other products are removed as well.
        /// </summary>
        /// <param name="cache">The cache.</param>
        /// <param name="product">The product info.</param>
        /// <param name="activationKey">The activation key.</param>
        /// <param name="hardwareId">The hardware id.</param>
        /// <param name="cancellationToken">A cancellation token that is used to cancel the operation.</param>
        /// <returns>Deactivation results for the other products.</returns>
        private DeactivationRecord[] RemoveOtherBundledLicenses(LicenseContext cache, IProductInfo product, string activationKey, string hardwareId, CancellationToken cancellationToken)
        {
            var results = new List<DeactivationRecord>(16);

            // A load that returns null, or a null license list, leaves the result empty.
            var dataObject = LicenseFile.LoadFromFile(cache.GetLicenseFile());
            if (dataObject != null && dataObject.GetLoadedLicenses() != null)
            {
                // Products whose CompactVersion equals the requested product's (ordinal,
                // case-sensitive) are skipped; each other product gets its own key scan with the
                // server call switched off.
                foreach (var productInternal in dataObject.GetLoadedLicenses())
                {
                    // skip same product
                    if (productInternal.GetString(ProductInfoString.CompactVersion) != product.GetString(ProductInfoString.CompactVersion))
                    {
                        // Only the key files are removed here, without deactivation on the server
                        results.AddRange(this.DeactivateProductInfo(cache, productInternal, activationKey, hardwareId, cancellationToken, false));
                    }
                }
            }
            return results.ToArray();
        }
        private void DeleteKeyFile(IProductInfo product, DeactivationRecord pdr)
        {
            // The record's HardwareId holds the key extracted from the file name, so the path is
            // built from product and key.
            string fileName = LicenseFileNames.LicenseFilePath(product, pdr.HardwareId);
            try
            {
                if (File.Exists(fileName))
                    File.Delete(fileName);
            }
            catch (Exception ex)
            {
                // Any exception from the existence check or the delete is caught. IOException and
                // UnauthorizedAccessException become AccessDenied, which the deactivate command
                // reports as exit code 41.
                pdr.ErrorCode = GetErrorCode(ex);
                pdr.ErrorMessage = GetErrorMessage(pdr.ErrorCode, ex);
            }
        }

        private static ViewMode GetErrorCode(Exception ex)
        {
            // Checks run in order: the exception's own type, then its inner exception's type, then
            // the licensing code name. Example: a LicensingException wrapping
            // EndpointNotFoundException gives CantConnectDeactivationServer whatever code it
            // carries.
            if (ex is IOException || ex is UnauthorizedAccessException)
                return ViewMode.AccessDenied;

            if (ex.InnerException is ProtocolException || ex.InnerException is EndpointNotFoundException)
                return ViewMode.CantConnectDeactivationServer;

            var fex = ex as LicensingException;
            if (fex != null)
            {
                // A missing code or "Unknown" gives FailDeactivation, "NoLicenseToDeactivate"
                // gives UserNotDeactivated, and any other name falls through to FailDeactivation.
                if (fex.Code == null || fex.Code.Name == "Unknown")
                    return ViewMode.FailDeactivation;

                if (fex.Code.Name == "NoLicenseToDeactivate")
                    return ViewMode.UserNotDeactivated;
            }

            return ViewMode.FailDeactivation;
        }

        static string GetErrorMessage(ViewMode errorCode, Exception ex = null)
        {
            // Success carries an empty message.
            if (errorCode == ViewMode.None)
                return string.Empty;

            if (errorCode == ViewMode.UserNotDeactivated)
                return LicenseHelper.GetResourceString("ProductDeactivationNoLicenseToDeactivate");

            if (errorCode == ViewMode.CantConnectDeactivationServer)
                return LicenseHelper.GetResourceString("ProductActivationCannotFindServer");

            // The only call that omits ex passes UserNotDeactivated, which returns earlier, so ex
            // is set whenever this line runs.
            return ex.Message;
        }
    }
}
