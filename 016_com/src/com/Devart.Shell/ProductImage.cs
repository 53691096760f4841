/*
 * Product image kinds; AboutImage and AboutDialog equal About, and ProductLogo equals Logo.
 */
namespace Devart.Shell
{
	public enum ProductImage
	{
		Icon48,
		About,
		LogoBig,
		Logo,
		LogoFull,
		Splash,
		Small,
		Header,
		Icon16,
		MenuIcon,
		ProductLogo32,
		LicenseBuilderFormIllustration,
		AboutImage = About,
		AboutDialog = About,
		ProductLogo = Logo
	}
}
