using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Reflection;
using Devart.SytaTor.Trial;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace Product
{
    /// <summary>
    /// Class who describes product contains brand information.
    /// </summary>
    internal class ProductInfo : IProductInfo, ILicenseInfo
    {
        #region Public members

        /// <summary>
        /// Product name.
        /// </summary>
        protected const string ProductName = "sytaTor Studio";

        /// <summary>
        /// Domain URL.
        /// </summary>
        protected const string SiteDomain = "www.devart.example/";

        /// <summary>
        /// Site URL.
        /// </summary>
        protected const string SiteHomeUrl = "http://www.devart.example/";

        /// <summary>
        /// Documentation online URL.
        /// </summary>
        protected const string DocsUrl = "http://docs.devart.example/";

        /// <summary>
        /// Feedback URL.
        /// </summary>
        protected const string FeedbackUrl = "http://feedback.devart.example/";

        /// <summary>
        /// Edition name.
        /// </summary>
        private string edition;

        /// <summary>
        /// Edition note.
        /// </summary>
        private string editionNote;

        /// <summary>
        /// Site URL.
        /// </summary>
        private string siteUrl;

        /// <summary>
        /// Support email.
        /// </summary>
        private string supportEmail;

        /// <summary>
        /// Support email link.
        /// </summary>
        private string supportEmailLink;

        /// <summary>
        /// Store URL.
        /// </summary>
        private string storeUrl;

        /// <summary>
        /// Download URL.
        /// </summary>
        private string downloadUrl;

        /// <summary>
        /// Forum URL.
        /// </summary>
        private string forumUrl;

        /// <summary>
        /// Help URL.
        /// </summary>
        private string helpUrl;

        /// <summary>
        /// Blog URL.
        /// </summary>
        private string blogUrl;

        /// <summary>
        /// Documentation base URL.
        /// </summary>
        private string docsBaseUrl;

        /// <summary>
        /// Contact URL.
        /// </summary>
        private string contactUrl;

        /// <summary>
        /// Trial URL.
        /// </summary>
        private string trialUrl;

        /// <summary>
        /// Purchase URL.
        /// </summary>
        private string buyUrl;

        /// <summary>
        /// Registration URL.
        /// </summary>
        private string registerUrl;

        /// <summary>
        /// Features URL.
        /// </summary>
        private string featuresUrl;

        /// <summary>
        /// Update URL.
        /// </summary>
        private string updateUrl;

        /// <summary>
        /// Knowledge base URL.
        /// </summary>
        private string knowledgeBaseUrl;

        /// <summary>
        /// Product key.
        /// </summary>
        private string productKey;

        /// <summary>
        /// Icon.
        /// </summary>
        private Icon icon;

        /// <summary>
        /// Site host name.
        /// </summary>
        private string siteHost;

        /// <summary>
        /// Release notes URL.
        /// </summary>
        private string releaseNotesUrl;

        /// <summary>
        /// Support hub URL.
        /// </summary>
        private string supportHubUrl;

        /// <summary>
        /// Privacy URL.
        /// </summary>
        private string privacyUrl;

        /// <summary>
        /// Product page.
        /// </summary>
        private string productPage;

        /// <summary>
        /// Download path.
        /// </summary>
        private string downloadPath;

        /// <summary>
        /// Product title.
        /// </summary>
        private string productTitle;

        /// <summary>
        /// Display name.
        /// </summary>
        private string displayName;

        /// <summary>
        /// Short name.
        /// </summary>
        private string shortName;

        /// <summary>
        /// Company name.
        /// </summary>
        private string companyName;

        /// <summary>
        /// Copyright holder.
        /// </summary>
        private string copyrightHolder;

        /// <summary>
        /// EULA path.
        /// </summary>
        private string eulaPath;

        /// <summary>
        /// Logo image path.
        /// </summary>
        private string logoPath;

        /// <summary>
        /// Icon resource name suffix.
        /// </summary>
        private string iconSuffix;

        /// <summary>
        /// Small logo image path.
        /// </summary>
        private string smallLogoPath;

        public ProductInfo()
        {
            const string productFolder = "data-generator/";
            displayName = "sytaTor Data Generator";
            shortName = "Data Generator";
            companyName = "Devart";
            copyrightHolder = "Devart";
            productKey = "sdg";
            productPage = SiteHomeUrl + productFolder;
            // Version is taken from this assembly's version and must be set before CompactVersion
            // is requested. That string calls Version.ToString(2).
            SetVersion(typeof(ProductInfo).Assembly.GetName().Version);
            SetSiteHost("data-generator");
            SetSiteUrl(SiteDomain + productFolder.TrimEnd('/'));
            SetSupportEmail("support@devart.example");
            SetStoreUrl(SiteDomain + productFolder + "ordering.html");
            SetDownloadUrl(SiteDomain + productFolder + "download.html");
            SetForumUrl(SiteDomain + "forums/" + productFolder);
            // SetHelpUrl and SetDocsBaseUrl store their values unchanged. Both end in "/" so that
            // relative pages such as "getting-started/activation.html" can be appended directly.
            SetHelpUrl(DocsUrl + productFolder);
            SetBlogUrl(SiteHomeUrl + "blogs/");
            SetDocsBaseUrl(DocsUrl + productFolder);
            SetContactUrl(SiteHomeUrl + "company/contact.html");
            SetTrialUrl(SiteHomeUrl + productFolder + "download.html");
            SetBuyUrl(SiteHomeUrl + productFolder + "ordering.html");
            SetRegisterUrl(SiteHomeUrl + "register/");
            SetFeaturesUrl(SiteHomeUrl + productFolder + "features.html");
            SetKnowledgeBaseUrl(DocsUrl + productFolder + "knowledge-base.html");
            SetReleaseNotesUrl(SiteHomeUrl + productFolder + "revision_history.html");
            SetSupportHubUrl(SiteHomeUrl + "support/");
            SetPrivacyUrl(SiteHomeUrl + "privacy.html");
            SetUpdateUrl(SiteHomeUrl + "updates/");
            SetDownloadPath("sdg");
            SetIconSuffix("DataGenerator.ico");
            // The EULA file is expected next to this assembly on disk.
            SetEulaPath(Path.Combine(Path.GetDirectoryName(typeof(ProductInfo).Assembly.Location), "EULA.rtf"));
        }

        /// <summary>
        /// Getting the product title.
        /// </summary>
        /// <returns>Returns the product title.</returns>
        protected string GetProductTitle()
        {
            return productTitle;
        }

        /// <summary>
        /// Setting the product title.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        private void SetProductTitle(string value)
        {
            productTitle = value;
        }

        /// <summary>
        /// Getting the product edition.
        /// </summary>
        /// <returns>Returns the product edition.</returns>
        protected string GetEdition()
        {
            return edition;
        }

        /// <summary>
        /// Setting the product edition.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetEdition(string value)
        {
            // ApplyEdition runs only when the code actually changes, so repeating a value costs
            // nothing. A null value while the field is still null is ignored. Any code other than
            // Exp, Std, Pro, Ent or Ru (ignoring case) makes GetEditionName throw.
            if (edition != value)
            {
                edition = value;
                ApplyEdition(edition);
            }
        }

        /// <summary>
        /// Loading the icon.
        /// </summary>
        /// <returns>Returns icon.</returns>
        protected virtual Icon LoadIcon()
        {
            string[] names = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            foreach (string name in names)
            {
                // The first manifest resource whose name ends with the suffix wins, ignoring case.
                // Resource names are usually namespace-qualified, so only the end is matched.
                if (name.EndsWith(GetIconSuffix(), StringComparison.InvariantCultureIgnoreCase))
                {
                    Stream imageStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
                    if (imageStream != null)
                    {
                        return new Icon(imageStream);
                    }
                }
            }

            // A null result is not cached by the Icon property, so every access repeats the
            // resource scan until an icon is found.
            return null;
        }

        /// <summary>
        /// Getting the display name.
        /// </summary>
        /// <returns>Returns the display name.</returns>
        protected string GetDisplayName()
        {
            return displayName;
        }

        /// <summary>
        /// Getting the short name.
        /// </summary>
        /// <returns>Returns the short name.</returns>
        protected string GetShortName()
        {
            return shortName;
        }

        /// <summary>
        /// Getting the company name.
        /// </summary>
        /// <returns>Returns the company name.</returns>
        protected string GetCompanyName()
        {
            return companyName;
        }

        /// <summary>
        /// Getting the copyright holder.
        /// </summary>
        /// <returns>Returns the copyright holder.</returns>
        protected string GetCopyrightHolder()
        {
            return copyrightHolder;
        }

        /// <summary>
        /// Getting the EULA path.
        /// </summary>
        /// <returns>Returns the EULA path.</returns>
        protected string GetEulaPath()
        {
            return eulaPath;
        }

        /// <summary>
        /// Setting the EULA path.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetEulaPath(string value)
        {
            eulaPath = value;
        }

        /// <summary>
        /// Getting the logo image path.
        /// </summary>
        /// <returns>Returns the logo image path.</returns>
        protected string GetLogoPath()
        {
            return logoPath;
        }

        /// <summary>
        /// Setting the logo image path.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetLogoPath(string value)
        {
            logoPath = value;
        }

        /// <summary>
        /// Getting the icon resource name suffix.
        /// </summary>
        /// <returns>Returns the icon resource name suffix.</returns>
        protected string GetIconSuffix()
        {
            return iconSuffix;
        }

        /// <summary>
        /// Setting the icon resource name suffix.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetIconSuffix(string value)
        {
            iconSuffix = value;
        }

        /// <summary>
        /// Getting the small logo image path.
        /// </summary>
        /// <returns>Returns the small logo image path.</returns>
        protected string GetSmallLogoPath()
        {
            return smallLogoPath;
        }

        /// <summary>
        /// Setting the small logo image path.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetSmallLogoPath(string value)
        {
            smallLogoPath = value;
        }

        /// <summary>
        /// Sets the product version.
        /// </summary>
        /// <param name="productVersion">The product version.</param>
        protected void SetVersion(Version productVersion)
        {
            Version = productVersion;
        }

        /// <summary>
        /// Setting the site URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetSiteUrl(string value)
        {
            if (value.StartsWith("http://"))
            {
                siteUrl = value;
            }
            else
            {
                siteUrl = "http://" + value;
            }
        }

        /// <summary>
        /// Setting the support email.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetSupportEmail(string value)
        {
            // The address and its mailto link are always set together, so the two cannot disagree.
            supportEmail = value;
            supportEmailLink = "mailto:" + value;
        }

        /// <summary>
        /// Setting the store URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetStoreUrl(string value)
        {
            // Follows the same scheme rule as SetSiteUrl.
            if (value.StartsWith("http://"))
            {
                storeUrl = value;
            }
            else
            {
                storeUrl = "http://" + value;
            }
        }

        /// <summary>
        /// Setting the download URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetDownloadUrl(string value)
        {
            // Follows the same scheme rule as SetSiteUrl.
            if (value.StartsWith("http://"))
            {
                downloadUrl = value;
            }
            else
            {
                downloadUrl = "http://" + value;
            }
        }

        /// <summary>
        /// Setting the forum URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetForumUrl(string value)
        {
            if (value.StartsWith("http://"))
            {
                forumUrl = value;
            }
            else
            {
                forumUrl = "http://" + value;
            }
        }

        /// <summary>
        /// Setting the help URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetHelpUrl(string value)
        {
            helpUrl = value;
        }

        /// <summary>
        /// Setting the blog URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetBlogUrl(string value)
        {
            blogUrl = value;
        }

        /// <summary>
        /// Setting the documentation base URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetDocsBaseUrl(string value)
        {
            docsBaseUrl = value;
        }

        /// <summary>
        /// Setting the contact URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetContactUrl(string value)
        {
            contactUrl = value;
        }

        /// <summary>
        /// Setting the trial URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetTrialUrl(string value)
        {
            trialUrl = value;
        }

        /// <summary>
        /// Setting the buy URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetBuyUrl(string value)
        {
            buyUrl = value;
        }

        /// <summary>
        /// Setting the registration URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetRegisterUrl(string value)
        {
            registerUrl = value;
        }

        /// <summary>
        /// Setting the features URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetFeaturesUrl(string value)
        {
            featuresUrl = value;
        }

        /// <summary>
        /// Setting the knowledge base URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetKnowledgeBaseUrl(string value)
        {
            knowledgeBaseUrl = value;
        }

        /// <summary>
        /// Setting the site host.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetSiteHost(string value)
        {
            siteHost = value;
        }

        /// <summary>
        /// Setting the release notes URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetReleaseNotesUrl(string value)
        {
            releaseNotesUrl = value;
        }

        /// <summary>
        /// Setting the support hub URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetSupportHubUrl(string value)
        {
            supportHubUrl = value;
        }

        /// <summary>
        /// Setting the privacy URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetPrivacyUrl(string value)
        {
            privacyUrl = value;
        }

        /// <summary>
        /// Setting the update URL.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetUpdateUrl(string value)
        {
            updateUrl = value;
        }

        /// <summary>
        /// Setting the download path.
        /// </summary>
        /// <param name="value">Value that will be set.</param>
        protected void SetDownloadPath(string value)
        {
            downloadPath = value;
        }

        /// <summary>
        /// Getting the download link pattern.
        /// </summary>
        /// <returns>Returns the download link pattern.</returns>
        protected virtual string GetDownloadLinkPattern()
        {
            // "x86" is added only when both conditions hold. An x86 process under any other IDE
            // type gets no platform part.
            var platform =
                ProductInfoExtensions.IsX86(this) && ServiceManager.Shell.IdeType == IdeType.DevExpress ? "x86" : string.Empty;

            // This comparison is case-sensitive, unlike GetEditionName, so only exactly "Ru" adds
            // the "ru" language part. A code such as "ru" would give an empty part here.
            var language = edition == "Ru" ? edition.ToLowerInvariant() : string.Empty;

            // The bracketed tokens stay unresolved in this string. With siteHost "data-generator",
            // downloadPath "sdg", edition "Ru" and no platform, the result is
            // "[$DevartSite]data-generator/sdg[$Major][$Minor]ru[$Beta].exe". The language part
            // always comes before the platform part, for example "...rux86[$Beta].exe".
            return "[$DevartSite]" + siteHost + "/" + downloadPath + "[$Major][$Minor]" + language + platform + "[$Beta].exe";
        }
        #endregion

        #region IProduct implementation

        /// <summary>
        /// Product build type.
        /// </summary>
        public BuildType BuildType
        {
            // This type always reports a release build.
            get { return BuildType.Release; }
        }

        /// <summary>
        /// Product icon.
        /// </summary>
        public Icon Icon
        {
            get
            {
                // The icon is loaded lazily on first access and reused after that.
                if (icon == null)
                {
                    icon = LoadIcon();
                }

                return icon;
            }
        }

        /// <summary>
        /// Product version.
        /// </summary>
        public Version Version { get; private set; }

        /// <summary>
        /// Returns image associated with the specified resource.
        /// </summary>
        /// <param name="imageName">The image resource name.</param>
        /// <returns>The specified image.</returns>
        private Image GetImage(string imageName)
        {
            // A null or empty resource name returns null without touching the assembly resources.
            return string.IsNullOrEmpty(imageName) ? null : MiscUtils.GetBitmap(GetType().Assembly, imageName);
        }

        /// <summary>
        /// Returns image associated with the this.
        /// </summary>
        /// <param name="image">The product image.</param>
        /// <returns>The specified image.</returns>
        public Image GetImage(ProductImage image)
        {
            // Both axes use the same current Windows scale factor.
            return GetImage(image, WinUtils.ScaleFactor, WinUtils.ScaleFactor);
        }

        /// <summary>
        /// Returns image associated with the this.
        /// </summary>
        /// <param name="image">The product image.</param>
        /// <param name="scaleX"></param>
        /// <param name="scaleY"></param>
        /// <returns>The specified image.</returns>
        public virtual Image GetImage(ProductImage image, double scaleX, double scaleY)
        {
            // Only Logo and Splash map to an image, using the logo and small logo paths. Any other
            // ProductImage returns null.
            switch (image)
            {
                case ProductImage.Logo:
                    return GetImage(GetLogoPath());
                case ProductImage.Splash:
                    return GetImage(GetSmallLogoPath());
            }

            return null;
        }

        /// <summary>
        /// Returns a string value associated with the product info.
        /// </summary>
        /// <param name="stringId">String identifier.</param>
        /// <returns>The string value.</returns>
        public virtual string GetString(ProductInfoString stringId)
        {
            // GetString never returns null. Unset fields and unknown identifiers both come back as
            // an empty string.
            return GetStringValue(stringId) ?? string.Empty;
        }

        /// <summary>
        /// Returns build suffix.
        /// </summary>
        /// <param name="buildType"></param>
        /// <param name="addLeadingBlank"></param>
        /// <returns>Build suffix.</returns>
        public string GetBuildSuffix(BuildType buildType, bool addLeadingBlank)
        {
            string suffix = string.Empty;

            // Only Alpha and Beta produce text. Every other build type leaves the suffix empty.
            switch (buildType)
            {
                case BuildType.Alpha:
                    suffix = "Alpha";
                    break;
                case BuildType.Beta:
                    suffix = "Beta";
                    break;
            }

            // A blank is prefixed only to a non-empty suffix. Beta with true gives " Beta", and
            // Release gives "" either way.
            if (addLeadingBlank && suffix.Length > 0)
            {
                suffix = " " + suffix;
            }

            return suffix;
        }

        /// <summary>
        /// Returns language suffix.
        /// </summary>
        /// <param name="addTrailingSymbol"></param>
        /// <returns>Language suffix.</returns>
        public string GetCultureFolder(bool addTrailingSymbol)
        {
            var cultureInfo = GetConfiguredCultureName();
            string suffix = string.Empty;

            // Only the exact, case-sensitive name "ru-RU" maps to a folder. Every other culture,
            // including an empty one, gives "".
            if (cultureInfo == "ru-RU")
            {
                suffix = "ru";
            }

            // The slash is added only to a non-empty folder, so "ru" becomes "ru/" and an empty
            // folder stays "".
            if (addTrailingSymbol && suffix.Length > 0)
            {
                suffix += "/";
            }

            return suffix;
        }

        /// <summary>
        /// Get client's culture (ru-Ru or null)
        /// </summary>
        /// <returns></returns>
        private string GetConfiguredCultureName()
        {
            // The configuration belongs to the assembly that declares the runtime type, so a
            // derived class in another assembly reads its own config file. The file is reopened on
            // every call.
            var config = ConfigurationManager.OpenExeConfiguration(GetType().Assembly.Location);
            string culture = string.Empty;

            // A missing "culture" key yields an empty string, not null.
            if (config.AppSettings.Settings["culture"] != null)
            {
                culture = config.AppSettings.Settings["culture"].Value;
            }

            return culture;
        }

        /// <summary>
        /// Getting the string value.
        /// </summary>
        /// <param name="stringId">String identifier.</param>
        /// <returns>Return the string value.</returns>
        private string GetStringValue(ProductInfoString stringId)
        {
            switch (stringId)
            {
                case ProductInfoString.CompanyName:
                    return "Devart";
                case ProductInfoString.SiteUrl:
                    return SiteDomain + GetCultureFolder(true);
                case ProductInfoString.ProductName:
                case ProductInfoString.Name:
                case ProductInfoString.ProductFullName:
                    return GetDisplayName();
                case ProductInfoString.LegalCopyrightInfo:
                    // The year comes from the clock at each call and is formatted with the shell's
                    // culture, not the thread culture.
                    return string.Format(ServiceManager.Shell.Culture, StringsRes.DevartCopyrightFormat, DateTime.Now.Year.ToString());
                case ProductInfoString.ProductShortName:
                    return GetShortName();
                case ProductInfoString.ProductCompany:
                    return GetCompanyName();
                case ProductInfoString.CopyrightHolder:
                    return GetCopyrightHolder();
                case ProductInfoString.ProductTitle:
                    return GetProductTitle();
                case ProductInfoString.EditionName:
                case ProductInfoString.Edition:
                    return edition;
                case ProductInfoString.CompactVersion:
                    return GetDisplayName() + " " + Version.ToString(2);
                case ProductInfoString.SiteUrlNoParams:
                    return siteUrl;
                case ProductInfoString.SupportEmail:
                    return supportEmail;
                case ProductInfoString.SupportEmailLink:
                    return supportEmailLink;
                case ProductInfoString.StoreUrl:
                    return storeUrl;
                case ProductInfoString.DownloadUrl:
                    return downloadUrl;
                case ProductInfoString.ForumUrl:
                    return forumUrl;
                case ProductInfoString.HelpUrl:
                    return helpUrl;
                case ProductInfoString.BlogUrl:
                    return blogUrl;
                case ProductInfoString.DocumentationUrl:
                    return docsBaseUrl;
                case ProductInfoString.ContactUrl:
                    return contactUrl;
                case ProductInfoString.BuyUrl:
                    return buyUrl;
                case ProductInfoString.RegisterUrl:
                    return registerUrl;
                case ProductInfoString.FeaturesUrl:
                    return featuresUrl;
                case ProductInfoString.FeedbackLink:
                    return productPage + "feedback.html";
                case ProductInfoString.SuggestFeatureLink:
                    return productPage + "suggest-feature.html";
                case ProductInfoString.HelpNamespace:
                    return "index";
                case ProductInfoString.TrialUrl:
                    return trialUrl;
                case ProductInfoString.KnowledgeBaseUrl:
                    return knowledgeBaseUrl;
                case ProductInfoString.ProductKey:
                    return productKey;
                case ProductInfoString.SiteHost:
                    return siteHost;
                case ProductInfoString.ProductPage:
                    return productPage;
                case ProductInfoString.ProdSiteUrl:
                    return (siteUrl + "/revision_history.html").Replace("/ru", string.Empty);
                case ProductInfoString.DocUrl:
                    // The join works the same way as ProdSiteUrl, ending in "/whatsnew.html", and
                    // every "/ru" substring is removed.
                    return (siteUrl + "/whatsnew.html").Replace("/ru", string.Empty);
                case ProductInfoString.ReleaseNotesUrl:
                    return releaseNotesUrl;
                case ProductInfoString.SupportHubUrl:
                    return supportHubUrl;
                case ProductInfoString.ConfiguredCulture:
                    return GetConfiguredCultureName();
                case ProductInfoString.PrivacyUrl:
                    return privacyUrl;
                case ProductInfoString.EditionNote:
                    return editionNote;
                case ProductInfoString.UpdateUrl:
                    return updateUrl;
                case ProductInfoString.EulaUrl:
                    return "http://www.devart.example/using-website/eula.html";
                case ProductInfoString.DownloadPageUrl:
                    return GetDownloadLinkPattern();
                case ProductInfoString.StudioInstallFolder:
                    return GetStudioInstallFolder();
                case ProductInfoString.EulaPath:
                    return GetEulaPath();
                case ProductInfoString.ActivationInstructionUrl:
                    return docsBaseUrl + "getting-started/activation.html";
                case ProductInfoString.SupportCenterUrl:
                    return "https://id.devart.example/";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Applies the edition to the product title.
        /// </summary>
        /// <param name="src">Source.</param>
        private void ApplyEdition(string src)
        {
            SetProductTitle(GetEditionName(src));
            // The note is assigned only for the Ru edition. For all other editions editionNote is
            // left as it was.
            if (src == "Ru")
            {
                editionNote = "(бесплатно для некоммерческого использования)";
            }
        }

        /// <summary>
        /// Converting the edition in string.
        /// </summary>
        /// <param name="src">Source.</param>
        /// <returns>Return the converted edition.</returns>
        public static string GetEditionName(string src)
        {
            if (string.Equals(src, "Exp", StringComparison.InvariantCultureIgnoreCase))
            {
                return "Express";
            }

            if (string.Equals(src, "Std", StringComparison.InvariantCultureIgnoreCase))
            {
                return "Standard";
            }

            if (string.Equals(src, "Pro", StringComparison.InvariantCultureIgnoreCase))
            {
                return "Professional";
            }

            if (string.Equals(src, "Ent", StringComparison.InvariantCultureIgnoreCase))
            {
                return "Enterprise";
            }

            if (string.Equals(src, "Ru", StringComparison.InvariantCultureIgnoreCase))
            {
                return "Русская редакция";
            }

            // Null and empty codes also reach this line, because none of the comparisons above
            // match them.
            throw new InvalidOperationException("Unknown Edition type: " + src);
        }

        /// <summary>
        /// Hardware identifier.
        /// </summary>
        public string HardwareId
        {
            // The license members below pass straight through to ProductLicense, so their values
            // follow its state.
            get { return ProductLicense.HardwareId; }
        }

        /// <summary>
        /// Currently used product instance number within the computer (1-5)
        /// </summary>
        public int EvaluationCurrent
        {
            get { return ProductLicense.EvaluationCurrent; }
        }

        /// <summary>
        /// Days left in the evaluation period.
        /// </summary>
        public int EvaluationDaysLeft
        {
            get { return ProductLicense.EvaluationDaysLeft; }
        }

        /// <summary>
        /// Evaluation duration in days.
        /// </summary>
        public int EvaluationDays
        {
            get { return ProductLicense.EvaluationDays; }
        }

        /// <summary>
        /// Whether evaluation period is enabled or not.
        /// </summary>
        public bool EvaluationEnabled
        {
            get { return ProductLicense.EvaluationEnabled; }
        }

        /// <summary>
        /// Whether evaluation has expired or not.
        /// </summary>
        public bool EvaluationExpired
        {
            get { return ProductLicense.EvaluationExpired; }
        }

        /// <summary>
        /// The license owner.
        /// </summary>
        public ILicenseOwner Owner
        {
            get { return ProductLicense.Owner; }
        }

        /// <summary>
        /// Indicates whether license is valid and application is licensed.
        /// </summary>
        public bool Licensed
        {
            get { return ProductLicense.Licensed; }
        }

        /// <summary>
        /// Current evaluation text.
        /// </summary>
        public string EvaluationText
        {
            get { return ProductLicense.EvaluationText; }
        }

        /// <summary>
        /// Validates the license and applies the licensed edition.
        /// </summary>
        public void ValidateLicense(bool silenceTrial = true)
        {
            // The license is validated before its edition is read, so SetEdition receives the
            // edition that results from this validation. SetEdition then rebuilds the product
            // title from that edition.
            ProductLicense.ValidateLicense(this, silenceTrial);
            SetEdition(ProductLicense.Edition);
        }

        /// <summary>
        /// Getting the console application path in the installation folder.
        /// </summary>
        /// <returns>Returns the console application path.</returns>
        private string GetStudioInstallFolder()
        {
            // The result is the full path of a .com file, not a folder. It has this assembly's
            // file name and sits in the same directory: "C:\App\Tool.dll" gives "C:\App\Tool.com".
            string appFile = Path.GetFileNameWithoutExtension(GetType().Assembly.Location);
            appFile += ".com";
            return Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), appFile);
        }

        #endregion
    }
}
