/*
 * Serves as the entry point. It validates the license through HardwareLicenseProvider, builds
 * studio parameters from ProductInfoProvider, and runs a DataGeneratorShell until Start returns,
 * disposing it afterwards.
 */
#region Usings

using System;
using System.ComponentModel;
using bq;
using bs;
using DevExpress.Utils.Svg;
using ed;
using Licensing2;
using Devart.Shell;
using Devart.Shell.Studio;

#endregion

namespace Devart.SytaTor.Studio
{
  [LicenseProvider(typeof(HardwareLicenseProvider))]
  public class Startup
  {
    static Startup()
    {
      // Validation runs here before Main and again inside Main. LicenseManager.Validate throws
      // when no valid license is granted, which stops startup.
      LicenseManager.Validate(typeof(Startup));
    }

    [STAThread]
    private static void Main(string[] args)
    {
      LicenseManager.Validate(typeof(Startup));
      try
      {
        ProductInfoProvider productInfo = new ProductInfoProvider();
        string appName = productInfo.GetString(ProductInfoString.ProductName);
        StudioInitParameters parameters = new StudioInitParameters(productInfo)
        {
          ApplicationName = appName,
          MainFormCaption = appName,
          DefaultLayoutResourceAssembly = typeof(Startup).Assembly,
          DefaultLayoutResourceName = "DefaultLayout.xml",
          SplashLogo = (SvgImage)ImageResources.SplashLogo
        };

        // Only OperationCanceledException is swallowed, so a cancelled start exits quietly; any
        // other exception propagates out of Main.
        using (DataGeneratorShell studio = new DataGeneratorShell(parameters))
        {
          studio.Start();
        }
      }
      catch (OperationCanceledException)
      { }
    }
  }
}
