/*
 * Activates products, either online through the licensing service or by copying a manually
 * obtained license file, and converts failures into ActivationResult objects. Online activation
 * first tries every product in a shared license file when one exists and useLicenseFile is set;
 * otherwise it activates only the requested product. For each product that succeeds, the response
 * data is written to a key file in the product's license directory and Activated is raised.
 * Failures travel as LicensingException, with file errors wrapped into one, and GetResult maps the
 * exception to a message, an error code and a manual-activation flag.
 */
using aj;
using Activation;
using Activation2;
using AppServices;
using dg;
using dt;
using eb;
using LicenseFiles;
using LicenseHelpers;
using LicenseManagement;
using Licensing.Results;
using Notifications;
using Options;
using y;

namespace Licensing.Activation
{
    using System;
    using System.IO;
    using System.ServiceModel;
    using System.Threading;
    using Devart.Shell;

    internal class LicenseActivator : IActivationNotifier
    {
        /// <summary>
        /// Raised once per product whose key file was written, carrying the activation key and that
        /// product.
        /// </summary>
        public event EventHandler<ActivatedArgs> Activated;

        /// <summary>
        /// Activates the product on the licensing server.
        /// </summary>
        /// <param name="gw">The license context.</param>
        /// <param name="product">The product info.</param>
        /// <param name="activationKey">The activation key.</param>
        /// <param name="trFileFullPath">The value passed on to the licensing service.</param>
        /// <param name="cancellationToken">A cancellation token that is used to cancel the operation.</param>
        /// <param name="useLicenseFile">Whether the products of the license file are activated as well.</param>
        /// <returns>The activation result.</returns>
        public IActivationOptions GetActivationOptions(LicenseContext gw, IProductInfo product, string activationKey, string trFileFullPath, CancellationToken cancellationToken, bool useLicenseFile)
        {
            try
            {
                LicenseActivationService activation = new LicenseActivationService();

                // With useLicenseFile false the bundled path is skipped entirely.
                string fileName = useLicenseFile ? gw.GetLicenseFile() : null;
                bool activated = false;
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    activated = this.ActivateBundledProducts(gw, fileName, product, activationKey, trFileFullPath, activation, cancellationToken);
                }

                // ActivateBundledProducts returns true whenever the license file loads with a
                // product list, even if some products failed, so the requested product is
                // activated here only when that file is missing, unreadable or lists no products.
                if (!activated)
                    this.ActivateProduct(gw, product, activationKey, trFileFullPath, activation, cancellationToken);
            }
            catch (LicensingException ex)
            {
                // A wrapped cancellation is not turned into a result; when the token is cancelled,
                // the finally block then throws OperationCanceledException.
                if (!(ex.InnerException is OperationCanceledException))
                    return GetResult(ex, product);
            }
            finally
            {
                // Runs on every exit path, so a cancelled token replaces the returned result or
                // any pending exception with OperationCanceledException.
                cancellationToken.ThrowIfCancellationRequested();
            }

            // Returned on success, with the error code left at its default value.
            return new ActivationResult();
        }

        /// <summary>
        /// Manual activation copies the given license file into the product's license directory; IO
        /// and access errors are wrapped in a LicensingException and mapped by GetResult, while
        /// other exceptions propagate.
        /// </summary>
        public IActivationOptions GetActivationOptions(IProductInfo product, string licenseFilePath, string hardwareId)
        {
            try
            {
                this.MakeManualActivation(product, licenseFilePath, hardwareId);
            }
            catch (IOException e)
            {
                return GetResult(new LicensingException(e), product);
            }
            catch (UnauthorizedAccessException e)
            {
                return GetResult(new LicensingException(e), product);
            }

            return new ActivationResult();
        }

        private bool ActivateBundledProducts(LicenseContext gw, string fileName, IProductInfo deactivatedProduct, string activationKey, string trFileFullPath, LicenseActivationService activation, CancellationToken cancellationToken)
        {
            // Returns false, which sends the caller to single-product activation, when the file
            // cannot be loaded or lists no products.
            LicenseFile o = LicenseFile.LoadFromFile(fileName);
            if (o == null || o.GetLoadedLicenses() == null)
                return false;

            foreach (var product in o.GetLoadedLicenses())
            {
                try
                {
                    this.ActivateProduct(gw, product, activationKey, trFileFullPath, activation, cancellationToken);
                }
                catch (LicensingException)
                {
                    // Failures are ignored for products whose CompactVersion differs, ignoring
                    // case, from the requested one. Example: for bundle [A, B] with A requested, a
                    // failure of B is skipped, while a failure of A ends the loop with earlier
                    // products already activated.
                    if (IsProductCompatible(deactivatedProduct, product))
                        throw;
                }
            }

            // True even if only non-matching products were attempted or all of them failed.
            return true;
        }

        private void ActivateProduct(LicenseContext gw, IProductInfo product, string activationKey, string trFileFullPath, LicenseActivationService activation, CancellationToken cancellationToken)
        {
            ActivationResponse response = activation.Activate(gw, product, activationKey, trFileFullPath, cancellationToken);
            // A cancellation after the response arrives throws before anything is written.
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                // File-system errors are wrapped so callers handle them on the same
                // LicensingException path as service errors.
                this.SaveActivationFile(product, response.LicenseData);
            }
            catch (IOException ex)
            {
                throw new LicensingException(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new LicensingException(ex);
            }

            // Raised only after the key file has been written.
            Activated?.Invoke(this, new ActivatedArgs(activationKey, product));
        }

        private void SaveActivationFile(IProductInfo product, byte[] data)
        {
            // The file name uses the license manager's hardware ID, whereas manual activation uses
            // the hardwareId argument.
            string fileName = LicenseFileNames.LicenseFileName(product, LicenseManager2.HardwareID);
            File.WriteAllBytes(Path.Combine(this.GetActivationLocalDir(product), fileName), data);
        }

        private void MakeManualActivation(IProductInfo product, string sourceFilePath, string hardwareId)
        {
            string destintationPath = Path.Combine(this.GetActivationLocalDir(product), LicenseFileNames.LicenseFileName(product, hardwareId));
            // Overwrite is enabled, so an existing key file for this product and hardware ID is
            // replaced.
            File.Copy(sourceFilePath, destintationPath, true);
        }

        private string GetActivationLocalDir(IProductInfo product)
        {
            string activationDir = LicenseFileNames.LicenseDirectory(product);
            // Creates the directory on demand; both activation paths call this before writing.
            if (!Directory.Exists(activationDir))
                Directory.CreateDirectory(activationDir);

            return activationDir;
        }

        private static ActivationResult GetResult(LicensingException ex, IProductInfo product)
        {
            bool canActivateManually;
            string errorMessage;
            ActivationState errorCode;

            // Only the NoAvailableSlots branch clears this flag.
            canActivateManually = true;

            // Branches are tested in order, inner exception type first and code name after; for
            // example, a NoAvailableSlots code wrapping EndpointNotFoundException yields
            // CannotFindServer.
            if (ex.InnerException is ProtocolException || ex.InnerException is EndpointNotFoundException)
            {
                errorMessage = LicenseHelper.GetResourceString("ProductActivationCannotFindServer");
                errorCode = ActivationState.CannotFindServer;
            }
            else if (ex.InnerException is IOException || ex.InnerException is UnauthorizedAccessException)
            {
                errorMessage = ex.InnerException.Message;
                errorCode = ActivationState.AccessDenied;
            }
            else if (ex.Code == null || ex.Code.Name == "Unknown")
            {
                errorMessage = ex.Message;
                errorCode = ActivationState.Unknown;
            }
            else if (ex.Code.Name == "NoAvailableSlots")
            {
                // Without an IDE (IdeType.Unknown) the command-line wording with the product's
                // full name is used; otherwise the message also includes the support email.
                errorMessage = ServiceHub.Shell.IdeType == IdeType.Unknown ?
                    string.Format(LicenseHelper.GetResourceString("CommandLineProductActivationNoAvailableSlots"), product.GetString(ProductInfoString.ProductFullName)) :
                    string.Format(LicenseHelper.GetResourceString("ProductActivationNoAvailableSlots"), product.GetString(ProductInfoString.ProductFullName), product.GetString(ProductInfoString.AppSupportEmail));
                canActivateManually = false;
                errorCode = ActivationState.NoActiveSeats;
            }
            else if (ex.Code.Name == "InvalidLicenseNumber")
            {
                errorMessage = LicenseHelper.GetResourceString("ProductActivationInvalidLicenseNumber");
                canActivateManually = true;
                errorCode = ActivationState.InvalidLicenseNumber;
            }
            else if (ex.Code.Name == "InvalidActivationKey")
            {
                // Shares the invalid-license-number message but keeps its own error code.
                errorMessage = LicenseHelper.GetResourceString("ProductActivationInvalidLicenseNumber");
                canActivateManually = true;
                errorCode = ActivationState.InvalidActivationKey;
            }
            else if (ex.Code.Name == "InvalidVersion")
            {
                errorMessage = string.Format(LicenseHelper.GetResourceString("ProductActivationInvalidVersion"), product.Version);
                canActivateManually = true;
                errorCode = ActivationState.InvalidVersion;
            }
            else if (ex.Code.Name == "NoMasterKey")
            {
                errorMessage = LicenseHelper.GetResourceString("ProductActivationNoMasterKey");
                canActivateManually = true;
                errorCode = ActivationState.NoMasterKey;
            }
            else if (ex.Code.Name == "ExpiredLicenseNumber")
            {
                errorMessage = LicenseHelper.GetResourceString("ProductActivationExpiredLicenseNumber");
                canActivateManually = true;
                errorCode = ActivationState.ExpiredLicenseNumber;
            }
            else
            {
                // Any unrecognised code name is reported verbatim with ActivationState.Unknown.
                errorMessage = "Error code: " + ex.Code.Name;
                canActivateManually = true;
                errorCode = ActivationState.Unknown;
            }

            return new ActivationResult()
            {
                CanActivateManually = canActivateManually,
                ErrorMessage = errorMessage,
                ErrorCode = errorCode
            };
        }

        private static bool IsProductCompatible(IProductInfo a, IProductInfo b)
        {
            // Case-insensitive comparison of the CompactVersion strings; two null strings compare
            // equal.
            return string.Compare(a.GetString(ProductInfoString.CompactVersion), b.GetString(ProductInfoString.CompactVersion), ignoreCase: true) == 0;
        }
    }
}
