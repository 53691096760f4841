// Stand-in for DevExpress.Utils.TextOptions (DevExpress is not served): the centred, ellipsis-trimmed text options.
namespace DevExpress.Utils
{
  public partial class TextOptions
  {
    public static TextOptions DefaultOptionsCenteredWithEllipsis
    {
      get { return new TextOptions { HAlignment = HorzAlignment.Center, VAlignment = VertAlignment.Center, Trimming = Trimming.EllipsisCharacter }; }
    }
  }
}
