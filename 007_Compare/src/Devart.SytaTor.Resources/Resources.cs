using System.Drawing;

namespace Devart.SytaTor.Resources
{
  public static class Resources
  {
    public static Icon SnapshotFormIcon
    {
      get { return bq.ImageResources.Icon; }
    }
  }
}
