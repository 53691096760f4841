/*
 * Supplies product identity strings, images, an icon and license status to the licensing shell
 * through IProductInfo and ILicenseInfo. The constructor reads ProductInfoAttribute from the
 * executing assembly, builds composite name strings from it, and sets image and activation
 * defaults. The protected setters fill the remaining URL, e-mail and text fields afterwards.
 * GetString routes each ProductInfoString value through ResolveString, which maps it to a stored
 * field, a literal or a computed value, and turns a null result into an empty string. The license
 * state properties and ValidateLicense pass straight through to LicenseUtils.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Devart.SytaTor.Trial;
using Devart.Shell;
using Devart.Shell.Common.Utils;
namespace ProductLicensing
{
  internal class ProductInfoProvider : IProductInfo, ILicenseInfo
  {
    /// <summary>
    /// Set in the constructor and returned for LockedFeature_Error_Message; subclasses can
    /// overwrite it.
    /// </summary>
    protected string editionLabel;
    /// <summary>
    /// Returned for LockedFeature_Prefix, and lower-cased into the link text built by
    /// SetFullProductTitle.
    /// </summary>
    protected string productSlug;
    /// <summary>
    /// Initialised to an empty string, so the Dialog_TxtL_ActivationCode lookup yields "" rather
    /// than null.
    /// </summary>
    private string activationCode = "";
    /// <summary>
    /// Fixed at Release for every instance, whatever the attribute's BuildType text says.
    /// </summary>
    public BuildType BuildType => BuildType.Release;
    private string supportUrl;
    /// <summary>
    /// activationBase and activationUrl are always written together by SetActivationBase, so they
    /// stay consistent.
    /// </summary>
    private string activationBase;
    private string activationUrl;
    private string purchaseUrl;
    private string renewUrl;
    private string contactEmail;
    private string fullProductTitle;
    private string supportEmail;
    private string salesEmail;
    private string forumUrl;
    private string trialUrl;
    private string blogUrl;
    private string websiteUrl;
    private string documentationUrl;
    private string activationNotice;
    private string feedbackUrl;
    private string configFolderName;
    /// <summary>
    /// Starts as the executing assembly's version and can be replaced through SetVersion.
    /// </summary>
    private Version version;
    /// <summary>
    /// Lazily filled by the Icon getter and cached after the first successful load.
    /// </summary>
    private Icon icon;
    private string legalLinksBaseUrl;
    private string productKey;
    private string productDescription;
    private string lockedFeaturesRestrictionMessage;
    private string legalPrefix;
    private string productEdition;
    private string productName;
    private string buildSuffix;
    private string programDataPath;
    private string customText;
    private string smallImageName;
    private string iconResourceSuffix;
    private string largeImageName;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ProductInfoProvider()
    {
      // The image and icon-resource defaults are set before the attribute is read, so a subclass
      // can override them afterwards.
      SetSmallImageName("White");
      SetIconResourceSuffix("cfe");
      SetLargeImageName("noicon_16x16.png");
      Assembly executingAssembly = Assembly.GetExecutingAssembly();
      // The attribute is fetched with "as", so an assembly without ProductInfoAttribute yields
      // null and the next line throws a NullReferenceException.
      ProductInfoAttribute customAttribute = Attribute.GetCustomAttribute((Assembly) executingAssembly, typeof (ProductInfoAttribute)) as ProductInfoAttribute;
      SetProductName(customAttribute.ProductName);
      // Each optional part is appended with a leading space only when it is non-empty, so no
      // doubled spaces appear; for example, name "Studio", edition "Pro" and prefix "X" give
      // "Studio Pro X", and with an empty edition "Studio X".
      StringBuilder stringBuilder = new StringBuilder(GetProductName());
      if (!string.IsNullOrEmpty(customAttribute.ProductEdition))
        stringBuilder.Append(" ").Append(customAttribute.ProductEdition);
      if (!string.IsNullOrEmpty(customAttribute.ProductPrefix))
        stringBuilder.Append(" ").Append(customAttribute.ProductPrefix);
      SetProductEdition(stringBuilder.ToString());
      // Setting Length to zero clears the builder so it can be reused for the next composite
      // string.
      stringBuilder.Length = 0;
      stringBuilder.Append(GetProductName());
      if (!string.IsNullOrEmpty(customAttribute.BuildType))
        stringBuilder.Append(" ").Append(customAttribute.BuildType);
      if (!string.IsNullOrEmpty(customAttribute.ProductPrefix))
        stringBuilder.Append(" ").Append(customAttribute.ProductPrefix);
      // Stored as buildSuffix and returned for the CompanyName lookup; name "Studio" with build
      // type "Beta" and no prefix gives "Studio Beta".
      SetBuildSuffix(stringBuilder.ToString());
      stringBuilder.Length = 0;
      // CompanyName is appended unconditionally; if it is null or empty, the result starts with a
      // space.
      stringBuilder.Append(customAttribute.CompanyName).Append(" ").Append(GetProductName());
      if (!string.IsNullOrEmpty(customAttribute.BuildType))
        stringBuilder.Append(" ").Append(customAttribute.BuildType);
      if (!string.IsNullOrEmpty(customAttribute.ProductPrefix))
        stringBuilder.Append(" ").Append(customAttribute.ProductPrefix);
      SetProgramDataPath(stringBuilder.ToString());
      stringBuilder.Length = 0;
      // legalPrefix combines the company name with the config folder name, while configFolderName
      // keeps the bare folder name.
      stringBuilder.Append(customAttribute.CompanyName).Append(" ").Append(customAttribute.ConfigFolderName);
      legalPrefix = stringBuilder.ToString();
      configFolderName = customAttribute.ConfigFolderName;
      version = executingAssembly.GetName().Version;
      editionLabel = "This functionality requires a PRO license";
      productSlug = "PRO";
      SetActivationBase("webgetpro.aspx");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual Icon LoadIcon()
    {
      // Returns an Icon built from the first manifest resource whose name ends with the configured
      // suffix (case-insensitive) and whose stream is non-null; returns null when nothing matches.
      foreach (string manifestResourceName in Assembly.GetExecutingAssembly().GetManifestResourceNames())
      {
        if (manifestResourceName.EndsWith(GetIconResourceSuffix(), StringComparison.InvariantCultureIgnoreCase))
        {
          using (Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestResourceName))
          {
            if (manifestResourceStream != null)
              return new Icon(manifestResourceStream);
          }
        }
      }
      return (Icon) null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected string GetProductEdition() => productEdition;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetProductEdition(string e)
    {
      productEdition = e;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected string GetProductName() => productName;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetProductName(string e)
    {
      productName = e;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected string GetBuildSuffix() => buildSuffix;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetBuildSuffix(string e)
    {
      buildSuffix = e;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected string GetProgramDataPath() => programDataPath;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetProgramDataPath(string e)
    {
      programDataPath = e;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected string GetCustomText() => customText;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetCustomText(string value)
    {
      customText = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected string GetSmallImageName() => smallImageName;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetSmallImageName(string value)
    {
      smallImageName = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected string GetIconResourceSuffix() => iconResourceSuffix;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetIconResourceSuffix(string value)
    {
      iconResourceSuffix = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected string GetLargeImageName() => largeImageName;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetLargeImageName(string value)
    {
      largeImageName = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetVersion(Version newValue)
    {
      version = newValue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetSupportUrl(string value)
    {
      supportUrl = !value.StartsWith("https://") ? "https://" + value : value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetActivationBase(string value)
    {
      activationBase = value;
      activationUrl = "http://" + value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetPurchaseUrl(string value)
    {
      purchaseUrl = !value.StartsWith("https://") ? "https://" + value : value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetRenewUrl(string value)
    {
      renewUrl = !value.StartsWith("https://") ? "https://" + value : value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetContactEmail(string value)
    {
      contactEmail = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetSupportEmail(string value)
    {
      supportEmail = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetSalesEmail(string value)
    {
      salesEmail = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetForumUrl(string value)
    {
      forumUrl = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetTrialUrl(string value)
    {
      trialUrl = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetBlogUrl(string value)
    {
      blogUrl = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetWebsiteUrl(string value)
    {
      websiteUrl = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetDocumentationUrl(string value)
    {
      documentationUrl = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetFeedbackUrl(string value)
    {
      feedbackUrl = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetLegalLinksBaseUrl(string value)
    {
      legalLinksBaseUrl = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetProductKey(string value)
    {
      productKey = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetProductDescription(string value)
    {
      productDescription = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Obsolete("Use SetLockedFeaturesRestrictionMessage")]
    protected void SetLockedMessageLegacy(string value) => SetLockedFeaturesRestrictionMessage(value);

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetLockedFeaturesRestrictionMessage(string value)
    {
      lockedFeaturesRestrictionMessage = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetActivationNotice(string value)
    {
      activationNotice = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetFullProductTitle(string value)
    {
      // legalLinksBaseUrl is read when this runs, so SetLegalLinksBaseUrl must be called first.
      // For example, base "B/" and value "v" give a link to "B/v" with the text "pro version". A
      // null productSlug would throw here.
      fullProductTitle = $"<a href=\"{legalLinksBaseUrl}{value}\">{productSlug.ToLowerInvariant()} version</a>";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ResolveString(ProductInfoString which)
    {
      switch (which)
      {
        case ProductInfoString.Dialog_BtBu_BuyNow:
          return "&Buy now";
        case ProductInfoString.Dialog_BtBu_ValidateLicense:
          return "&Continue";
        case ProductInfoString.AboutDialog_ClipTxt_ProdName:
          return GetProductEdition();
        case ProductInfoString.AboutDialog_ClipTxt_Copyright:
          // Formatted with the shell's locale and the current year each time it is called, so the
          // year is never cached.
          return string.Format((IFormatProvider) ServiceManager.Shell.LocaleInfo, StringsRes.DevartCopyrightFormat, DateTime.Now.Year.ToString());
        case ProductInfoString.ProdName:
          return GetProductName();
        case ProductInfoString.CompanyName:
          return GetBuildSuffix();
        case ProductInfoString.CompanyFolderName:
          return GetProgramDataPath();
        case ProductInfoString.LockedFeature_Error_Message:
          return editionLabel;
        case ProductInfoString.LockedFeature_Prefix:
          return productSlug;
        case ProductInfoString.WebSite:
          return supportUrl;
        case ProductInfoString.NotAvailableFeatures:
          return activationBase;
        case ProductInfoString.GetReleasesURL:
          return activationUrl;
        case ProductInfoString.ReportBugURL:
          return purchaseUrl;
        case ProductInfoString.RequestFeatureURL:
          return renewUrl;
        case ProductInfoString.PurchaseCallbackClickURL:
          return contactEmail;
        case ProductInfoString.PurchaseCustomParam1HomeURL:
          return supportEmail;
        case ProductInfoString.PurchaseCustomParam2EditionsURL:
          return salesEmail;
        case ProductInfoString.RegistrationURL:
          return forumUrl;
        case ProductInfoString.OrderURL:
          return blogUrl;
        case ProductInfoString.EditionComparissonURL:
          return websiteUrl;
        case ProductInfoString.ExpandEvaluationURL:
          return documentationUrl;
        case ProductInfoString.RecommendFeatureURL:
          return trialUrl;
        case ProductInfoString.PurchaseCustomParam3WhyOrderURL:
          return feedbackUrl;
        case ProductInfoString.CompanyFullFolderName:
          return configFolderName;
        case ProductInfoString.LegalLinksPreURL:
          return legalLinksBaseUrl;
        case ProductInfoString.LegalPrefix:
          return legalPrefix;
        case ProductInfoString.EULALink:
          return (supportUrl + "/eulav2.aspx").Replace("http://", string.Empty);
        case ProductInfoString.EULALink_NoHTTP:
          return (supportUrl + "/eulav2.aspx").Replace("http://", string.Empty);
        case ProductInfoString.PrivacyPolicy:
          return productKey;
        case ProductInfoString.SpecialThanksTo:
          return productDescription;
        case ProductInfoString.Dialog_TxtL_LockedFeature:
          return lockedFeaturesRestrictionMessage;
        case ProductInfoString.Dialog_TxtL_ActivationCode:
          return activationCode;
        case ProductInfoString.Dialog_TxtL_IfYouAlreadyPurchasedFormat:
          return activationNotice;
        case ProductInfoString.Dialog_TxtL_GetLicenseToFullyUnlockFormat:
          // Composite-format template with three placeholders; the caller supplies the arguments.
          return "This Job requires <b>{0}</b> in <b>{1}</b> {2}";
        case ProductInfoString.Dialog_TxtL_CommercialPurposesFormat:
          return fullProductTitle;
        case ProductInfoString.AboutDialog_ClipTxt_LicenseOwner:
          // Computed from the assembly location on every call, not read from a field.
          return GetLicenseFilePath();
        case ProductInfoString.AboutDialog_ClipTxt_LicenseType:
          return GetCustomText();
        default:
          return string.Empty;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private Image LoadImage(string resName)
    {
      // Returns null for a null or empty name without touching the resources; otherwise MiscUtils
      // loads the bitmap from this type's own assembly.
      return string.IsNullOrEmpty(resName) ? (Image) null : MiscUtils.GetBitmap(GetType().Assembly, resName);
    }

    public Icon Icon
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        // A null result from LoadIcon is not cached, so the resource scan runs again on each get
        // until an icon is found.
        if (icon == null)
          icon = LoadIcon();
        return icon;
      }
    }

    public Version Version
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => version;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Image GetImage(ProductImage which)
    {
      // Only two image kinds are backed by resource names; every other kind returns null.
      switch (which)
      {
        case ProductImage.Icon16:
          return LoadImage(GetSmallImageName());
        case ProductImage.LicenseBuilderFormIllustration:
          return LoadImage(GetLargeImageName());
        default:
          return (Image) null;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual string GetString(ProductInfoString which) => ResolveString(which) ?? string.Empty;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string FormatBuildType(BuildType which, bool bAllowPrefix)
    {
      // Trial and Standard get uppercase labels and all other build types give an empty string;
      // the leading space is added only to a non-empty label, so (Trial, true) gives " TRIAL" and
      // (Release, true) gives "".
      string str = string.Empty;
      switch (which)
      {
        case BuildType.Trial:
          str = "TRIAL";
          break;
        case BuildType.Standard:
          str = "STANDARD";
          break;
      }
      if (bAllowPrefix && str.Length > 0)
        str = " " + str;
      return str;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string FormatEvaluationLabel(bool bAllowPrefix)
    {
      // str starts empty and nothing assigns it, so the length check always fails and the method
      // returns "" for either argument.
      string str = string.Empty;
      if (bAllowPrefix && str.Length > 0)
        str += " ";
      return str;
    }

    /// <summary>
    /// This and the following license properties hold no state; each get reads LicenseUtils
    /// directly, so values reflect its current state.
    /// </summary>
    public string HardwareId
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => LicenseUtils.HardwareId;
    }

    public int EvaluationCurrent
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => LicenseUtils.EvaluationCurrent;
    }

    public int EvaluationDaysLeft
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => LicenseUtils.EvaluationDaysLeft;
    }

    public int EvaluationDays
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => LicenseUtils.EvaluationDays;
    }

    public bool EvaluationEnabled
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => LicenseUtils.EvaluationEnabled;
    }

    public bool EvaluationExpired
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => LicenseUtils.EvaluationExpired;
    }

    public ILicenseOwner Owner
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => LicenseUtils.Owner;
    }

    public bool Licensed
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => LicenseUtils.Licensed;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ValidateLicense(bool showUI = true)
    {
      // Passes this instance so LicenseUtils can query the product strings and images through the
      // IProductInfo interface.
      LicenseUtils.ValidateLicense((IProductInfo) this, showUI);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string GetLicenseFilePath()
    {
      // Replaces the assembly file's extension with ".License" in the same directory;
      // "dir/Tool.dll" gives "dir/Tool.License".
      string str = Path.GetFileNameWithoutExtension(GetType().Assembly.Location) + ".License";
      return Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), str);
    }
  }
}
