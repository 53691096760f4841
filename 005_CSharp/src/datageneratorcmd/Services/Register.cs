/*
 * Installs and registers a product's license through a LicenseVerifier, optionally driven by a
 * JSON list of products read from the path the license service reports. InstallProduct first tries
 * to activate every product in that list, and only when the list cannot be read does it activate
 * the given product directly. RegisterProduct registers the product and then deletes the license
 * files and store entries of every product in that list. Both turn an InstallException into an
 * InstallResult with a user message from CreateErrorResult, except when it wraps a cancellation,
 * which is reported as success.
 */
namespace ProductInstallation {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.ServiceModel;
    using System.Threading;
    using Devart.SytaTor.Trial;
    using Devart.Shell;
    using Newtonsoft.Json;
    using LicenseActivation;
    using a2Fh6UWij7eSHCqtJNS;
    using HgAOeyWOej9Xp2NYuKR;
    using MH2TZU7mKlPkVVqPXx;
    using NlcoDKWyUXXrdOPHmvQ;
    using q515Z7nHdwCNSIGLc9;
    using SJ3j6NFqJ17jeJguhM;
    using WnwUs7WSRTpvaVWIw1M;

    internal class ProductRegistrar {
        /// <summary>
        /// Deserialization target for entries of the activation data file; Json.NET fills Name,
        /// SiteCode, Version and Edition through their setters, and the rest of IProductInfo is
        /// fixed or empty.
        /// </summary>
        private class ProductRecord : IProductInfo {
            private Version version;

            public string Name { get; set; }

            public string SiteCode { get; set; }

            public string Version { get; set; }

            public string Edition { get; set; }

            public BuildType BuildType {
                get { return BuildType.Basic; }
            }

            public System.Drawing.Icon Icon {
                get { return null; }
            }

            Version IProductInfo.Version {
                get {
                    // Parses the Version string on first use and caches it; a later change to the
                    // string is not reflected, and a malformed string makes the System.Version
                    // constructor throw.
                    if(version == null && !string.IsNullOrEmpty(Version)) {
                        version = new Version(Version);
                    }
                    return version;
                }
            }

            public string GetString(ProductInfoString type) {
                if(type == ProductInfoString.FamilyItemString) {
                    return StringLookup.GetString(346);
                }
                // Name is returned with no edition appended, and any type not handled below gets
                // an empty string.
                if(type == ProductInfoString.ProductNameWithEdition) {
                    return Name;
                }
                if(type == ProductInfoString.Name) {
                    return Name;
                }
                if(type == ProductInfoString.SiteLicenseNo) {
                    return SiteCode;
                }
                if(type == ProductInfoString.LicenseType) {
                    return Edition;
                }
                return string.Empty;
            }

            public System.Drawing.Image GetImage(ProductImage imageType) {
                return null;
            }
        }

        public InstallResult InstallProduct(ILicenseService licenseService, IProductInfo product, string appDataDirectory,
            CancellationToken cancellationToken, bool tryToUseDownloadedActivationData) {
            try {
                LicenseVerifier controller = new LicenseVerifier();
                string activationDataPath = string.Empty;
                if (tryToUseDownloadedActivationData) {
                    activationDataPath = licenseService.GetActivationDataPath();
                }
                bool licenseInformationReceived = false;
                // The download path is only read when the caller asks; a missing file or an
                // unreadable list leaves licenseInformationReceived false, so the single product
                // is activated instead.
                if (!string.IsNullOrEmpty(activationDataPath) && File.Exists(activationDataPath)) {
                    licenseInformationReceived = ActivateProducts(licenseService, activationDataPath, product, appDataDirectory, controller, cancellationToken);
                }
                if (!licenseInformationReceived) {
                    controller.Activate(licenseService, appDataDirectory, product, cancellationToken);
                }
            } catch (InstallException e) {
                ServiceManager.TraceException(this, e);
                // A cancellation wrapped in InstallException falls through to the success result
                // below; exceptions of other types are not caught and reach the caller.
                if (!(e.InnerException is OperationCanceledException)) {
                    return CreateErrorResult(e, product);
                }
            }
            return InstallResult.Success();
        }

        public InstallResult RegisterProduct(ILicenseService licenseService, IProductInfo product, string appDataDirectory, string updatedTempDirectory, System.Threading.CancellationToken cancellationToken) {
            try {
                LicenseVerifier controller = new LicenseVerifier();
                controller.Register(licenseService, product, appDataDirectory, updatedTempDirectory, cancellationToken);
                // Runs only after Register succeeds; if Register throws, the listed products are
                // left in place.
                string activationDataPath = licenseService.GetActivationDataPath();
                if (!string.IsNullOrEmpty(activationDataPath) && File.Exists(activationDataPath)) {
                    RemoveActivatedProducts(activationDataPath);
                }
            } catch (InstallException e) {
                ServiceManager.TraceException(this, e);
                if (!(e.InnerException is OperationCanceledException)) {
                    return CreateErrorResult(e, product);
                }
            }
            return InstallResult.Success();
        }

        private void RemoveActivatedProducts(string path) {
            // A null list (unreadable file, or JSON that is the literal null) means nothing is
            // removed.
            List<ProductRecord> activationProductList = ReadProductList(path);
            if (activationProductList == null) {
                return;
            }
            foreach (ProductRecord product in activationProductList) {
                LicenseActivator.DeleteLicenseFile(product);
                LicenseStore.Remove(product);
            }
        }

        private bool ActivateProducts(ILicenseService licenseService, string filePath, IProductInfo parentProduct, string subFolderName, LicenseVerifier controller, CancellationToken cancellationToken) {
            List<ProductRecord> activationProductList = ReadProductList(filePath);
            // Returning false lets InstallProduct fall back to activating its own product; an
            // empty list returns true, so no activation happens at all.
            if (activationProductList == null) {
                return false;
            }
            InstallException exception = null;
            foreach (ProductRecord activationProduct in activationProductList) {
                try {
                    // Each product is saved to the store only after its activation succeeds, so a
                    // failure leaves that product unsaved while the loop continues with the rest.
                    controller.Activate(licenseService, subFolderName, activationProduct, cancellationToken);
                    LicenseStore.Save(subFolderName, activationProduct);
                } catch (Exception ex) {
                    //we show exception only if we try activate potentialy compatible products
                    if (IsCompatibleProduct(parentProduct, activationProduct)) {
                        // Only the most recent failure of a compatible product is kept and
                        // rethrown after the loop; failures of other products are dropped, and the
                        // method still returns true.
                        exception = new InstallException(ex);
                    }
                }
            }
            if (exception != null) {
                throw exception;
            }
            return true;
        }

        private static InstallResult CreateErrorResult(InstallException exception, IProductInfo product) {
            ProtocolException generalException = exception.InnerException as ProtocolException;
            bool showDetailsLink = true;
            string message;
            if (generalException != null) {
                // A ProtocolException inside the InstallException takes precedence over any fault
                // type.
                message = LicenseUtils.ddW2sbmmtX(StringLookup.GetString(2844));
            } else {
                // GetFaultType is re-evaluated for each comparison; a null fault type, or the
                // first listed name, shows the exception's own message.
                if (exception.GetFaultType() == null || exception.GetFaultType().Name == StringLookup.GetString(9626)) {
                    message = exception.Message;
                } else if (exception.GetFaultType().Name == StringLookup.GetString(9644)) {
                    message = string.Format(LicenseUtils.ddW2sbmmtX(StringLookup.GetString(9680)), product.GetString(ProductInfoString.UpdateCompanyName));
                    // Only this branch hides the details link; every other message keeps it.
                    showDetailsLink = false;
                } else if (exception.GetFaultType().Name == StringLookup.GetString(9750) || exception.GetFaultType().Name == StringLookup.GetString(9794)) {
                    message = LicenseUtils.ddW2sbmmtX(StringLookup.GetString(9838));
                } else if (exception.GetFaultType().Name == StringLookup.GetString(9916)) {
                    message = string.Format(LicenseUtils.ddW2sbmmtX(StringLookup.GetString(9948)), product.Version);
                } else if (exception.GetFaultType().Name == StringLookup.GetString(10014)) {
                    message = LicenseUtils.ddW2sbmmtX(StringLookup.GetString(10040));
                } else if (exception.GetFaultType().Name == StringLookup.GetString(10100)) {
                    message = LicenseUtils.ddW2sbmmtX(StringLookup.GetString(10144));
                } else if (exception.GetFaultType().Name == StringLookup.GetString(10222)) {
                    message = LicenseUtils.ddW2sbmmtX(StringLookup.GetString(10268));
                } else {
                    // Unrecognised fault names are shown by appending the raw type name to a fixed
                    // prefix.
                    message = StringLookup.GetString(10352) + exception.GetFaultType().Name;
                }
            }
            return new InstallResult {
                ShowDetailsLink = showDetailsLink,
                Message = message
            };
        }

        private List<ProductRecord> ReadProductList(string path) {
            List<ProductRecord> result = null;
            try {
                string text = File.ReadAllText(path);
                result = JsonConvert.DeserializeObject<List<ProductRecord>>(text);
            } catch (Exception ex) {
                // Every read or parse failure is logged and mapped to null, which callers treat as
                // having no list.
                ErrorLogger.Log(ex.Message);
                return null;
            }
            return result;
        }

        private static bool IsCompatibleProduct(IProductInfo parentProduct, IProductInfo activationProduct) {
            // Compares the LicenseType and SiteLicenseNo strings; for a ProductRecord these are
            // its Edition and SiteCode, so a listed product is compatible only when both equal the
            // parent's.
            return parentProduct.GetString(ProductInfoString.LicenseType) == activationProduct.GetString(ProductInfoString.LicenseType) && parentProduct.GetString(ProductInfoString.SiteLicenseNo) == activationProduct.GetString(ProductInfoString.SiteLicenseNo);
        }
    }
}
