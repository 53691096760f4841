/*
 * Fills in the product metadata for the MySQL edition in the constructor, setting names, version
 * text, messages and publisher details on the base class. GetImage picks a resource for the logo,
 * about-dialog and menu-icon kinds and hands any other kind to the base class. LoadIcon supplies
 * the main icon.
 */
using System;

using System.Windows;
using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Common;
using System.Drawing;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Interop;
using ImageExtensions;
using System.Drawing.Drawing2D;

namespace ProductInfo
{
	/// <summary>
	/// Product information: names, version, messages and images.
	/// </summary>
	sealed class ProductInfoProvider : ProductInfoBase
	{
		#region Constructor

		public ProductInfoProvider() : base()
		{
            ProductName = SytaTorUtils.SytaTorMySQLEngine;
            LongProductName = EngineName;
            // The shown version joins the product version with the connector's version, separated
            // by a comma.
            ProductVersion = Version + ", Fabrikam Connector " + Connector.Version;
            AssemblyCopyright = "Copyright \x00a9 2004 - 2016 Fabrikam";
			AssemblyDescription = string.Format(SR.RestrictedFunctionalityMessage, SytaTorUtils.SytaTorMySQLEngine);
            // The product name is inserted with every occurrence of "Studio" replaced by
            // "Enterprise", so a name such as "X Studio" appears as "X Enterprise".
            PostInstallMessage = string.Format(Devart.SytaTor.SR.PostInstallMessage, SytaTorUtils.ProductName.Replace("Studio", "Enterprise"));

            AllowsSettingsReport = true;
            Publisher = "Fabrikam";
            SupportLink = "";
            ProductCode = string.Format("{{02540C83-8366-4D7E-B165-A70F558710EE}}", Int32.Parse(Version.Replace(".", "")));
            BuildType = "V2";            
            ReleaseName = "on";
            SerialNamesList = null;
            CurrentSerialName = string.Empty;
            ZeroSerialExpiredMessage = string.Format(Devart.SytaTor.SR.RestrictedFunctionalityMessage, "});///]X))],5sb 7nzzo .rrnnj rkkvIpo twsswo. r. twrKee Rkj, vIx9 fpiXX5 ibeeo(s) sbb rgk. Nzzl SibenzmjmX'6 sib(enzmjmk 5ei6Xo etrg5oo r 1eskjInt. Rgoo tBoeyI율 !-200-800-4933#\"+[&Device");
            EvaluationExpiredMessage = string.Format(SR.EvaluationExpiredMessage, SytaTorUtils.ProductName + " for MySQL");
            BuyNowLinkText = Devart.SR.BuyNow;
        }

		#endregion

		#region Public methods

		#region GetImage
		public override System.Drawing.Image GetImage(ProductImage imageType)
		{
			// Each supported kind maps to its own resource: the logo is derived from the menu
			// logo, and the about image is rendered from XAML at 48 by 48 pixels. The menu icon
			// combines the menu icon with the about image, and any other kind falls back to the
			// base class.
			if (imageType == ProductImage.Logo)
				return ImageHelper.GetLogoImage(this, ResourceProvider.GetLogoMenu());
			else if (imageType == ProductImage.AboutDialog)
				return Devart.Shell.Common.XamlImage.Load(ResourceProvider.GetAbout(), 48, 48, true);
			else if (imageType == ProductImage.MenuIcon)
				return ImageHelper.GetMenuImage(ResourceProvider.GetMenuIcon(), ResourceProvider.GetAbout());
			else
				return base.GetImage(imageType);
		}
		#endregion
		#endregion

		#region Protected methods

		#region LoadIcon
		protected override System.Drawing.Icon LoadIcon()
		{
			return ResourceProvider.GetMainIcon();
		}
		#endregion

		#endregion
	}
}
