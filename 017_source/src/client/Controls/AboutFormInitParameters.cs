/*
 * Value bag for the About form, filled in one pass by FromProductInfo. Strings and images come
 * from keyed lookups on the product info. The build type picks a status label, and the edition
 * gains a suffix unless the shell culture is Russian. The evaluation text is read only when the
 * product info also implements ILicenseInfo.
 */
using System;
using System.Drawing;

namespace Devart.Shell.Controls;

/// <summary>
/// Contains the values displayed by the About form.
/// </summary>
public struct AboutFormInitParameters
{
    public string ProductTitle;
    public string ProductFullName;
    public string Edition;
    public string Localization;
    public string Status;
    public Version ProductVersion;
    public string ForumAddress;
    public string ProductPage;
    public string Support;
    public string VisualStudioGalleryLink;
    public string ProductUsageRestriction;
    public string Evaluation;
    public string AdditionalInfo;
    public string Copyright;
    public Image AboutImage;
    public Image ProductLogo;
    public IProductInfo ProductInfo;

    /// <summary>
    /// Creates the parameters from the specified product information.
    /// </summary>
    /// <param name="productInfo">The product information.</param>
    /// <returns>The filled parameters.</returns>
    public static AboutFormInitParameters FromProductInfo(IProductInfo productInfo)
    {
        // Starting from default leaves every unassigned field null. Localization is never set
        // here.
        var parameters = default(AboutFormInitParameters);
        parameters.ProductInfo = productInfo;
        // productInfo must not be null, because this first call would throw
        // NullReferenceException.
        parameters.ProductTitle = productInfo.GetString(ProductInfoString.ProductTitle);
        // The full name simply copies the title.
        parameters.ProductFullName = parameters.ProductTitle;
        parameters.ProductVersion = productInfo.Version;
        parameters.ProductUsageRestriction = productInfo.GetString(ProductInfoString.ProductUsageRestriction);

        switch (productInfo.BuildType)
        {
            case BuildType.Alpha:
                parameters.Status = GlossaryRes.Alpha;
                break;
            case BuildType.Beta:
                parameters.Status = GlossaryRes.Beta;
                break;
            case BuildType.CTP:
                parameters.Status = GlossaryRes.CTP;
                break;
            // Any build type other than Alpha, Beta or CTP gets an empty status rather than null.
            default:
                parameters.Status = string.Empty;
                break;
        }

        parameters.Edition = productInfo.GetString(ProductInfoString.Edition);
        // For example, Edition "Professional" becomes "Professional Edition" under en-US but stays
        // "Professional" under ru-RU. A null or empty edition is left unchanged.
        if (!string.IsNullOrEmpty(parameters.Edition)
            && !ServiceManager.Shell.Culture.TwoLetterISOLanguageName.Equals("ru", StringComparison.InvariantCultureIgnoreCase))
        {
            parameters.Edition += " Edition";
        }

        parameters.ForumAddress = productInfo.GetString(ProductInfoString.ForumAddress);
        parameters.ProductPage = productInfo.GetString(ProductInfoString.ProductPage);
        parameters.Support = productInfo.GetString(ProductInfoString.Support);
        parameters.VisualStudioGalleryLink = productInfo.GetString(ProductInfoString.VisualStudioGalleryLink);

        var licenseInfo = productInfo as ILicenseInfo;
        // Null when the product info does not implement ILicenseInfo.
        parameters.Evaluation = licenseInfo?.EvaluationText;

        parameters.AdditionalInfo = productInfo.GetString(ProductInfoString.AdditionalInfo);
        parameters.Copyright = productInfo.GetString(ProductInfoString.Copyright);
        parameters.AboutImage = productInfo.GetImage(ProductImage.AboutImage);
        parameters.ProductLogo = productInfo.GetImage(ProductImage.ProductLogo);

        return parameters;
    }
}
