using System.Reflection;
using DevExpress.Utils.Svg;

namespace Devart.Shell.Studio
{
  public class StudioInitParameters
  {
    public StudioInitParameters(IProductInfo productInfo)
    {
      ProductInfo = productInfo;
    }

    public IProductInfo ProductInfo { get; private set; }

    public string ApplicationName { get; set; }

    public string ConfigFolderName
    {
      get { return ApplicationName ?? "SytaTor"; }
    }

    public string MainFormCaption { get; set; }

    public Assembly DefaultLayoutResourceAssembly { get; set; }

    public string DefaultLayoutResourceName { get; set; }

    public SvgImage SplashLogo { get; set; }

    public System.Version IdePlatformVersion { get; set; }
  }
}
